// Stand-in for the Office 2007 installer: "installs" the Office stand-in (the interop assemblies beside this program)
// by writing into the registry what Office 2007 Enterprise's setup writes on Windows, and, standing in for the program's
// own installer, its entry under SOFTWARE\DralaRel\PowerReuse. Under Mono, HKLM lives in /etc/mono/registry (or
// $MONO_REGISTRY_PATH). Run it as: mono bin/OfficeSetup.exe
using System;
using System.IO;
using Microsoft.Win32;

namespace OfficeSetup
{
    static class Program
    {
        const string ProductCode = "{90120000-0030-0000-0000-0000000FF1CE}";

        static void Main()
        {
            string Folder = Path.GetDirectoryName(typeof(Program).Assembly.Location) + Path.DirectorySeparatorChar;
            RegistryKey Machine = Registry.LocalMachine;
            Set(Machine, @"SOFTWARE\Microsoft\Office\12.0\Common\InstallRoot", "Path", Folder);
            Set(Machine, @"SOFTWARE\Microsoft\Office\12.0\Common\LanguageResources", "InstallLanguage", 1033);
            foreach (string Application in new string[] { "Word", "Excel", "PowerPoint" })
                Set(Machine, @"SOFTWARE\Microsoft\Office\12.0\" + Application + @"\InstallRoot", "Path", Folder);
            Set(Machine, @"SOFTWARE\Microsoft\Office\12.0\Registration\" + ProductCode, "ProductName", "Microsoft Office Enterprise 2007");
            string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + ProductCode;
            Set(Machine, Uninstall, "DisplayName", "Microsoft Office Enterprise 2007");
            Set(Machine, Uninstall, "DisplayVersion", "12.0.4518.1014");
            Set(Machine, Uninstall, "InstallLocation", Folder);
            // The program's installer: the Office it was installed for, when, and the addresses it reports to (this machine).
            Set(Machine, @"SOFTWARE\DralaRel\PowerReuse", "OfficeVersion", "2007");
            Set(Machine, @"SOFTWARE\DralaRel\PowerReuse", "InstallTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            Set(Machine, @"SOFTWARE\DralaRel\PowerReuse", "ActivationURL", "http://localhost/PowerReuse/activate");
            Set(Machine, @"SOFTWARE\DralaRel\PowerReuse", "FirstStartURL", "http://localhost/PowerReuse/firststart");
            Console.WriteLine("Office 2007 (stand-in) registered: " + Folder);
        }

        static void Set(RegistryKey Root, string Key, string Name, object Value)
        {
            using (RegistryKey SubKey = Root.CreateSubKey(Key))
                SubKey.SetValue(Name, Value);
        }
    }
}
