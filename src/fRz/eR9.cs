/*
 * Supplies one product's paths to the shared base class. The product counts as installed when its
 * install folder exists, and its report summarizes a data folder kept under DataRoot, not beside
 * the installed files.
 */
using System.IO;

namespace fRz
{
    internal class eR9 : URu.Product
    {
        public eR9() : base(DmN.Pmh.HK5(13076), false)
        {
        }

        public static bool IsInstalled()
        {
            return Directory.Exists(InstallPath(DmN.Pmh.HK5(13078)));
        }

        internal override string Folder()
        {
            return InstallPath(DmN.Pmh.HK5(13078));
        }

        private string DataFolder()
        {
            return DataRoot() + DmN.Pmh.HK5(1002) + DmN.Pmh.HK5(13080);
        }

        protected override string OwnText()
        {
            return DataFolderReport(DataFolder());
        }

        protected override void WriteOwnEntries(XR3.IReportWriter writer)
        {
            // The share test for ERY shows each data file becoming its own zip entry, named by its
            // file name.
            WriteFiles(writer, DataFolder());
        }
    }
}
