/*
 * Checks FileUtils. A file held open with FileShare.None is in use, and free once closed or
 * deleted. WaitForFile returns when another thread closes the file, but throws SyvotroException
 * when its time limit runs out.
 */
using System.IO;
using System.Threading;
using Syvotro;
using Syvotro.IO;
using Xunit;

namespace Syvotro.Tests
{
    public class FileUtilsTests
    {
        [Fact]
        public void FileHeldOpenIsInUseAndFreeOnceClosed()
        {
            string fileName = Path.GetTempFileName();

            using (new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.True(FileUtils.FileInUse(fileName));
            }

            Assert.False(FileUtils.FileInUse(fileName));
            File.Delete(fileName);
            // A file that no longer exists counts as not in use.
            Assert.False(FileUtils.FileInUse(fileName));
        }

        [Fact]
        public void WaitForFileReturnsOnceAnotherThreadClosesIt()
        {
            string fileName = Path.GetTempFileName();
            FileStream held = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            Thread closer = new Thread(() =>
            {
                Thread.Sleep(300);
                held.Dispose();
            });

            closer.Start();
            // Looks every 20 ms for at most 10 seconds, while the other thread closes the file
            // after about 300 ms.
            FileUtils.WaitForFile(fileName, 20, 10000);

            Assert.False(held.CanRead);
            closer.Join();
            File.Delete(fileName);
        }

        [Fact]
        public void WaitForFileThrowsOnceMaxTimeoutHasPassed()
        {
            string fileName = Path.GetTempFileName();

            using (new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                // Looks every 10 ms and gives up after 100 ms, while the file is still held by
                // this using block.
                Assert.Throws<SyvotroException>(() => FileUtils.WaitForFile(fileName, 10, 100));
            }

            File.Delete(fileName);
        }
    }
}
