using System;
using System.Windows.Forms;

namespace RenlaBex
{
    static class Program
    {
        public const string SoftwareName = "RenlaBex";

        /// <summary>
        /// The super admin signs in without the database, so the settings of a new install can be made.
        /// </summary>
        public const string SuperAdminUserName = "SuperAdmin";
        public const string SuperAdminPassword = "ELVAROCcs";
        public const int SuperAdminUserId = 1000;

        public static string ConnectionString = string.Empty;
        public static int iUserId;
        public static bool isSuperAdmin;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainFrom());
        }
    }
}
