using System;
using System.Windows.Forms;

namespace 备案批量查询
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must come before any window is created; after that this call throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Licensing.LicenseManager.RunStartupChecks();
            Application.Run(new FormMain());
        }
    }
}
