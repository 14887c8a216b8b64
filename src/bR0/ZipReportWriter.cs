using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace bR0
{
    /// <summary>
    /// Writes the report into a zip file at the given path, one entry per AddEntry call; the file
    /// is complete once disposed.
    /// </summary>
    internal class ZipReportWriter : XR3.IReportWriter, IDisposable
    {
        private readonly ZipArchive archive;

        public ZipReportWriter(string path)
        {
            archive = new ZipArchive(new FileStream(path, FileMode.Create), ZipArchiveMode.Create);
        }

        public void AddEntry(string name, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            using (Stream stream = archive.CreateEntry(name).Open())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }
}
