using System.Runtime.InteropServices; //DLL支持

namespace DataStruct
{
	/// <summary>
	/// Values are fixed numeric codes; Unknown is 0, so an unset or default field reads as
	/// unrecognised.
	/// </summary>
	public enum PROperationSystem : int
	{
		/// <summary>
		/// 没有识别的系统
		/// </summary>
		Unknown					= 0,

		/// <summary>
		/// Microsoft Windows 95
		/// </summary>
		Win95					= 1,

		/// <summary>
		/// Microsoft Windows 98
		/// </summary>
		Win98					= 2,

		/// <summary>
		/// Microsoft Windows 98 Second Edition
		/// </summary>
		Win98Sen				= 3,

		/// <summary>
		/// Microsoft Windows Millennium Edition 
		/// </summary>
		WinMe					= 4,

		/// <summary>
		/// Microsoft Windows NT 3.51 
		/// </summary>
		WinNt3_5				= 5,

		/// <summary>
		/// Microsoft Windows NT 4.0
		/// </summary>
		WinNt4					= 6,

		/// <summary>
		/// Microsoft Windows 2000 
		/// </summary>
		Win2000					= 7,

		/// <summary>
		/// Microsoft Windows XP 
		/// </summary>
		WinXP					= 8,

		/// <summary>
		/// Microsoft Windows XP 64-Bit
		/// </summary>
		WinXP64					= 9,

		/// <summary>
		/// Microsoft Windows Vista 
		/// </summary>
		WinVista				= 10,

		/// <summary>
		/// Microsoft Windows Vista 64-bit
		/// </summary>
		WinVista64				= 11,

		/// <summary>
		/// Microsoft Windows Vista Unknown
		/// </summary>
		WinVista_Unknown		= 12,

	}

	/// <summary>
	/// Codes are offset by one from the pack number: NoServicePackInstalled is 1 and SP1 is 2.
	/// Unknown 0 is the default value.
	/// </summary>
	public enum OSServicePackage : int
	{
		/// <summary>
		/// 没有获取到补丁信息
		/// </summary>
		Unknown					= 0,

		/// <summary>
		/// 没有安装补丁
		/// </summary>
		NoServicePackInstalled	= 1,

		/// <summary>
		/// 1
		/// </summary>
		SP1						= 2,
		
		/// <summary>
		/// 2
		/// </summary>
		SP2						= 3,

		/// <summary>
		/// 3
		/// </summary>
		SP3						= 4,

		/// <summary>
		/// 4
		/// </summary>
		SP4						= 5,
	}
	/// <summary>
	/// Field order and widths follow the Win32 OSVERSIONINFOEX layout; reordering or changing a
	/// field type breaks marshaling to the native call.
	/// </summary>
	public struct OSVERSIONINFOEX
	{
		/// <summary>
		/// Native version calls expect this set to the marshaled size of the struct before the
		/// call.
		/// </summary>
		public int dwOSVersionInfoSize;
		public int dwMajorVersion;
		public int dwMinorVersion;
		public int dwBuildNumber;
		public int dwPlatformId;
		/// <summary>
		/// Marshaled inline as a fixed 128-character buffer; longer text is cut off.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string szCSDVersion;
		public short wServicePackMajor;
		public short wServicePackMinor;
		public short wSuiteMask;
		/// <summary>
		/// Single-byte fields to match the native BYTE members; widening them shifts the layout.
		/// </summary>
		public byte wProductType;
		public byte wReserved;
	}
}
