using System;
using Microsoft.Win32;

namespace DataStruct
{
    /// <summary>
    /// Reads what the program needs from the registry: the installed Office, the first start of the user, the web addresses.
    /// Office keeps its install under HKLM\SOFTWARE\Microsoft\Office\&lt;version&gt; (InstallRoot, Registration\&lt;product
    /// code&gt;) and its uninstall entry under HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\&lt;product code&gt;;
    /// the program's installer keeps its own under HKLM\SOFTWARE\DralaRel\PowerReuse.
    /// </summary>
    public static class RegistryCommand
    {
        //本程序的注册表键
        const string PRKey = @"SOFTWARE\DralaRel\PowerReuse";
        const string OfficeKey = @"SOFTWARE\Microsoft\Office\";
        const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
        //Office 版本号与年份,新的在前
        static readonly string[] OfficeVersions = { "12.0", "11.0", "10.0", "9.0" };
        static readonly string[] OfficeYears = { "2007", "2003", "2002", "2000" };

        /// <summary>
        /// 获取安装的Office信息: the newest installed Office, or null when none is installed.
        /// </summary>
        public static OfficeInfo GetInstallOfficeInfor()
        {
            for (int i = 0; i < OfficeVersions.Length; i++)
            {
                string Path = ReadValue(Registry.LocalMachine, OfficeKey + OfficeVersions[i] + @"\Common\InstallRoot", "Path") as string;
                if (Path == null) continue;
                OfficeInfo Info = new OfficeInfo();
                Info.Version = OfficeVersions[i];
                Info.OfficeCode = "Office" + OfficeYears[i];
                Info.Path = Path;
                using (RegistryKey Products = Registry.LocalMachine.OpenSubKey(OfficeKey + OfficeVersions[i] + @"\Registration"))
                {
                    Info.GUID = Products == null || Products.SubKeyCount == 0 ? null : Products.GetSubKeyNames()[0];
                }
                if (Info.GUID != null)
                {
                    Info.OfficeName = Info.InternalVersion = ReadValue(Registry.LocalMachine, UninstallKey + Info.GUID, "DisplayName") as string;
                    Info.ExternalVersion = ReadValue(Registry.LocalMachine, UninstallKey + Info.GUID, "DisplayVersion") as string;
                    // The product code tells the edition: {90120000-0030-…} is 2007 Enterprise (SKU 30), {90110409-…} 2003 Professional (SKU 11).
                    Info.OfficeSKU = Info.Version == "12.0" ? Info.GUID.Substring(12, 2) : Info.GUID.Substring(3, 2);
                }
                object Language = ReadValue(Registry.LocalMachine, OfficeKey + OfficeVersions[i] + @"\Common\LanguageResources", "InstallLanguage");
                if (Language != null) Info.Language = Language.ToString();
                Info.Word = ReadValue(Registry.LocalMachine, OfficeKey + OfficeVersions[i] + @"\Word\InstallRoot", "Path") != null;
                Info.Excel = ReadValue(Registry.LocalMachine, OfficeKey + OfficeVersions[i] + @"\Excel\InstallRoot", "Path") != null;
                Info.PowerPoint = ReadValue(Registry.LocalMachine, OfficeKey + OfficeVersions[i] + @"\PowerPoint\InstallRoot", "Path") != null;
                return Info;
            }
            return null;
        }

        /// <summary>
        /// 获取程序安装时所用的Office版本 ("2007", "2003", "2002", "2000"); "" when the program is not installed.
        /// </summary>
        public static string GetInstallPROffice()
        {
            return ReadValue(Registry.LocalMachine, PRKey, "OfficeVersion") as string ?? "";
        }

        /// <summary>
        /// The web address the installer stored: 0 the activation page, 1 the first-start notice.
        /// </summary>
        public static string GetURL(int Index)
        {
            return ReadValue(Registry.LocalMachine, PRKey, Index == 0 ? "ActivationURL" : "FirstStartURL") as string ?? "";
        }

        /// <summary>
        /// Clears PowerPoint's list of recent files.
        /// </summary>
        public static void DeletePPtRecentConfig()
        {
            OfficeInfo Info = GetInstallOfficeInfor();
            if (Info != null) Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\Office\" + Info.Version + @"\PowerPoint\Recent File List", false);
        }

        /// <summary>
        /// Is this the user's first start since the program was installed? The install time the installer stored is
        /// remembered for the user, so the answer is true once per install.
        /// </summary>
        public static bool CheckCurUserFirstLauchPR()
        {
            string Installed = ReadValue(Registry.LocalMachine, PRKey, "InstallTime") as string ?? "";
            using (RegistryKey User = Registry.CurrentUser.CreateSubKey(PRKey))
            {
                if (Installed.Equals(User.GetValue("LaunchedInstall"))) return false;
                User.SetValue("LaunchedInstall", Installed);
                return true;
            }
        }

        private static object ReadValue(RegistryKey Root, string Key, string Name)
        {
            using (RegistryKey SubKey = Root.OpenSubKey(Key))
            {
                return SubKey == null ? null : SubKey.GetValue(Name);
            }
        }
    }
}
