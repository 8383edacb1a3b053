using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DataStruct
    
{
    /// <summary>
    /// Fetch local related string
    /// </summary>
    public static  class GetLocalStr
    {
        /// <summary>
        /// Fetch language dependent string from the right Resource file on basis of computer locale
        /// </summary>
        public static string RetrieveLocalizedString (string stringID)
        {
            // GetString reads the entry for the current UI culture. A new ResourceManager is built
            // on every call.
            System.Resources.ResourceManager rmGetInfo = new System.Resources.ResourceManager("DataStruct.MsgStrings" ,System.Reflection.Assembly.GetExecutingAssembly());
            string tempString = rmGetInfo.GetString(stringID);

            // An unknown ID yields null, so Contains throws. Stored backslash-letter pairs become
            // real control characters, so stored text A\nB comes back as two lines.
            if (tempString.Contains("\\n"))
            {
                tempString = tempString.Replace("\\n", "\n");
            }

            if (tempString.Contains("\\t"))
            {
                tempString = tempString.Replace("\\t", "\t");
            }

            if (tempString.Contains("\\r"))
            {
                tempString = tempString.Replace("\\r", "\r");
            }

            return tempString;
        }
    }
}
