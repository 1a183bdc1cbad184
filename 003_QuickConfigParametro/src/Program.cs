using System;
using System.Windows.Forms;

namespace QuickConfigParametro
{
    static class Program
    {
        /// <summary>
        /// Opens the main screen, with the service combo.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmPrincipal());
        }
    }
}
