using System;
using System.Runtime.InteropServices;

namespace DataStruct
{
    /// <summary>
    /// The text carried by a WM_COPYDATA message between the two programs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int cbData;
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }
}
