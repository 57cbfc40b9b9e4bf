/*
 * Checks TempDirectory's folder lifecycle with xUnit: each instance gets an empty, distinct
 * folder, Dispose removes it with nested contents and clears FileName, and the finalizer deletes
 * an abandoned instance's folder.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

namespace Dalrilor.Common.IO
{
    public class TempDirectoryTests
    {
        [Fact]
        public void NewMakesEmptyUniqueFolder()
        {
            using var a = new TempDirectory();
            using var b = new TempDirectory();
            Assert.Empty(Directory.GetFileSystemEntries(a.FileName));
            Assert.NotEqual(a.FileName, b.FileName);
        }

        [Fact]
        public void DisposeDeletesFolderWithContents()
        {
            var temp = new TempDirectory();
            string path = temp.FileName;
            Directory.CreateDirectory(Path.Combine(path, "sub"));
            File.WriteAllText(Path.Combine(path, "sub", "f.txt"), "x");
            temp.Dispose();
            Assert.False(Directory.Exists(path));
            Assert.Null(temp.FileName);
            // A second Dispose must not throw, so disposal is repeatable.
            temp.Dispose();
        }

        [Fact]
        public void FinalizerDeletesFolder()
        {
            string path = Abandon();
            GC.Collect();
            // Waits for the finalizer to run before the folder is checked.
            GC.WaitForPendingFinalizers();
            Assert.False(Directory.Exists(path));
        }

        /// <summary>
        /// NoInlining keeps the instance inside this frame, so it is unreachable once the call
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string Abandon() => new TempDirectory().FileName;
    }
}
