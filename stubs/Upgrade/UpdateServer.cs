// Stand-in for Upgrade.dll, the native library that asks the vendor's update server whether a newer version
// of the product exists and where its package and readme are. Here the server is a folder of this machine:
// <Folder>/<product>.update holds "version=", "package=" and "readme=" lines (files relative to the folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Upgrade
{
    public static class UpdateServer
    {
        /// <summary>The server's folder: UPDATE_SERVER, or UpdateServer in the install folder.</summary>
        public static string Folder = Environment.GetEnvironmentVariable("UPDATE_SERVER")
            ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateServer");

        /// <summary>1 when the server has a newer version than the installed one, 0 when not, -1 when the server cannot tell.</summary>
        public static int UpdatesAvailable(string Product, string InstalledVersion)
        {
            Dictionary<string, string> Latest = Read(Product);
            Version Installed, Offered;
            if (Latest == null || !Latest.ContainsKey("version") || !Version.TryParse(Latest["version"], out Offered)
                || !Version.TryParse(InstalledVersion, out Installed))
                return -1;
            return Full(Offered) > Full(Installed) ? 1 : 0;
        }

        /// <summary>The version with its missing parts as 0, so that "1.0.0" and "1.0" are equal.</summary>
        private static Version Full(Version Value)
        {
            return new Version(Value.Major, Value.Minor, Math.Max(Value.Build, 0), Math.Max(Value.Revision, 0));
        }

        /// <summary>Where the package and the readme of the latest version are (file URLs); 1 when the server has them.</summary>
        public static int UpdatesAvailable2(StringBuilder Product, StringBuilder RegistryKey, ref IntPtr Package, ref IntPtr Readme)
        {
            Dictionary<string, string> Latest = Read(Product.ToString());
            if (Latest == null || !Latest.ContainsKey("package") || !Latest.ContainsKey("readme"))
                return 0;
            Package = Marshal.StringToHGlobalAnsi(new Uri(Path.Combine(Folder, Latest["package"])).AbsoluteUri);
            Readme = Marshal.StringToHGlobalAnsi(new Uri(Path.Combine(Folder, Latest["readme"])).AbsoluteUri);
            return 1;
        }

        public static void FreeUnmanagedString(IntPtr Text)
        {
            if (Text != IntPtr.Zero)
                Marshal.FreeHGlobal(Text);
        }

        private static Dictionary<string, string> Read(string Product)
        {
            string UpdateFile = Path.Combine(Folder, Product + ".update");
            if (!File.Exists(UpdateFile))
                return null;
            Dictionary<string, string> Values = new Dictionary<string, string>();
            foreach (string Line in File.ReadAllLines(UpdateFile))
            {
                int At = Line.IndexOf('=');
                if (At > 0)
                    Values[Line.Substring(0, At).Trim()] = Line.Substring(At + 1).Trim();
            }
            return Values;
        }
    }
}
