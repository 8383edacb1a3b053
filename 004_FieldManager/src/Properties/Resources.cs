// The strongly typed access to the window's images (Resources.resx beside this file; the images are blank placeholders).
using System.Drawing;
using System.Resources;

namespace FieldManager.Properties
{
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("FieldManager.Properties.Resources", typeof(Resources).Assembly));

        internal static Bitmap Open => (Bitmap)ResourceManager.GetObject("Open");
        internal static Bitmap Folder => (Bitmap)ResourceManager.GetObject("Folder");
        internal static Bitmap Field => (Bitmap)ResourceManager.GetObject("Field");
        internal static Bitmap Rename => (Bitmap)ResourceManager.GetObject("Rename");
        internal static Bitmap DeleteField => (Bitmap)ResourceManager.GetObject("DeleteField");
        internal static Bitmap Cut => (Bitmap)ResourceManager.GetObject("Cut");
        internal static Bitmap Copy => (Bitmap)ResourceManager.GetObject("Copy");
        internal static Bitmap Paste => (Bitmap)ResourceManager.GetObject("Paste");
        internal static Bitmap Properties => (Bitmap)ResourceManager.GetObject("Properties");
        internal static Bitmap Search => (Bitmap)ResourceManager.GetObject("Search");
        internal static Bitmap Up_16 => (Bitmap)ResourceManager.GetObject("Up_16");
        internal static Bitmap Open_32 => (Bitmap)ResourceManager.GetObject("Open_32");
        internal static Bitmap Folder_32 => (Bitmap)ResourceManager.GetObject("Folder_32");
        internal static Bitmap Field_32 => (Bitmap)ResourceManager.GetObject("Field_32");
        internal static Bitmap Rename_32 => (Bitmap)ResourceManager.GetObject("Rename_32");
        internal static Bitmap Cut_32 => (Bitmap)ResourceManager.GetObject("Cut_32");
        internal static Bitmap Copy_32 => (Bitmap)ResourceManager.GetObject("Copy_32");
        internal static Bitmap Paste_32 => (Bitmap)ResourceManager.GetObject("Paste_32");
        internal static Bitmap Search_32 => (Bitmap)ResourceManager.GetObject("Search_32");
        internal static Bitmap Up_32 => (Bitmap)ResourceManager.GetObject("Up_32");
    }
}
