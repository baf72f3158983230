using System;
using System.Windows.Forms;

using System.Runtime.Serialization.Formatters.Binary;

namespace KotHBot
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());                
        }
    }
}
