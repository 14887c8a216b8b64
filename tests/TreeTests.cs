/*
 * Checks the text trees a product builds for a folder and for a registry key. Children are
 * indented two spaces per level, subfolders come before files, and subkeys come before values. The
 * registry test works under the current user's hive and removes its key afterwards.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class TreeTests
    {
        private static readonly string NewLine = Environment.NewLine;

        [Fact]
        public void FolderTreeListsSubfoldersBeforeFilesIndentedByLevel()
        {
            using (Layout layout = new Layout())
            {
                string folder = layout.Root + "product";
                Layout.Put(Path.Combine(folder, "sub"), "inner.txt", "");
                Layout.Put(folder, "a.txt", "");
                // a.txt sorts before sub by name, yet must appear after it, so subfolders come
                // first whatever their names.
                string expected = "product" + NewLine + "  sub" + NewLine + "    inner.txt" + NewLine + "  a.txt" + NewLine;
                Assert.Equal(expected, new JRJ.tRa().FileTreeText(folder));
            }
        }

        [Fact]
        public void RegistryTreeListsSubkeysThenValues()
        {
            string name = "Software\\ProgramTreeTest";
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(name))
            {
                key.CreateSubKey("child").Close();
                key.SetValue("text", "hello");
                // A DWORD next to a string checks that each value line shows its data and its kind
                // name.
                key.SetValue("number", 7, RegistryValueKind.DWord);
            }
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(name))
                {
                    string tree = new JRJ.tRa().RegistryTreeText(key);
                    // The root line holds the key's full name, and the subkey line holds its full
                    // path, indented once.
                    Assert.StartsWith(key.Name + NewLine + "  " + key.Name + "\\child" + NewLine, tree);
                    Assert.Contains(NewLine + "  text" + DmN.Pmh.HK5(13012) + "hello" + DmN.Pmh.HK5(13022) + "String" + NewLine, tree);
                    Assert.Contains(NewLine + "  number" + DmN.Pmh.HK5(13012) + "7" + DmN.Pmh.HK5(13022) + "DWord" + NewLine, tree);
                    // Four lines in all: the key, its one subkey and its two values, so the empty
                    // child key adds a single line.
                    Assert.Equal(4, tree.Split(new[] { NewLine }, StringSplitOptions.RemoveEmptyEntries).Length);
                }
            }
            finally
            {
                // Runs whether or not the assertions pass, so the test key is removed either way.
                Registry.CurrentUser.DeleteSubKeyTree(name);
            }
        }
    }
}
