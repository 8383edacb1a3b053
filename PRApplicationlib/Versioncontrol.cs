#region ///@File name:   Versioncontrol.cs
/**//**///@File name:   Versioncontrol.cs
///@Create date: 2007/07/4
#endregion

using DataStruct;

namespace PRApplicationlib
{
    #region ///@Class:   VersionControl
    /**//**///@Class:   VersionControl
    /**//// <summary>
    /// 版本控制微调类
    /// </summary>
    public class VersionControl
    {
        #region Function:   Constructor
        /**//**///Function:   Constructor
        /**//// <summary>
        /// 构造函数
        /// </summary>
        public VersionControl()
        { 
        }
        #endregion

    }
    #endregion

}
