using System.Diagnostics;
using System.IO;
using System.Threading;
using Syvotro;

namespace Callbacks
{
    /// <summary>
    /// Tells whether a file is held open elsewhere, and waits until it is free, behind FileUtils.
    /// </summary>
    public static class FileLockWaiter
    {
        #region Methods

        /// <summary>
        /// Opens the file for reading with FileShare.None and closes it at once: an IOException
        /// means it is in use. A file that does not exist is not in use.
        /// </summary>
        public static bool IsFileLocked(string fileName)
        {
            try
            {
                using (new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                }

                return false;
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            catch (DirectoryNotFoundException)
            {
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// Waits with no limit, looking again every 100 ms.
        /// </summary>
        public static void WaitUntilUnlocked(string fileName)
        {
            WaitUntilUnlocked(fileName, 100);
        }

        public static void WaitUntilUnlocked(string fileName, int sleepTimeout)
        {
            WaitUntilUnlocked(fileName, sleepTimeout, Timeout.Infinite);
        }

        /// <summary>
        /// Times are in milliseconds. Throws SyvotroException once maxTimeout has passed with the
        /// file still in use; a negative maxTimeout sets no limit.
        /// </summary>
        public static void WaitUntilUnlocked(string fileName, int sleepTimeout, int maxTimeout)
        {
            Stopwatch watch = Stopwatch.StartNew();

            while (IsFileLocked(fileName))
            {
                if (maxTimeout >= 0 && watch.ElapsedMilliseconds >= maxTimeout)
                {
                    throw new SyvotroException("File is still in use after " + maxTimeout + " ms: " + fileName);
                }

                Thread.Sleep(sleepTimeout);
            }
        }

        #endregion
    }
}
