/*
 * Hashes a string or a stream into a string by forwarding to Callbacks.HashHelper. The caller
 * either picks an algorithm from HashType or leaves it to the helper.
 */
using System.IO;

namespace Syvotro.Security
{
    public class HashUtils
    {
        #region Enums

        /// <summary>
        /// The values are fixed at 0 and 1, so stored integers cast back to the same algorithm. MD5
        /// is 0 and so is the default value.
        /// </summary>
        public enum HashType
        {
            MD5 = 0,
            CRC32 = 1
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Instances carry no state, since every method is static.
        /// </summary>
        public HashUtils()
        {
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Overloads without a HashType leave the algorithm to HashHelper's matching overload.
        /// </summary>
        public static string Hash(string value)
        {
            return Callbacks.HashHelper.ComputeHash(value);
        }

        public static string Hash(string value, HashType hashType)
        {
            return Callbacks.HashHelper.ComputeHash(value, hashType);
        }

        public static string Hash(Stream stream)
        {
            return Callbacks.HashHelper.ComputeHash(stream);
        }

        public static string Hash(Stream stream, HashType hashType)
        {
            return Callbacks.HashHelper.ComputeHash(stream, hashType);
        }

        #endregion
    }
}
