namespace PowerReuseForOffice2007
{
    /// <summary>The form calls DataStruct's PRTrim on a text as on its own member.</summary>
    internal static class StringExtension
    {
        public static string PRTrim(this string SourceStr)
        {
            return DataStruct.PowerReuseUtilities.PRTrim(SourceStr);
        }
    }
}
