/*
 * Builds a plain-text diagnostic report for an installed product and passes it to an
 * XR3.IReportWriter. InstalledProducts checks four product types and returns an instance of each
 * one that reports itself installed. WriteReport joins the shared system text from
 * BuildSystemReport with the subclass's OwnText into one entry, then lets WriteOwnEntries add more
 * entries. The shared text includes the OS, the user, the runtime, two environment variables, a
 * file tree of Folder() and a tree of one current-user registry key. Both trees are built as
 * recursive Node hierarchies and drawn by mRP.TreePrinter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using XR3;
using Node = mRP.TreePrinter.Node;
using Microsoft.Win32;


namespace URu
{
    /// <summary>
    /// A supported product; subclasses give its folder (Folder), extra report text (OwnText) and
    /// further output to the writer (WriteOwnEntries).
    /// </summary>
    internal abstract class Product
    {
        /// <summary>
        /// HasUpdater is fixed at construction, and the form shows its check box from it.
        /// IncludeUpdater is public and mutable, and the form sets it from that check box just
        /// before WriteReport.
        /// </summary>
        public readonly bool HasUpdater;
        public bool IncludeUpdater;
        string productName;

        protected Product(string productName, bool hasUpdater)
        {
            ProductName = productName;
            HasUpdater = hasUpdater;
        }

        protected abstract string OwnText();
        /// <summary>
        /// An environment variable, when set, overrides the Program Files folder as the root, and
        /// the path is joined to it with the same separator text either way. A variable set to an
        /// empty string is not null, so it still becomes the root.
        /// </summary>
        static public string InstallPath(string path)
        {
            string root = Environment.GetEnvironmentVariable(DmN.Pmh.HK5(12344));
            return root == null ? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + DmN.Pmh.HK5(12382) + path : root + DmN.Pmh.HK5(12382) + path;
        }


        /// <summary>
        /// The order of these checks is the order of the list, so the form preselects the first
        /// installed product in this order. The list is empty when nothing is installed.
        /// </summary>
        static public List<Product> InstalledProducts()
        {
            List<Product> products = new List<Product>();
            //add instances
            if (iRt.ERY.IsInstalled())
            {
                products.Add(new iRt.ERY());
            }
            if (JRJ.tRa.IsInstalled())
            {
                products.Add(new JRJ.tRa());
            }
            if (uRp.cRT.IsInstalled())
            {
                products.Add(new uRp.cRT());
            }
            if (fRz.eR9.IsInstalled())
            {
                products.Add(new fRz.eR9());
            }
            return products;
        }

        public string ProductName
        {
            get
            {
                return productName;
            }
            private set
            {
                productName = value;
            }
        }
        protected abstract void WriteOwnEntries(XR3.IReportWriter writer);
        internal abstract string Folder();

        /// <summary>
        /// Joins the parts with no separator and adds the terminator text. For example, Line("a",
        /// "b") gives "ab" plus the terminator, and Line() gives only the terminator, which the
        /// report uses as a blank line.
        /// </summary>
        public string Line(params string[] parts)
        {
            string line = "";
            for (int index = 0; index < parts.Length; index++)
            {
                line = line + parts[index];
            }
            return line + DmN.Pmh.HK5(12416);
        }

        private string BuildSystemReport()
        {
            string report = Line(ProductName);
            report = report + Line();
            report = report + Line(DmN.Pmh.HK5(12424), Environment.OSVersion.ToString());
            report = report + Line(DmN.Pmh.HK5(12438), Environment.UserName);
            report = report + Line(DmN.Pmh.HK5(12464), Environment.SystemDirectory);
            report = report + Line(DmN.Pmh.HK5(12494), Environment.Version.ToString());
            report = report + Line();
            // GetEnvironmentVariable returns null for an unset variable, and string concatenation
            // treats null as empty, so only the label is written.
            report = report + Line(DmN.Pmh.HK5(12526), Environment.GetEnvironmentVariable(DmN.Pmh.HK5(12550)));
            report = report + Line(DmN.Pmh.HK5(12568), Environment.GetEnvironmentVariable(DmN.Pmh.HK5(12594)));
            report = report + Line();
            report = report + Line(DmN.Pmh.HK5(12614), Folder());
            report = report + Line(DmN.Pmh.HK5(12646));
            // Exceptions from listing the folder are not caught here, so a missing or unreadable
            // product folder ends the whole report.
            report = report + FileTreeText(Folder());
            report = report + Line();
            // The single-argument OpenSubKey opens the key read-only and returns null when the key
            // does not exist, which selects the fallback line.
            using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(DmN.Pmh.HK5(12694)))
            {
                report = report + Line(DmN.Pmh.HK5(12796));
                if (key != null)
                {
                    report = report + RegistryTreeText(key);
                }
                else
                {
                    report = report + Line(DmN.Pmh.HK5(12856));
                }
            }
            return report;
        }

        public void WriteReport(XR3.IReportWriter writer)
        {
            // The common system text and the subclass text go out in one AddEntry call, before
            // WriteOwnEntries adds anything more.
            writer.AddEntry(DmN.Pmh.HK5(12880), BuildSystemReport() + this.OwnText());
            this.WriteOwnEntries(writer);
        }

        /// <summary>
        /// Reads the same environment variable that the system report prints, and gives null when
        /// it is unset.
        /// </summary>
        protected string DataRoot()
        {
            return Environment.GetEnvironmentVariable(DmN.Pmh.HK5(12550));
        }

        protected List<string> zhV()
        {
            List<string> paths = new List<string>();
            // Group 1 of the match names a directory to list, and group 2 is a suffix added after
            // the separator to each of its subdirectories. For example, if group 1 is A and A
            // holds x and y, the result is A\x and A\y, each followed by the separator and group
            // 2. No match gives an empty list, and a null DataRoot makes Match throw.
            Regex pattern = new Regex(DmN.Pmh.HK5(12906));
            Match match = pattern.Match(DataRoot());
            if (match.Success)
            {
                foreach (string directory in Directory.GetDirectories(match.Groups[1].Value))
                {
                    paths.Add(directory + DmN.Pmh.HK5(1002) + match.Groups[2].Value);
                }
            }
            return paths;
        }

        /// <summary>
        /// Subdirectories are added before files, so folders come before files in every node. Order
        /// within each group follows what the file system returns. The root's text is the last path
        /// segment, which is empty when the path ends in a separator.
        /// </summary>
        private Node BuildFileTree(string path)
        {
            Node node = new Node();
            node.Text = Path.GetFileName(path);
            string[] directories = Directory.GetDirectories(path);
            for (int index = 0; index < directories.Length; index++)
            {
                node.Children.Add(BuildFileTree(directories[index]));
            }
            string[] files = Directory.GetFiles(path);
            for (int index = 0; index < files.Length; index++)
            {
                Node leaf = new Node();
                leaf.Text = Path.GetFileName(files[index]);
                node.Children.Add(leaf);
            }
            return node;
        }

        public string FileTreeText(string path)
        {
            return new mRP.TreePrinter
            {
                Root = BuildFileTree(path)
            }.Print();
        }

        private Node BuildRegistryTree(RegistryKey key)
        {
            Node node = new Node();
            // key.Name is the full path including the hive, so each node shows its full key path
            // and not a short name.
            node.Text = key.Name;

            string[] subKeyNames = key.GetSubKeyNames();
            for (int index = 0; index < subKeyNames.Length; index++)
            {
                string subKeyName = subKeyNames[index];
                // Any failure while opening or walking a subkey becomes a marker leaf, and the
                // rest of the tree continues. This includes OpenSubKey returning null, because
                // recursing on null throws inside this try. Each subkey is disposed once its
                // subtree is built.
                try
                {
                    using (RegistryKey subKey = key.OpenSubKey(subKeyName))
                    {
                        node.Children.Add(BuildRegistryTree(subKey));
                    }
                }
                catch (Exception)
                {
                    node.AddLeaf(subKeyName + DmN.Pmh.HK5(12964));
                }
            }

            string[] valueNames = key.GetValueNames();
            for (int index = 0; index < valueNames.Length; index++)
            {
                string valueName = valueNames[index];
                try
                {
                    // GetValueNames lists the default value under an empty name, which gives a
                    // leaf that starts with the separator text.
                    object value = key.GetValue(valueName);
                    RegistryValueKind kind = key.GetValueKind(valueName);
                    // Unknown kinds get a marker line. The listed kinds give "name, separator,
                    // data, separator, kind". Any other kind, such as None, adds no leaf.
                    switch (kind)
                    {
                        case RegistryValueKind.Unknown:
                            node.AddLeaf(valueName + DmN.Pmh.HK5(12988));
                            break;
                        case RegistryValueKind.String:
                        case RegistryValueKind.ExpandString:
                        case RegistryValueKind.Binary:
                        case RegistryValueKind.DWord:
                        case RegistryValueKind.MultiString:
                        case RegistryValueKind.QWord:
                            // Binary and MultiString values are arrays, which Convert.ToString shows by type name.
                            string data = value is byte[] bytes ? BitConverter.ToString(bytes) : value is string[] strings ? string.Join(", ", strings) : Convert.ToString(value);
                            // For example, the bytes 01 02 AB show as "01-02-AB", the strings a
                            // and b show as "a, b", and a DWord shows as its decimal value.
                            node.AddLeaf(valueName + DmN.Pmh.HK5(13012) + data + DmN.Pmh.HK5(13022) + kind.ToString());
                            break;
                    }
                }
                catch (Exception)
                {
                    // A value that vanishes or cannot be read between listing and reading gets a
                    // marker leaf and does not stop the remaining values.
                    node.AddLeaf(valueName + DmN.Pmh.HK5(13028));
                }
            }
            return node;
        }

        public string RegistryTreeText(RegistryKey key)
        {
            return new mRP.TreePrinter
            {
                Root = BuildRegistryTree(key)
            }.Print();
        }

        protected string WhO()
        {
            // Returns null when the variable is not set.
            return Environment.GetEnvironmentVariable(DmN.Pmh.HK5(13052));
        }
        protected string ProgramFilesFolder()
        {
            // This is the same base that InstallPath falls back to when its variable is unset.
            return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        }

        /// <summary>
        /// A product's data folder as report text: a labelled line, then its tree when it exists.
        /// </summary>
        protected string DataFolderReport(string folder)
        {
            string report = Line(DmN.Pmh.HK5(13054), folder);
            // Directory.Exists is false for a file path, a null path or a folder that cannot be
            // accessed, so only the label line is returned then.
            return Directory.Exists(folder) ? report + FileTreeText(folder) : report;
        }

        /// <summary>
        /// Hands each file directly in the folder to the writer; a missing folder adds nothing.
        /// </summary>
        protected void WriteFiles(XR3.IReportWriter writer, string folder)
        {
            if (!Directory.Exists(folder))
            {
                return;
            }
            // Lists only the top level of the folder. Each entry is named by the bare file name
            // and holds the whole file read as text. A file that cannot be read throws and stops
            // the files after it.
            string[] files = Directory.GetFiles(folder);
            for (int index = 0; index < files.Length; index++)
            {
                writer.AddEntry(Path.GetFileName(files[index]), File.ReadAllText(files[index]));
            }
        }
    }
}
