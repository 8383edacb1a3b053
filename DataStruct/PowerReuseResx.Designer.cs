namespace DataStruct
{
    /// <summary>
    /// The resources of PowerReuseResx.resx: the update dialog's background and the character codes (one a line)
    /// that FiltrateCharacter strips.
    /// </summary>
    public static class PowerReuseResx
    {
        private static global::System.Resources.ResourceManager resourceMan =
            new global::System.Resources.ResourceManager("DataStruct.PowerReuseResx", typeof(PowerReuseResx).Assembly);

        public static global::System.Drawing.Bitmap C_450x348px
        {
            get { return (global::System.Drawing.Bitmap)resourceMan.GetObject("C_450x348px"); }
        }

        public static string Special_Character
        {
            get { return resourceMan.GetString("Special_Character"); }
        }
    }
}
