namespace Project_Manager.Properties
{
    /// <summary>
    /// The toolbar and menu images (Resources.resx; blank placeholders for the missing pictures).
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan =
            new global::System.Resources.ResourceManager("Project_Manager.Properties.Resources", typeof(Resources).Assembly);

        private static global::System.Drawing.Bitmap Get(string name)
        {
            return (global::System.Drawing.Bitmap)resourceMan.GetObject(name);
        }

        internal static global::System.Drawing.Bitmap Cop_32 { get { return Get("Cop_32"); } }
        internal static global::System.Drawing.Bitmap Copy { get { return Get("Copy"); } }
        internal static global::System.Drawing.Bitmap Cut { get { return Get("Cut"); } }
        internal static global::System.Drawing.Bitmap Cut_32 { get { return Get("Cut_32"); } }
        internal static global::System.Drawing.Bitmap Delete { get { return Get("Delete"); } }
        internal static global::System.Drawing.Bitmap Export { get { return Get("Export"); } }
        internal static global::System.Drawing.Bitmap File { get { return Get("File"); } }
        internal static global::System.Drawing.Bitmap File_32 { get { return Get("File_32"); } }
        internal static global::System.Drawing.Bitmap Import { get { return Get("Import"); } }
        internal static global::System.Drawing.Bitmap Open { get { return Get("Open"); } }
        internal static global::System.Drawing.Bitmap Open_32 { get { return Get("Open_32"); } }
        internal static global::System.Drawing.Bitmap Paste { get { return Get("Paste"); } }
        internal static global::System.Drawing.Bitmap Paste_32 { get { return Get("Paste_32"); } }
        internal static global::System.Drawing.Bitmap Project { get { return Get("Project"); } }
        internal static global::System.Drawing.Bitmap Project_32 { get { return Get("Project_32"); } }
        internal static global::System.Drawing.Bitmap Rename { get { return Get("Rename"); } }
    }
}
