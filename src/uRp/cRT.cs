using System.IO;

namespace uRp
{
    internal class cRT : URu.CRM
    {
        public cRT() : base(DmN.Pmh.HK5(13070), false)
        {
        }

        public static bool xhj()
        {
            return Directory.Exists(th1(DmN.Pmh.HK5(13072)));
        }

        internal override string Phn()
        {
            return th1(DmN.Pmh.HK5(13072));
        }

        private string DataFolder()
        {
            return DhZ() + DmN.Pmh.HK5(1002) + DmN.Pmh.HK5(13074);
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
