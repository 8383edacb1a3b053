#region ///@File name:   PathInfor.cs
/**//**///@File name:   PathInfor.cs
///@File function描述:    连接文件夹
///@Create date: 2007/06/18
#endregion

using System.IO;
using DataStruct;
namespace PRApplicationlib {
    /// <summary>
    /// A static store shared by the whole process for the working folders and document counters.
    /// Every OtherService instance reads and writes the same values. SetData keeps them in step
    /// with the system config, and GetConfigPath and SetConfigPath read and change them by
    /// PathType.
    /// </summary>
    public static class PathInfor {
        #region Public Property

        /**//**///@Property:     BackupPath
        /**//// <summary>
        /// 系统备份文件夹
        /// </summary>
        public static string BackupPath {
            get => _BackupPath;
            set => _BackupPath = value;
        }

        /**//**///@Property:     ExportPrjPath
        /**//// <summary>
        /// 系统导出路径
        /// </summary>
        public static string ExportPrjPath {
            get => _ExportPrjPath;
            set => _ExportPrjPath = value;
        }

        /**//**///@Property:     ImportPrjPath
        /**//// <summary>
        /// 系统导入路径
        /// </summary>
        public static string ImportPrjPath {
            get => _ImportPrjPath;
            set => _ImportPrjPath = value;
        }

        /**//**///@Property:     NewPrjPath
        ///<summary>
        /// 新建时需默认的数据路径 
        ///</summary>
        public static string NewPrjPath {
            get => _NewPrjPath;
            set => _NewPrjPath = value;
        }

        /**//**///@Property:     OpenDocPath
        ///<summary>
        /// 系统打开文档路径   ///
        ///</summary>

        public static string OpenDocPath {
            get => _OpenDocPath;
            set => _OpenDocPath = value;
        }

        /**//**///@Property:     OpenPrjPath
        ///<summary>
        /// 系统打开工程文件路径   ///
        ///</summary>
        public static string OpenPrjPath {
            get => _OpenPrjPath;
            set => _OpenPrjPath = value;
        }

        /**//**///@Property:     RestorePath
        ///<summary>
        /// 系统还原文件夹   ///
        ///</summary>
        public static string RestorePath {
            get => _RestorePath;
            set => _RestorePath = value;
        }


        /**//**///@Property:     WordCount
        ///<summary>
        /// 系统已创建的Word文档名末计数值    ///
        ///</summary>
        public static string WordCount { get => _WordCounts; set => _WordCounts = value; }

        /// <summary>
        /// Like WordCount, the Excel and PowerPoint counters are held as text and passed through as
        /// text. They are joined or split on '#' and copied to and from the config strings without
        /// being parsed as numbers.
        /// </summary>
        public static string XlsCount { get => _XlsCount; set => _XlsCount = value; }
        public static string PPtCount { get => _PPtCount; set => _PPtCount = value; }

        #endregion

        #region private field

        /// <summary>
        /// These defaults come from PowerReuseUtilities when the class is first touched. A default
        /// lasts only until SetData finds a non-empty config value for that setting. If the config
        /// entry is empty, the default is written into the config instead.
        /// </summary>
        private static string _BackupPath = PowerReuseUtilities.DefaultBackupPath;
        private static string _ExportPrjPath = PowerReuseUtilities.MyDocumentPath;
        private static string _ImportPrjPath = PowerReuseUtilities.MyDocumentPath;
        private static string _NewPrjPath = PowerReuseUtilities.DefaultProPath;
        private static string _OpenDocPath = PowerReuseUtilities.MyDocumentPath;
        private static string _OpenPrjPath = PowerReuseUtilities.DefaultProPath;
        private static string _RestorePath = PowerReuseUtilities.DefaultProPath;
        /// <summary>
        /// The counters start at "1". Any text assigned later is stored as given, with no check
        /// that it is numeric.
        /// </summary>
        private static string _WordCounts = "1";
        private static string _XlsCount = "1";
        private static string _PPtCount = "1";

        #endregion
    }
}
