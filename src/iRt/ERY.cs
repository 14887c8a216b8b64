/*
 * Supplies one product's paths to the shared base class, passing true where the other products
 * shown pass false. Installed when its install folder exists, its report adds its data files and,
 * on request, its updater files.
 */
using System.IO;

namespace iRt
{
    internal class ERY : URu.Product
    {
        public ERY() : base(DmN.Pmh.HK5(13056), true)
        {
        }

        public static bool IsInstalled()
        {
            return Directory.Exists(InstallPath(DmN.Pmh.HK5(13058)));
        }

        internal override string Folder()
        {
            return InstallPath(DmN.Pmh.HK5(13058));
        }

        private string DataFolder()
        {
            return DataRoot() + DmN.Pmh.HK5(1002) + DmN.Pmh.HK5(13060);
        }

        protected override string OwnText()
        {
            return DataFolderReport(DataFolder());
        }

        protected override void WriteOwnEntries(XR3.IReportWriter writer)
        {
            WriteFiles(writer, DataFolder());
            // Updater files come from under the install folder, not the data root, and are added
            // only while IncludeUpdater is set.
            if (IncludeUpdater)
            {
                WriteFiles(writer, Folder() + DmN.Pmh.HK5(1002) + DmN.Pmh.HK5(13062));
            }
        }
    }
}
