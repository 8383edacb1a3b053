namespace OfficeXPClass
{
    /// <summary>
    /// Office XP: OfficeContainer asks of it what it asks of Office 2000.
    /// </summary>
    public class OfficeXPClass : global::Office2000Class.Office2000Class
    {
    }
}
