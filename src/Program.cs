using System;
using System.Windows.Forms;

namespace SesameWindowsClient
{
    static class Program
    {
        /// <summary>
        /// The main entry point of the Sesame Windows Client.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainWindow());
        }
    }
}
