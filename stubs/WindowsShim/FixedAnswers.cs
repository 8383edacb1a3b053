// Stand-in for the Windows calls whose work this machine has no counterpart for, so each gives the answer Windows gives
// when there is nothing to do: msi.dll's installer database (it knows no user), user32's desktop window and clipboard
// viewer chain, and comctl32's drag images (the tree views draw their own drag feedback).
using System;

namespace WindowsShim
{
    public static class Msi
    {
        /// <summary>MsiGetUserInfo: 0 (USERINFOSTATE_ABSENT), as no Windows installer database is here; the buffers stay as given.</summary>
        public static int MsiGetUserInfo(string szProduct, string UserNameBuf, ref int UserNameBufLen, string OrgNameBuf, ref int OrgNameBufLen,
            string SerialBuf, ref int SerialBufLen)
        {
            return 0;
        }
    }

    public static class User32
    {
        /// <summary>No desktop window handle here: 0.</summary>
        public static int GetDesktopWindow()
        {
            return 0;
        }

        /// <summary>No clipboard viewer chain here: no next viewer.</summary>
        public static IntPtr SetClipboardViewer(IntPtr hWndNewViewer)
        {
            return IntPtr.Zero;
        }
    }

    public static class Comctl32
    {
        public static bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot)
        {
            return true;
        }

        public static bool ImageList_DragEnter(IntPtr hwndLock, int x, int y)
        {
            return true;
        }

        public static bool ImageList_DragMove(int x, int y)
        {
            return true;
        }

        public static bool ImageList_DragLeave(IntPtr hwndLock)
        {
            return true;
        }

        public static bool ImageList_DragShowNolock(bool fShow)
        {
            return true;
        }

        public static void ImageList_EndDrag()
        {
        }
    }
}
