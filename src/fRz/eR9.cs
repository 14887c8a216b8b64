using System.IO;

namespace fRz
{
    internal class eR9 : URu.CRM
    {
        public eR9() : base(DmN.Pmh.HK5(13076), false)
        {
        }

        public static bool ihG()
        {
            return Directory.Exists(th1(DmN.Pmh.HK5(13078)));
        }

        internal override string Phn()
        {
            return th1(DmN.Pmh.HK5(13078));
        }

        private string DataFolder()
        {
            return DhZ() + DmN.Pmh.HK5(1002) + DmN.Pmh.HK5(13080);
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
