using System;
using System.IO;

namespace Dalrilor.Common.IO
{
    public class TempDirectory : IDisposable
    {
        public TempDirectory()
        {
            // GetTempFileName creates an empty, uniquely named file; it is deleted so a directory
            // can reuse that name.
            string path = Path.GetTempFileName();
            File.Delete(path);
            Directory.CreateDirectory(path);
            FileName = path;
        }

        public string FileName { get; protected set; }

        /// <summary>
        /// A finalizer, in case users forget to dispose of the temporary directory
        /// </summary>
        ~TempDirectory() => Dispose(false);

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose() => Dispose(true);

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }

            // Errors can happen when cleaning up the temporary folder; they are ignored.
            if (FileName != null && Directory.Exists(FileName))
            {
                try
                {
                    Directory.Delete(FileName, true);
                    // Cleared only on success, so a later Dispose skips an already deleted folder
                    // but retries one that failed to delete.
                    FileName = null;
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
