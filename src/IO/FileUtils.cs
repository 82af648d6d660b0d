/*
 * Static wrappers that ask Callbacks.FileLockWaiter whether a file is locked, or block until it is
 * free.
 */
namespace Syvotro.IO
{
    public static class FileUtils
    {
        #region Methods

        public static bool FileInUse(string fileName)
        {
            return Callbacks.FileLockWaiter.IsFileLocked(fileName);
        }

        /// <summary>
        /// The overloads differ only in how many timing arguments they pass. sleepTimeout and
        /// maxTimeout go to FileLockWaiter unchanged, and it decides their units and defaults.
        /// </summary>
        public static void WaitForFile(string fileName)
        {
            Callbacks.FileLockWaiter.WaitUntilUnlocked(fileName);
        }

        public static void WaitForFile(string fileName, int sleepTimeout)
        {
            Callbacks.FileLockWaiter.WaitUntilUnlocked(fileName, sleepTimeout);
        }

        public static void WaitForFile(string fileName, int sleepTimeout, int maxTimeout)
        {
            Callbacks.FileLockWaiter.WaitUntilUnlocked(fileName, sleepTimeout, maxTimeout);
        }

        #endregion
    }
}
