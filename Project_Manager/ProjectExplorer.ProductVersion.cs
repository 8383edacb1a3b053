/*
 * Declares a parameterless delegate type and static byte fields that hold the product's version,
 * language, OEM and name codes.
 */
using System.Windows.Forms;
using DataStruct;
using DataControlUtility;
using System.Drawing.Printing;


namespace Project_Manager
{
    public partial class ProjectExplorer : System.Windows.Forms.Form
    {
        private delegate void MessageHandle();
		public static byte cMajorVer = 1;
		public static byte cMinorVer = 0;
		public static byte cLanguage = 1;
		public static byte cOEM = 0;
		public static byte cProductName = 1;
    }
}
