namespace DataStruct
{
	/// <summary>
	/// None is 0, so a default value means no edition was recognised.
	/// </summary>
	public enum OfficeProductVersion:int
	{
		None							=	0,			//	没有识别
		NoneOffice2003					=	1,			//  不是office2003
		ProfessionalEnterpriseEdition	=	2,
		StandardEdition					=	3,
		BasicEdition					=	4,
		MultilingualUserInterfacePack	=	5,

		/// <summary>
		/// Office 2007 editions start at 11 to stay apart from the 2003 codes; members are not
		/// listed in numeric order (Enterprise 12 follows Home 13).
		/// </summary>
		Ultimate						=	11,			//	office2007 ultimate
		Home							=	13,
		Enterprise						=	12,
		Personal						=	14,

		/// <summary>
		/// 99 lies outside both edition ranges.
		/// </summary>
		SmallBusinessEdition			=	99,

		/// <summary>
		/// The Office 2003 suite as OfficeContainer.OfficeSuit names it; Default, its first value, matches none.
		/// </summary>
		Default							=	100,
		OfficeVersionSP1				=	101,
		OfficeVersionSP2				=	102,
		OfficeVersionSP3				=	103,
		OfficeVersionProfessional		=	104,
		OfficeVersionNone				=	105,

		/// <summary>
		/// The main window's names of the 2003 editions and of the suites; names of one case list differ.
		/// </summary>
		Office2003						=	110,
		Office2003Standard				=	StandardEdition,
		Office2003Professional			=	ProfessionalEnterpriseEdition,
		Office2003EnterPrise			=	111,
		EnterpriseOffice2003			=	Office2003EnterPrise,
		ProfessionalOffice2003			=	Office2003Professional,
		ProfessionalPlusOffice2003		=	112,
		ProfessionalPlusOffice2003UnKnow	=	113,
		OfficePIA						=	114,
		Office12						=	120,
		Office2007						=	Office12,
	}


	public enum OfficeSP:int
	{
		UnKnown							=	0,			//	没有识致的版本号
		None							=	1,			//	没有补丁
		SP1								=	2,			//	SP1
		SP2								=	3,			//	SP2
		SP3								=	4,			//	SP3
	}

	public enum OfficeVerType : int
	{
		None							=	0,			//	没有与office有关
		/// <summary>
		/// Mirrors ErrorType Lower2Higher and Higher2Lower for the direction of a version change.
		/// </summary>
		Low2High						=	1,			//	由低版本的office转向高版本的office
		High2Low						=	2,			//	由高版本的Office转向低版本
		Same							=	3,			//	两种版本是相同的

		// The names the content-library service uses for the values above.
		IsLowerVer						=	Low2High,
		IsNotSupported					=	High2Low,
		IsSameVer						=	Same,
		// ContentLibrary's DataRestore's names (data newer than Office = High2Low, ...; no library = None).
		DataVersionNewThanOfficeVersion	=	High2Low,
		OfficeVersionNewVerDataVersion	=	Low2High,
		VerEqual						=	Same,
		LibraryNoExist					=	None,
		// The main window's names: data usable as it is, data to convert, no Office found.
		Offce2003DataHasNoAddInVer		=	Same,
		Offce2003DataHasAddInVer		=	Low2High,
		LessThanOffice2003				=	High2Low,
		NullOfficeRegistryData			=	None,
	}

	public enum OfficeVersion : int
	{
		None							=	0,			//	没有office
		Office2000						=	2000,
		Office2001						=	2001,
		Office2002						=	2002,		//	office XP
		Office2003						=	2003,			//	office2003
		Wps2005							=	2005,
		Office2007						=	2007,			//	office2007
	}
}
