/*
 * Answers the Windows calls the program makes, with their usual signatures and results, either
 * from managed code or by passing them to WindowsShim. A handle is first looked up with
 * Control.FromHandle: a window of this process is handled through its WinForms control, and any
 * other handle goes to WindowsShim. The desktop, clipboard viewer, help and drag-image calls
 * always go to WindowsShim. Drive type, OS version, process lookup and the zip pair are plain .NET
 * calls, and the zip methods return 0 on success and 1 when an expected I/O error is caught.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;

namespace DataStruct
{
    /// <summary>
    /// The Windows calls the program makes. This machine has no user32, comctl32, hhctrl or zip library, so each
    /// call keeps the Windows signature and result: what only Windows does is handed to the stand-in WindowsShim,
    /// the rest (zip, drive types, a window of this process) is done here with managed code.
    /// </summary>
    public static class WinAPI
    {
        /// <summary>
        /// Message number callers pass as Msg; SendMessage hands Msg unchanged to
        /// WindowsShim.Messaging.SendCopyData.
        /// </summary>
        public const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// Value of uCommand that shows a single help topic.
        /// </summary>
        public const int HH_DISPLAY_TOPIC = 0;

        /// <summary>Brings the form that owns the window handle to the front.</summary>
        public static bool SetForegroundWindow(int hWnd)
        {
            // Control.FromHandle finds only handles created in this process; any other handle
            // gives null and is passed to WindowsShim.
            Control control = Control.FromHandle(new IntPtr(hWnd));
            if (control == null)
                return WindowsShim.Messaging.Activate(hWnd);
            // The form that holds the control, or the control itself when it is a form.
            Form form = control.FindForm() ?? control as Form;
            // A hidden form is not activated, yet true is still returned, as it is for every
            // handle this process owns.
            if (form != null && form.Visible)
                form.Activate();
            return true;
        }

        public static IntPtr GetActiveWindow()
        {
            Form form = Form.ActiveForm;
            // IntPtr.Zero when no form of this application is active, for example while another
            // program has the focus.
            return form == null ? IntPtr.Zero : form.Handle;
        }

        public static int GetWindowText(int hWnd, StringBuilder lpString, int nMaxCount)
        {
            Control control = Control.FromHandle(new IntPtr(hWnd));
            string text = control == null ? "" : control.Text;
            // Keeps room for the terminator that nMaxCount counts: with the text "Report" and
            // nMaxCount 4, "Rep" is appended and 3 is returned.
            if (text.Length >= nMaxCount)
                text = text.Substring(0, nMaxCount - 1);
            // Appends to whatever the builder already holds rather than replacing it.
            lpString.Append(text);
            return text.Length;
        }

        public static int GetDesktopWindow()
        {
            return WindowsShim.User32.GetDesktopWindow();
        }

        /// <summary>3 is a fixed drive, as Windows numbers drive types.</summary>
        public static int GetDriveType(string lpRootPathName)
        {
            try
            {
                // DriveInfo takes a drive letter or a root such as "C:\"; a name it rejects raises
                // ArgumentException.
                DriveInfo drive = new DriveInfo(lpRootPathName);
                // Every other drive type is returned as the DriveType enum's own value cast to
                // int.
                return drive.DriveType == DriveType.Fixed ? 3 : (int)drive.DriveType;
            }
            catch (ArgumentException)
            {
                // A name DriveInfo rejects gives 1 instead of an exception.
                return 1;
            }
        }

        public static bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo)
        {
            Version version = Environment.OSVersion.Version;
            // Only the major, minor, build and platform fields are filled; the rest of the
            // structure keeps what the caller put in it.
            osVersionInfo.dwMajorVersion = version.Major;
            osVersionInfo.dwMinorVersion = version.Minor;
            osVersionInfo.dwBuildNumber = version.Build;
            // The PlatformID enum value of the running system, cast to int.
            osVersionInfo.dwPlatformId = (int)Environment.OSVersion.Platform;
            return true;
        }

        public static Process[] GetProcessesByNamePerLogUser(string processName)
        {
            // Every process on this machine with that name (no extension), as
            // Process.GetProcessesByName lists them.
            return Process.GetProcessesByName(processName);
        }

        /// <summary>Hands a WM_COPYDATA text to the window of the other program.</summary>
        public static int SendMessage(int hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam)
        {
            // Only the text in lpData is passed on; wParam and the other COPYDATASTRUCT fields are
            // not.
            return WindowsShim.Messaging.SendCopyData(hWnd, Msg, lParam.lpData);
        }

        /// <summary>Shows a topic of the help file.</summary>
        public static int HtmlHelp(int hwndCaller, string pszFile, int uCommand, string dwData)
        {
            // hwndCaller and uCommand are not passed on; the file and the topic in dwData alone
            // decide what is shown.
            return WindowsShim.HelpViewer.Show(pszFile, dwData);
        }

        public static IntPtr SetClipboardViewer(IntPtr hWndNewViewer)
        {
            return WindowsShim.User32.SetClipboardViewer(hWndNewViewer);
        }

        /// <summary>Asks the update server (Upgrade.dll) about the product: 1 a newer version is available, 0 this one is the latest, -1 no answer.</summary>
        public static int UpdatesAvailable(StringBuilder Product, StringBuilder RegistryKey)
        {
            // The product name is read from the builder and the version comes from
            // ConstVariablesStr.ProductVersion; Upgrade.UpdateServer's result is returned
            // unchanged.
            return Upgrade.UpdateServer.UpdatesAvailable(Product.ToString(), Strings.ConstVariablesStr.ProductVersion);
        }

        #region drag images (the tree views draw their own drag feedback here)
        public static bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot)
        {
            // Each drag call maps one to one onto the WindowsShim.Comctl32 function of the same
            // name; as with the Windows image-list drag calls, BeginDrag comes first and EndDrag
            // last.
            return WindowsShim.Comctl32.ImageList_BeginDrag(himlTrack, iTrack, dxHotspot, dyHotspot);
        }

        public static bool ImageList_DragEnter(IntPtr hwndLock, int x, int y)
        {
            return WindowsShim.Comctl32.ImageList_DragEnter(hwndLock, x, y);
        }

        public static bool ImageList_DragMove(int x, int y)
        {
            return WindowsShim.Comctl32.ImageList_DragMove(x, y);
        }

        public static bool ImageList_DragLeave(IntPtr hwndLock)
        {
            return WindowsShim.Comctl32.ImageList_DragLeave(hwndLock);
        }

        public static bool ImageList_DragShowNolock(bool fShow)
        {
            return WindowsShim.Comctl32.ImageList_DragShowNolock(fShow);
        }

        public static void ImageList_EndDrag()
        {
            WindowsShim.Comctl32.ImageList_EndDrag();
        }
        #endregion

        #region zip: 0 is success
        public static int ZipOneFolder(StringBuilder zipFileName, StringBuilder folder, int level)
        {
            try
            {
                // ZipFile.CreateFromDirectory throws IOException when the archive already exists,
                // so an old archive is deleted first.
                if (File.Exists(zipFileName.ToString()))
                    File.Delete(zipFileName.ToString());
                // With includeBaseDirectory set to true, the folder's own name heads every entry:
                // zipping folder Proj gives entries such as Proj/a.xml.
                ZipFile.CreateFromDirectory(folder.ToString(), zipFileName.ToString(), CompressionLevel.Optimal, true);
                return 0;
            }
            catch (IOException)
            {
                // Only IOException gives 1 (a missing folder is a DirectoryNotFoundException,
                // which derives from it); any other exception reaches the caller.
                return 1;
            }
        }

        public static int UnzipToFolder(StringBuilder zipFileName, StringBuilder folder)
        {
            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(zipFileName.ToString()))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // Backslashes become forward slashes, so entries written with either
                        // separator land in subfolders under the target folder.
                        string target = Path.Combine(folder.ToString(), entry.FullName.Replace('\\', '/'));
                        // An entry with an empty name part, such as "Proj/Data/", is a folder: it
                        // is created and nothing is extracted.
                        if (entry.Name.Length == 0)
                        {
                            Directory.CreateDirectory(target);
                            continue;
                        }
                        // ExtractToFile does not create folders, so the entry's folder is made
                        // first; passing true overwrites files that already exist.
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                    }
                }
                return 0;
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException)
            {
                // A damaged archive (InvalidDataException) or an I/O error gives 1; entries
                // extracted before the failure stay on disk.
                return 1;
            }
        }
        #endregion
    }
}
