/*
 * Checks CompressionUtils in three ways. A byte buffer round-trips and shrinks. A stream
 * round-trip works with a 16-byte chunk size and leaves the streams open. Bytes that are not
 * deflate data throw InvalidDataException.
 */
using System.IO;
using System.Text;
using Syvotro.IO;
using Xunit;

namespace Syvotro.Tests
{
    public class CompressionUtilsTests
    {
        /// <summary>
        /// One 32-character phrase repeated 200 times, 6,400 bytes, so its compressed form is far
        /// smaller.
        /// </summary>
        private static readonly byte[] Text = Encoding.UTF8.GetBytes(new StringBuilder().Insert(0, "the same words again and again, ", 200).ToString());

        [Fact]
        public void BufferComesBackAndItsCompressedFormIsSmaller()
        {
            byte[] compressed = CompressionUtils.CompressBuffer(Text);

            Assert.True(compressed.Length < Text.Length);
            Assert.Equal(Text, CompressionUtils.DecompressBuffer(compressed));
        }

        [Fact]
        public void StreamRoundTripInSmallChunksLeavesTheStreamsOpen()
        {
            int bufferSize = CompressionUtils.BufferSize;

            try
            {
                // BufferSize is process-wide, so the old value is saved above and put back in
                // finally. 16 bytes makes the copy run in many small chunks.
                CompressionUtils.BufferSize = 16;

                using (MemoryStream source = new MemoryStream(Text))
                using (MemoryStream compressed = new MemoryStream())
                using (MemoryStream result = new MemoryStream())
                {
                    CompressionUtils.CompressStream(source, compressed);
                    // Compressing leaves the position at the end of what was written, so it is
                    // rewound before reading.
                    compressed.Position = 0;
                    CompressionUtils.DecompressStream(compressed, result);

                    Assert.Equal(Text, result.ToArray());
                    Assert.True(compressed.CanRead);
                }
            }
            finally
            {
                CompressionUtils.BufferSize = bufferSize;
            }
        }

        [Fact]
        public void DecompressingBytesThatAreNotDeflateDataThrows()
        {
            Assert.Throws<InvalidDataException>(() => CompressionUtils.DecompressBuffer(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF }));
        }
    }
}
