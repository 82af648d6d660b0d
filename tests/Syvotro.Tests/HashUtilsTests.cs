/*
 * Checks HashUtils.Hash. MD5 is the default and comes as lower-case hex, and CRC-32 puts its most
 * significant byte first. A stream is hashed from its current position, and a value outside
 * HashType throws SyvotroException.
 */
using System.IO;
using System.Text;
using Syvotro;
using Syvotro.Security;
using Xunit;

namespace Syvotro.Tests
{
    public class HashUtilsTests
    {
        [Fact]
        public void Md5IsTheDefaultAndGivesLowerCaseHex()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", HashUtils.Hash("abc", HashUtils.HashType.MD5));
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", HashUtils.Hash("abc"));
        }

        [Fact]
        public void Crc32GivesItsMostSignificantByteFirst()
        {
            Assert.Equal("cbf43926", HashUtils.Hash("123456789", HashUtils.HashType.CRC32));
        }

        [Fact]
        public void StreamIsHashedFromItsCurrentPosition()
        {
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes("prefix:123456789")))
            {
                // Position 7 skips "prefix:", so the stream hash must equal the hash of
                // "123456789" alone.
                stream.Position = 7;

                Assert.Equal(HashUtils.Hash("123456789", HashUtils.HashType.CRC32), HashUtils.Hash(stream, HashUtils.HashType.CRC32));

                // The CRC-32 pass read to the end, so the position is reset before the MD5 pass.
                stream.Position = 7;

                Assert.Equal(HashUtils.Hash("123456789"), HashUtils.Hash(stream));
            }
        }

        [Fact]
        public void UnknownHashTypeThrows()
        {
            Assert.Throws<SyvotroException>(() => HashUtils.Hash("abc", (HashUtils.HashType)7));
        }
    }
}
