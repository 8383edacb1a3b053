// Stand-in for the licence library ProductKey, which cannot be had here.
// It always refuses: no key validates and no stored key is ever found. Only the members the program calls.
namespace ProductKey
{
    public static class ProductKeyUtils
    {
        /// <summary>Languages, indexed by the build's language number.</summary>
        public static string[] sLanguage = new string[] { "", "English" };

        /// <summary>Product names, indexed by the build's product number.</summary>
        public static string[] sProductName = new string[] { "", "Main Program" };

        /// <summary>The result of the last validation; never set to a value by this stand-in.</summary>
        public static KeyDetails? KeyInfo;

        public struct KeyDetails
        {
        }

        public class VerifyCondition
        {
            public byte MajorVersion;
            public byte MinorVersion;
            public byte Language;
            public byte OEM;
            public byte ProductName;
            public bool NeedVerify;
        }

        public static string MachineID()
        {
            return System.Environment.MachineName;
        }

        /// <summary>Looks for a stored key; the stand-in has none, so it always answers false.</summary>
        public static bool ReadProductKeyFrom(string productName, ref int expiryDays, VerifyCondition condition,
            ref string userName, ref string organization, ref string productId)
        {
            return false;
        }

        /// <summary>Validates a typed key; the stand-in refuses every key.</summary>
        public static KeyDetails? ValidateProductKey(string key, string productName, VerifyCondition condition, bool save,
            string userName, string organization)
        {
            return null;
        }
    }
}
