namespace Office2000Class
{
    /// <summary>
    /// Office 2000: the Office 2003 class, plus the Word copy and paste that OfficeContainer forwards only to
    /// Office 2000 and XP (nothing in the program asks for them: they do nothing and answer false).
    /// </summary>
    public class Office2000Class : global::Office2003Class.Office2003Class
    {
        public bool WordCopy()
        {
            return false;
        }

        public bool WordPaste()
        {
            return false;
        }
    }
}
