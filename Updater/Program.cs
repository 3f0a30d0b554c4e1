using System;
using System.Windows.Forms;

namespace Updater
{
    static class Program
    {
        /// <summary>
        /// Started by UpdaterHelper.CheckUpdate with the software, its architecture and its current version.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new formUpdater(args[0], args[1], args[2]));
        }
    }
}
