using System.IO;

namespace JRJ
{
    internal class tRa : URu.CRM
    {
        public tRa() : base(DmN.Pmh.HK5(13064), false)
        {
        }

        public static bool Ths()
        {
            return Directory.Exists(th1(DmN.Pmh.HK5(13066)));
        }

        internal override string Phn()
        {
            return th1(DmN.Pmh.HK5(13066));
        }

        private string DataFolder()
        {
            return DhZ() + DmN.Pmh.HK5(1002) + DmN.Pmh.HK5(13068);
        }

        protected override string Rh5()
        {
            return DataFolderReport(DataFolder());
        }

        protected override void chy(XR3.IReportWriter writer)
        {
            WriteFiles(writer, DataFolder());
        }
    }
}
