/*
 * Main window for choosing an installed product and saving its diagnostic report. Load fills the
 * list from Product.InstalledProducts and selects the first entry. Each selection change points
 * the process's current directory at the product folder and shows the update check box only for
 * products with an updater. Share asks for a target file and writes the selected product's report
 * through bR0.ZipReportWriter. The Save button starts disabled and hidden, and its handler does
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XR3;
using dRw;
using URu;

namespace kR6
{
    public class MainForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button shareButton;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.CheckBox updateCheckBox;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.ListBox productListBox;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null when nothing is selected, and both handlers check for that before using the
        /// result.
        /// </summary>
        private URu.Product SelectedProduct()
        {
            return (URu.Product)productListBox.SelectedItem;
        }

        private static string ExecutionPath()
        {
            // Get execution path of Program
            UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            // CodeBase is a file URI, so its path is unescaped (for example %20 becomes a space)
            // before the file name is removed.
            return System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ShareButton_Click(object sender, EventArgs e)
        {
            // The date is taken once, so the suggested file name uses one consistent date.
            DateTime today = DateTime.Today;
            if (SelectedProduct() == null)
            {
                return;
            }
            string productName = SelectedProduct().ProductName;
            using (System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog())
            {
                dialog.InitialDirectory =
                    // Get 'Desktop' path
                    Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                dialog.Filter = DmN.Pmh.HK5(11892);
                dialog.Title = DmN.Pmh.HK5(11932);
                dialog.FileName = productName + DmN.Pmh.HK5(11976) + today.ToString(DmN.Pmh.HK5(11992));
                // Only OK writes a file; cancelling the dialog does nothing.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    using (bR0.ZipReportWriter writer = new bR0.ZipReportWriter(dialog.FileName))
                    {
                        // Set before WriteReport so the report sees the current check box state;
                        // the writer is disposed after WriteReport returns.
                        SelectedProduct().IncludeUpdater = updateCheckBox.Checked;
                        SelectedProduct().WriteReport(writer);
                    }
                }
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            productListBox.DataSource = URu.Product.InstalledProducts();
            productListBox.DisplayMember = DmN.Pmh.HK5(12016);
            // An empty product list keeps the selection empty, and Share then returns early.
            if (productListBox.Items.Count > 0)
            {
                productListBox.SelectedIndex = 0;
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
        }

        // The event is called when the selection of the list box changed.
        private void ProductListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedProduct() == null)
            {
                return;
            }
            // Changes the current directory of the whole process; Folder must name an existing
            // folder or this throws.
            System.IO.Directory.SetCurrentDirectory(SelectedProduct().Folder());
            // This runs only after SetCurrentDirectory succeeds.
            updateCheckBox.Visible = SelectedProduct().HasUpdater;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the five controls and connects the Click, SelectedIndexChanged and
        /// Load handlers. The update check box has no handler, and its state is read only when
        /// Share is clicked.
        /// </summary>
        private void InitializeComponent()
        {
            this.shareButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.updateCheckBox = new System.Windows.Forms.CheckBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.productListBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // shareButton
            // 
            this.shareButton.Location = new System.Drawing.Point(27, 100);
            this.shareButton.Name = DmN.Pmh.HK5(12042);
            this.shareButton.Size = new System.Drawing.Size(108, 34);
            this.shareButton.TabIndex = 0;
            this.shareButton.Text = DmN.Pmh.HK5(12060);
            this.shareButton.UseVisualStyleBackColor = true;
            this.shareButton.Click += new System.EventHandler(this.ShareButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.Location = new System.Drawing.Point(255, 100);
            this.exitButton.Name = DmN.Pmh.HK5(12094);
            this.exitButton.Size = new System.Drawing.Size(108, 34);
            this.exitButton.TabIndex = 4;
            this.exitButton.Text = DmN.Pmh.HK5(12116);
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // updateCheckBox
            // 
            this.updateCheckBox.AutoSize = true;
            this.updateCheckBox.Location = new System.Drawing.Point(255, 5);
            this.updateCheckBox.Name = DmN.Pmh.HK5(12128);
            this.updateCheckBox.Size = new System.Drawing.Size(121, 17);
            this.updateCheckBox.TabIndex = 5;
            this.updateCheckBox.Text = DmN.Pmh.HK5(12160);
            this.updateCheckBox.UseVisualStyleBackColor = true;
            // 
            // saveButton
            // 
            this.saveButton.Enabled = false;
            this.saveButton.Location = new System.Drawing.Point(141, 100);
            this.saveButton.Name = DmN.Pmh.HK5(12202);
            this.saveButton.Size = new System.Drawing.Size(108, 34);
            this.saveButton.TabIndex = 6;
            this.saveButton.Text = DmN.Pmh.HK5(12220);
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Visible = false;
            this.saveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // productListBox
            // 
            this.productListBox.AllowDrop = true;
            this.productListBox.FormattingEnabled = true;
            this.productListBox.Items.AddRange(new object[] {
                DmN.Pmh.HK5(12016)});
            this.productListBox.Location = new System.Drawing.Point(27, 5);
            this.productListBox.Name = DmN.Pmh.HK5(12252);
            this.productListBox.Size = new System.Drawing.Size(222, 82);
            this.productListBox.TabIndex = 7;
            this.productListBox.SelectedIndexChanged += new System.EventHandler(this.ProductListBox_SelectedIndexChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 146);
            this.Controls.Add(this.productListBox);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.updateCheckBox);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.shareButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = DmN.Pmh.HK5(12280);
            this.Text = DmN.Pmh.HK5(12314);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
