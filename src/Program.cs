using System;
using System.Windows.Forms;
using log4net.Config;

namespace GDPR_Tool
{
    static class Program
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger("SqlLogger");

        [STAThread]
        static void Main(string[] args)
        {
            // Reporting reads the time the app was opened into every report.
            Properties.Settings.Default.AppOpened = DateTime.Now;
            log4net.GlobalContext.Properties["LogsPath"] = System.IO.Path.GetFullPath(Properties.Settings.Default.LogsPath);
            XmlConfigurator.Configure();
            Log.Info("GDPR Tool started");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainUI());
        }
    }
}
