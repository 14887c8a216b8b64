/*
 * Checks that putting one file into one product's install folder makes that product the only
 * installed one, and that its zip then holds just the report entry.
 */
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    public class ShareTests
    {
        [Fact]
        public void ShareWritesTheSystemReportIntoTheZip()
        {
            using (Layout layout = new Layout())
            {
                Layout.Put(new JRJ.tRa().Folder(), "product.txt", "");
                // Assert.Single also fails if another product's folder exists under Root.
                URu.Product product = Assert.Single(URu.Product.InstalledProducts());
                KeyValuePair<string, string> entry = Assert.Single(layout.Share(product));
                string report = entry.Value;
                Assert.Equal(DmN.Pmh.HK5(12880), entry.Key);
                Assert.StartsWith(product.ProductName, report);
                Assert.Contains("product.txt", report);
                Assert.Contains(DmN.Pmh.HK5(12856), report);
            }
        }
    }
}
