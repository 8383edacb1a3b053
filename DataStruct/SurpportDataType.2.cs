namespace DataStruct
{
	public enum SurpportDataType
	{ 
		/// <summary>
		/// Values follow declaration order, PRInt being 0.
		/// </summary>
		PRInt,
		PRNumeric,
		PRMoney,
		PRString,
		PRText,
		PRGraphic,
		PRTable,
		PRSegment,
		/// <summary>
		/// A field inserted into a document and kept up to date there.
		/// </summary>
		DynamicData,
	}
}
