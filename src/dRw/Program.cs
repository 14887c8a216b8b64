/*
 * Starts the application on a single-threaded apartment thread and runs MainForm until that window
 * closes.
 */
using System;
using System.Windows.Forms;
namespace dRw 
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new kR6.MainForm());
        }
    }
}
