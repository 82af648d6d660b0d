/*
 * Static wrappers that pass stream and byte-array compression straight to Callbacks.DeflateHelper,
 * along with its buffer size.
 */
using System.IO;

namespace Syvotro.IO
{
    public static class CompressionUtils
    {
        #region Methods

        public static void CompressStream(Stream source, Stream dest)
        {
            Callbacks.DeflateHelper.Compress(source, dest);
        }

        /// <summary>
        /// Each decompress method mirrors its compress counterpart and takes the same argument
        /// shapes.
        /// </summary>
        public static void DecompressStream(Stream source, Stream dest)
        {
            Callbacks.DeflateHelper.Decompress(source, dest);
        }

        public static byte[] CompressBuffer(byte[] buffer)
        {
            return Callbacks.DeflateHelper.Compress(buffer);
        }

        public static byte[] DecompressBuffer(byte[] buffer)
        {
            return Callbacks.DeflateHelper.Decompress(buffer);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The value is held by DeflateHelper, not by this class. Getting and setting it both go
        /// through that helper.
        /// </summary>
        public static int BufferSize
        {
            get { return Callbacks.DeflateHelper.BufferSize(); }
            set { Callbacks.DeflateHelper.BufferSize(value); }
        }

        #endregion
    }
}
