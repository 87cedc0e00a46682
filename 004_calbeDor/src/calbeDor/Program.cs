using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using priraTia;
using Shared;

[assembly: InternalsVisibleTo("Tests")]

namespace calbeDor
{
    internal static class Program
    {
        /// <summary>
        /// Reads the connection, the counter code and the stock picture folder from the program's
        /// config file (calbeDor.exe.config) and shows the counter's sale.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            string ayar = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            SharedStrings.ServerName = AppConfig.ReadSetting(ayar, "Server");
            SharedStrings.DatabaseName = AppConfig.ReadSetting(ayar, "Database");
            SharedStrings.UserName = AppConfig.ReadSetting(ayar, "User");
            SharedStrings.Password = AppConfig.ReadSetting(ayar, "Password");
            SharedStrings.TezgahKod = AppConfig.ReadSetting(ayar, "Tezgah");
            SharedStrings.StokResimYolu = AppConfig.ReadSetting(ayar, "StokResimYolu");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmTezgahSatisBilgi());
        }
    }
}
