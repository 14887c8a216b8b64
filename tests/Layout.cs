/*
 * Gives each test a private temp folder, points two environment variables at it, and undoes both
 * afterwards. Share writes a product's report into a zip through ZipReportWriter, then reads every
 * entry back into a name-to-text map for assertions. Parallel test runs are turned off because
 * environment variables and the current directory are process-wide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A temp folder set as the products' root and the application data folder for one test.
    /// </summary>
    internal sealed class Layout : IDisposable
    {
        /// <summary>
        /// Ends in a directory separator so callers can append names directly, as Share does with
        /// report.zip.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
        private readonly string startDirectory = Directory.GetCurrentDirectory();

        public Layout()
        {
            Directory.CreateDirectory(Root);
            // Set in the constructor, before any product is built, so paths computed later land
            // inside Root.
            Environment.SetEnvironmentVariable(DmN.Pmh.HK5(12344), Root);
            Environment.SetEnvironmentVariable(DmN.Pmh.HK5(12550), Root);
        }

        public static void Put(string folder, string file, string text)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, file), text);
        }

        /// <summary>
        /// Writes the product's report as Share does and reads the zip's entries back.
        /// </summary>
        public Dictionary<string, string> Share(URu.Product product)
        {
            string path = Root + "report.zip";
            using (bR0.ZipReportWriter writer = new bR0.ZipReportWriter(path))
            {
                // The writer is disposed before reading, since the zip is complete only then.
                product.WriteReport(writer);
            }
            Dictionary<string, string> entries = new Dictionary<string, string>();
            using (ZipArchive archive = new ZipArchive(File.OpenRead(path)))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    using (StreamReader reader = new StreamReader(entry.Open()))
                    {
                        // Dictionary.Add throws on a repeated name, so two entries with one name
                        // fail the test.
                        entries.Add(entry.FullName, reader.ReadToEnd());
                    }
                }
            }
            return entries;
        }

        public void Dispose()
        {
            // Restored before the delete, since selecting a product in the main window moves the
            // current directory into Root.
            Directory.SetCurrentDirectory(startDirectory);
            Environment.SetEnvironmentVariable(DmN.Pmh.HK5(12344), null);
            Environment.SetEnvironmentVariable(DmN.Pmh.HK5(12550), null);
            Directory.Delete(Root, true);
        }
    }
}
