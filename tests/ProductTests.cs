/*
 * Checks the product types through the main window, the shared report and the install path. Each
 * test runs inside a Layout, so only folders created under Root decide which products count as
 * installed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class ProductTests
    {
        [Fact]
        public void WindowListsSelectsAndExits()
        {
            using (Layout layout = new Layout())
            {
                // With no product folders under Root yet, the list must start empty.
                using (kR6.MainForm empty = new kR6.MainForm())
                {
                    empty.Show();
                    Assert.Empty(empty.Controls.OfType<ListBox>().Single().Items);
                }
                Directory.CreateDirectory(new iRt.ERY().Folder());
                Directory.CreateDirectory(new fRz.eR9().Folder());
                // Only the two created folders exist, so the list should hold just those two
                // products.
                kR6.MainForm window = new kR6.MainForm();
                window.Show();
                ListBox list = window.Controls.OfType<ListBox>().Single();
                CheckBox update = window.Controls.OfType<CheckBox>().Single();
                Assert.Equal(2, list.Items.Count);
                Assert.IsType<iRt.ERY>(list.Items[0]);
                Assert.IsType<fRz.eR9>(list.Items[1]);
                // Going to 1 and then back to 0 checks that the directory and checkbox follow each
                // change of selection, not only the first.
                foreach (int index in new[] { 1, 0 })
                {
                    list.SelectedIndex = index;
                    URu.Product product = (URu.Product)list.Items[index];
                    Assert.Equal(product.Folder(), Directory.GetCurrentDirectory());
                    Assert.Equal(product is iRt.ERY, update.Visible);
                }
                // The exit button is found by its text, HK5(12116); clicking it must dispose the
                // window.
                window.Controls.OfType<Button>().Single(button => button.Text == DmN.Pmh.HK5(12116)).PerformClick();
                Assert.True(window.IsDisposed);
            }
        }

        [Fact]
        public void ShareAddsDataFilesAndTheUpdaterFilesOnlyWhenTicked()
        {
            using (Layout layout = new Layout())
            {
                iRt.ERY product = new iRt.ERY();
                // Built by hand from Root, which Layout set as the application data folder, so it
                // should match the product's data folder.
                string data = layout.Root + DmN.Pmh.HK5(1002) + DmN.Pmh.HK5(13060);
                Directory.CreateDirectory(product.Folder());
                Layout.Put(data, "log.txt", "logged");
                // The updater file exists from the start, yet must stay out of the zip until
                // IncludeUpdater is set.
                Layout.Put(product.Folder() + DmN.Pmh.HK5(1002) + DmN.Pmh.HK5(13062), "update.txt", "updated");
                Dictionary<string, string> entries = layout.Share(product);
                // The keys are compared as a sequence, so the report entry must come before the
                // data file.
                Assert.Equal(new[] { DmN.Pmh.HK5(12880), "log.txt" }, entries.Keys);
                Assert.Equal("logged", entries["log.txt"]);
                // The report must hold the data folder line followed directly by that folder's
                // file tree.
                Assert.Contains(product.Line(DmN.Pmh.HK5(13054), data) + product.FileTreeText(data), entries[DmN.Pmh.HK5(12880)]);
                // Ticking the updater must add exactly one more entry, the updater file.
                product.IncludeUpdater = true;
                entries = layout.Share(product);
                Assert.Equal(3, entries.Count);
                Assert.Equal("updated", entries["update.txt"]);
            }
        }

        [Fact]
        public void RootIsTheVariableElseProgramFiles()
        {
            using (Layout layout = new Layout())
            {
                // Inside the Layout the root variable is set, so the path is Root plus HK5(12382)
                // plus the name. Once Dispose clears it, the Program Files folder is used instead.
                Assert.Equal(layout.Root + DmN.Pmh.HK5(12382) + "x", URu.Product.InstallPath("x"));
            }
            Assert.Equal(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + DmN.Pmh.HK5(12382) + "x", URu.Product.InstallPath("x"));
        }
    }
}
