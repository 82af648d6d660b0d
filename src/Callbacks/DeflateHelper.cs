using System.IO;
using System.IO.Compression;

namespace Callbacks
{
    /// <summary>
    /// Raw deflate behind CompressionUtils. The caller's streams are left open, and copies go in
    /// chunks of one process-wide buffer size.
    /// </summary>
    public static class DeflateHelper
    {
        #region Members

        private static int bufferSize = 4096;

        #endregion

        #region Methods

        /// <summary>
        /// Reads source to its end and writes the compressed bytes to dest.
        /// </summary>
        public static void Compress(Stream source, Stream dest)
        {
            using (DeflateStream deflate = new DeflateStream(dest, CompressionMode.Compress, true))
            {
                source.CopyTo(deflate, bufferSize);
            }
        }

        /// <summary>
        /// Reads compressed bytes from source to their end and writes what they hold to dest.
        /// </summary>
        public static void Decompress(Stream source, Stream dest)
        {
            using (DeflateStream inflate = new DeflateStream(source, CompressionMode.Decompress, true))
            {
                inflate.CopyTo(dest, bufferSize);
            }
        }

        public static byte[] Compress(byte[] buffer)
        {
            using (MemoryStream source = new MemoryStream(buffer))
            using (MemoryStream dest = new MemoryStream())
            {
                Compress(source, dest);

                return dest.ToArray();
            }
        }

        public static byte[] Decompress(byte[] buffer)
        {
            using (MemoryStream source = new MemoryStream(buffer))
            using (MemoryStream dest = new MemoryStream())
            {
                Decompress(source, dest);

                return dest.ToArray();
            }
        }

        public static int BufferSize()
        {
            return bufferSize;
        }

        /// <summary>
        /// Sets the chunk size for every caller in the process.
        /// </summary>
        public static void BufferSize(int size)
        {
            bufferSize = size;
        }

        #endregion
    }
}
