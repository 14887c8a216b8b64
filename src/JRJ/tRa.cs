/*
 * Supplies one product's paths to the shared base class. The product counts as installed when its
 * install folder exists, and its report is built from its data folder, which sits under DataRoot.
 */
using System.IO;

namespace JRJ
{
    internal class tRa : URu.Product
    {
        public tRa() : base(DmN.Pmh.HK5(13064), false)
        {
        }

        public static bool IsInstalled()
        {
            // Static, so a caller can test for the product before constructing one.
            return Directory.Exists(InstallPath(DmN.Pmh.HK5(13066)));
        }

        internal override string Folder()
        {
            return InstallPath(DmN.Pmh.HK5(13066));
        }

        private string DataFolder()
        {
            return DataRoot() + DmN.Pmh.HK5(1002) + DmN.Pmh.HK5(13068);
        }

        protected override string OwnText()
        {
            return DataFolderReport(DataFolder());
        }

        protected override void WriteOwnEntries(XR3.IReportWriter writer)
        {
            // The data files are written after the base class's own entries, as in the sibling
            // products.
            WriteFiles(writer, DataFolder());
        }
    }
}
