using System;
using System.Windows.Forms;

namespace PermissionManager
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PermissionConfig());
        }
    }
}
