using DataStruct;

namespace PRApplicationlib
{
    #region ///@Class:   RoleManager
    #region   ///@Class:   RoleManager
    /**//// <summary>
    /// 角色管理微调类
    /// </summary>
    public class RoleManager
    {
        #region ///@Function:   Constructor
        /**//**///@Function:   Constructor
        /**//// <summary>
        /// 构造函数
        /// </summary>
        public RoleManager()
        {
        }
        #endregion

    }
    #endregion

    #endregion
}
