namespace DataStruct
{
    /// <summary>
    /// Reads what the program needs from the registry: the installed Office, the first start of the user, the web addresses.
    /// </summary>
    public static class RegistryCommand
    {
        public static OfficeInfo GetInstallOfficeInfor()
        {
            return null;
        }

        public static string GetInstallPROffice()
        {
            return null;
        }
    }
}
