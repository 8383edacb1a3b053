using System;

namespace Office2000Class
{
    /// <summary>
    /// Office 2000: the Office 2003 class, plus the Word copy and paste that OfficeContainer forwards only to
    /// Office 2000 and XP.
    /// </summary>
    public class Office2000Class : global::Office2003Class.Office2003Class
    {
        /// <summary>
        /// Copies the Word selection to the clipboard.
        /// </summary>
        public bool WordCopy()
        {
            try
            {
                if (!HasActive(DataStruct.DocType.Word)) return false;
                WordApplication.Selection.Copy();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Pastes the clipboard's text at the Word selection.
        /// </summary>
        public bool WordPaste()
        {
            try
            {
                if (!HasActive(DataStruct.DocType.Word)) return false;
                WordApplication.Selection.Paste();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
