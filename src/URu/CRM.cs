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
    /// A supported product; subclasses give its folder (Phn), extra report text (Rh5) and further
    /// output to the writer (chy).
    /// </summary>
    internal abstract class CRM
    {
        public readonly bool Phr;
        public bool jhX;
        string productName;

        protected CRM(string productName, bool phr)
        {
            ProductName = productName;
            Phr = phr;
        }

        protected abstract string Rh5();
        static public string th1(string path)
        {
            // The variable, when set, replaces Program Files as the root; either way the root and
            // path are joined with the same separator.
            string root = Environment.GetEnvironmentVariable(DmN.Pmh.HK5(12344));
            return root == null ? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles).ToString() + DmN.Pmh.HK5(12382) + path : root + DmN.Pmh.HK5(12382) + path;
        }


        static public List<CRM> phU()
        {
            // Only products whose static check passes are listed, in this order; none found gives
            // an empty list.
            List<CRM> products = new List<CRM>();
            //add instances
            if (iRt.ERY.bhI())
            {
                products.Add(new iRt.ERY());
            }
            if (JRJ.tRa.Ths())
            {
                products.Add(new JRJ.tRa());
            }
            if (uRp.cRT.xhj())
            {
                products.Add(new uRp.cRT());
            }
            if (fRz.eR9.ihG())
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
        protected abstract void chy(XR3.IReportWriter p0);
        internal abstract string Phn();

        /// <summary>
        /// Joins the parts and adds a fixed ending; with no arguments it yields only the ending,
        /// used as a spacer line.
        /// </summary>
        public string Thn(params string[] strs)
        {
            string line = "";
            for (int index = 0; index < strs.Length; index++)
            {
                line = line + strs[index];
            }
            return line + DmN.Pmh.HK5(12416);
        }

        private string BuildSystemReport()
        {
            string report;
            report = Thn(ProductName);
            report = report + Thn();
            report = report + Thn(DmN.Pmh.HK5(12424), Environment.OSVersion.ToString());
            report = report + Thn(DmN.Pmh.HK5(12438), Environment.UserName);
            report = report + Thn(DmN.Pmh.HK5(12464), Environment.SystemDirectory);
            report = report + Thn(DmN.Pmh.HK5(12494), Environment.Version.ToString());
            report = report + Thn();
            // An unset variable reads as null, which concatenation treats as empty, so the label
            // line still appears.
            report = report + Thn(DmN.Pmh.HK5(12526), Environment.GetEnvironmentVariable(DmN.Pmh.HK5(12550)));
            report = report + Thn(DmN.Pmh.HK5(12568), Environment.GetEnvironmentVariable(DmN.Pmh.HK5(12594)));
            report = report + Thn();
            report = report + Thn(DmN.Pmh.HK5(12614), Phn());
            report = report + Thn(DmN.Pmh.HK5(12646));
            report = report + hhg(Phn());
            report = report + Thn();
            // OpenSubKey returns null for a missing key; the else branch writes a placeholder line
            // instead.
            using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(DmN.Pmh.HK5(12694)))
            {
                report = report + Thn(DmN.Pmh.HK5(12796));
                if (key != null)
                {
                    report = report + AhW(key);
                }
                else
                {
                    report = report + Thn(DmN.Pmh.HK5(12856));
                }
            }
            return report;
        }

        public void Ehl(XR3.IReportWriter writer)
        {
            // The common system text and the subclass text go out in one AddEntry call, before chy adds
            // anything more.
            writer.AddEntry(DmN.Pmh.HK5(12880), BuildSystemReport() + this.Rh5());
            this.chy(writer);
        }

        protected string DhZ()
        {
            return Environment.GetEnvironmentVariable(DmN.Pmh.HK5(12550));
        }

        protected List<string> zhV()
        {
            List<string> paths = new List<string>();
            Regex pattern = new Regex(DmN.Pmh.HK5(12906));
            // The variable must be set, since Regex.Match throws on null. Each subfolder of group
            // 1 gets group 2 appended, so two subfolders give two paths.
            Match match = pattern.Match(DhZ());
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
        /// Subfolders come before files at every level; a folder that cannot be read throws out of
        /// the whole walk, as nothing here catches it.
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

        public string hhg(string path)
        {
            return new mRP.TreePrinter
            {
                Root = BuildFileTree(path)
            }.Print();
        }

        private Node BuildRegistryTree(RegistryKey key)
        {
            Node node = new Node();
            // Name holds the full path starting at the hive, such as HKEY_CURRENT_USER.
            node.Text = key.Name;

            string[] subKeyNames = key.GetSubKeyNames();
            for (int index = 0; index < subKeyNames.Length; index++)
            {
                string subKeyName = subKeyNames[index];
                // A subkey that cannot be opened or read is noted as a line so the walk carries
                // on.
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
                    object value = key.GetValue(valueName);
                    RegistryValueKind kind = key.GetValueKind(valueName);
                    // Kinds not listed, such as None, add nothing to the node.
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
                            string data = value is byte[] ? BitConverter.ToString((byte[])value) : value is string[] ? string.Join(", ", (string[])value) : Convert.ToString(value);
                            node.AddLeaf(valueName + DmN.Pmh.HK5(13012) + data + DmN.Pmh.HK5(13022) + kind.ToString());
                            break;
                    }
                }
                catch (Exception)
                {
                    node.AddLeaf(valueName + DmN.Pmh.HK5(13028));
                }
            }
            return node;
        }

        public string AhW(RegistryKey key)
        {
            return new mRP.TreePrinter
            {
                Root = BuildRegistryTree(key)
            }.Print();
        }

        protected string WhO()
        {
            return Environment.GetEnvironmentVariable(DmN.Pmh.HK5(13052));
        }
        protected string XhC()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        }

        /// <summary>
        /// A product's data folder as report text: a labelled line, then its tree when it exists.
        /// </summary>
        protected string DataFolderReport(string folder)
        {
            string report = Thn(DmN.Pmh.HK5(13054), folder);
            return Directory.Exists(folder) ? report + hhg(folder) : report;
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
            string[] files = Directory.GetFiles(folder);
            for (int index = 0; index < files.Length; index++)
            {
                writer.AddEntry(Path.GetFileName(files[index]), File.ReadAllText(files[index]));
            }
        }
    }
}
