using System.IO;

namespace uRp
{
    internal class cRT : URu.Product
    {
        public cRT() : base(DmN.Pmh.HK5(13070), false)
        {
        }

        /// <summary>
        /// This checks the same key as Folder, so the two must not drift apart.
        /// </summary>
        public static bool IsInstalled()
        {
            return Directory.Exists(InstallPath(DmN.Pmh.HK5(13072)));
        }

        internal override string Folder()
        {
            return InstallPath(DmN.Pmh.HK5(13072));
        }

        private string DataFolder()
        {
            // The three strings are concatenated directly, not combined as path parts.
            return DataRoot() + DmN.Pmh.HK5(1002) + DmN.Pmh.HK5(13074);
        }

        protected override string OwnText()
        {
            return DataFolderReport(DataFolder());
        }

        protected override void WriteOwnEntries(XR3.IReportWriter writer)
        {
            WriteFiles(writer, DataFolder());
        }
    }
}
