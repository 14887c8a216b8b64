using System.IO;

namespace iRt
{
    internal class ERY : URu.CRM
    {
        public ERY() : base(DmN.Pmh.HK5(13056), true)
        {
        }

        public static bool bhI()
        {
            return Directory.Exists(th1(DmN.Pmh.HK5(13058)));
        }

        internal override string Phn()
        {
            return th1(DmN.Pmh.HK5(13058));
        }

        private string DataFolder()
        {
            return DhZ() + DmN.Pmh.HK5(1002) + DmN.Pmh.HK5(13060);
        }

        protected override string Rh5()
        {
            return DataFolderReport(DataFolder());
        }

        protected override void chy(XR3.IReportWriter writer)
        {
            WriteFiles(writer, DataFolder());
            if (jhX)
            {
                WriteFiles(writer, Phn() + DmN.Pmh.HK5(1002) + DmN.Pmh.HK5(13062));
            }
        }
    }
}
