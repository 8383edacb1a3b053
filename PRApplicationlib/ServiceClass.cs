/*
 * Defines an abstract base that holds product name, version, language and application-version
 * strings with defaults, plus two untyped list fields, and leaves provider lookup, connection,
 * service listing, requesting and parsing to subclasses.
 */
using System.Windows.Forms;
using DataStruct.Strings;
 
namespace PRApplicationlib
{
	public abstract class ServiceClass
	{
		/// <summary>
		/// ErMsg and ParentHwd are static, so all subclass instances share one error-message object
		/// and one handle value, which starts at zero.
		/// </summary>
		static protected DataStruct.PRErrorMsg ErMsg = new DataStruct.PRErrorMsg();
		static protected int ParentHwd = 0;
        private string _VPRApplication = "1.0";
        private string _PRProductName = ConstVariablesStr.ProductName;
        private string _PRProductVersion = "1.0";
        private string _PRProductSystemLanguage = "English";

		public object OfficeObjectDelegateList;
		public object InRequestServiceList;

        /// <summary>
        /// Product name and version expose only getters, so they keep their initial values, while
        /// language and application version can be reassigned.
        /// </summary>
        public string PRProductName
        {
            get { return _PRProductName; }
        }

        public string PRProductVersion
        {
            get { return _PRProductVersion; }
        }

        public string PRProductSystemLanguage
        {
            get { return _PRProductSystemLanguage; }
            set { _PRProductSystemLanguage = value; }
        }

        public string VPRApplication
        {
            get
            {
                return _VPRApplication;
            }
            set
            {
                _VPRApplication = value;
            }
        }

		public abstract object GetProviderInfo();
		public abstract bool ConnectProvider();
		public abstract object GetServiceList();
		public abstract void RequestService();
		public abstract void ParseService();
	}
}
