/*
 * Declares static P/Invoke entry points into the native Upgrade.dll for its OnlineUpgrade,
 * UpdatesAvailable and DownloadUpdates functions; the class holds no state and returns each native
 * int unchanged.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using DevComponents.DotNetBar;

namespace PowerReuseForOffice2007
{
    public class CommunicationHelper
    {

        #region EXPORTED FUNCTIONS

        /// <summary>
        /// Each StringBuilder is passed as an ANSI LPStr pointer, which overrides CharSet.Auto for
        /// that parameter; hForm and hIcon go through as raw handles.
        /// </summary>
        [DllImport("Upgrade.dll", EntryPoint = "OnlineUpgrade", CharSet = CharSet.Auto)]
        public static extern int OnlineUpgrade(IntPtr hForm, IntPtr hIcon,
         [MarshalAs(UnmanagedType.LPStr)]
         StringBuilder Caption, [MarshalAs(UnmanagedType.LPStr)]
         StringBuilder Product, [MarshalAs(UnmanagedType.LPStr)]
           StringBuilder RegistryKey);

        /// <summary>
        /// Takes only the product and registry key strings, with no window or icon handle.
        /// </summary>
        [DllImport("Upgrade.dll", EntryPoint = "UpdatesAvailable", CharSet = CharSet.Auto)]
        public static extern int UpdatesAvailable([MarshalAs(UnmanagedType.LPStr)]
         StringBuilder Product,
        [MarshalAs(UnmanagedType.LPStr)] StringBuilder RegistryKey);

        /// <summary>
        /// Takes the same arguments as OnlineUpgrade plus DesFile, also passed as an ANSI string.
        /// </summary>
        [DllImport("Upgrade.dll", EntryPoint = "DownloadUpdates", CharSet = CharSet.Auto)]
        public static extern int DownloadUpdates(IntPtr hForm,
            IntPtr hIcon, [MarshalAs(UnmanagedType.LPStr)] StringBuilder Caption,
           [MarshalAs(UnmanagedType.LPStr)] StringBuilder Product,
            [MarshalAs(UnmanagedType.LPStr)] StringBuilder RegistryKey,
           [MarshalAs(UnmanagedType.LPStr)] StringBuilder DesFile);

        #endregion
    }
}
