using System;
using System.IO;
using System.IO.Hashing;
using System.Security.Cryptography;
using System.Text;
using Syvotro;
using Syvotro.Security;

namespace Callbacks
{
    /// <summary>
    /// Computes the hashes behind HashUtils.Hash and returns them as lower-case hex text.
    /// </summary>
    public static class HashHelper
    {
        #region Methods

        /// <summary>
        /// Hashes the string's UTF-8 bytes with MD5.
        /// </summary>
        public static string ComputeHash(string value)
        {
            return ComputeHash(value, HashUtils.HashType.MD5);
        }

        public static string ComputeHash(string value, HashUtils.HashType hashType)
        {
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(value)))
            {
                return ComputeHash(stream, hashType);
            }
        }

        /// <summary>
        /// Hashes the stream from its current position to its end with MD5.
        /// </summary>
        public static string ComputeHash(Stream stream)
        {
            return ComputeHash(stream, HashUtils.HashType.MD5);
        }

        /// <summary>
        /// MD5 gives 32 hex characters; CRC-32 gives 8, the checksum's most significant byte
        /// first. A HashType outside the enum throws SyvotroException.
        /// </summary>
        public static string ComputeHash(Stream stream, HashUtils.HashType hashType)
        {
            switch (hashType)
            {
                case HashUtils.HashType.MD5:
                    return Convert.ToHexStringLower(MD5.HashData(stream));

                case HashUtils.HashType.CRC32:
                    Crc32 crc32 = new Crc32();
                    crc32.Append(stream);
                    return crc32.GetCurrentHashAsUInt32().ToString("x8");

                default:
                    throw new SyvotroException("Unknown hash type: " + hashType);
            }
        }

        #endregion
    }
}
