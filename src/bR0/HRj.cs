using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace bR0
{
    /// <summary>
    /// Writes the report into a zip file at the given path, one entry per Sc9 call; the file is
    /// complete once disposed.
    /// </summary>
    internal class HRj : XR3.VRI, IDisposable
    {
        private readonly ZipArchive archive;

        public HRj(string path)
        {
            archive = new ZipArchive(new FileStream(path, FileMode.Create), ZipArchiveMode.Create);
        }

        public void Sc9(string name, string text)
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
