#region   ///@File name:   OtherService.cs
/**//**///@File name:   OtherService.cs
///@File function描述:    工程中需要的其它服务
///@Create date:   2007.6.18
#endregion

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DataStruct;


namespace PRApplicationlib
{
  #region   ///@Class:   OtherService
  /**//**///@Class:   OtherService
  /**//// <summary>
/// 其他服务类
/// </summary>
  public class OtherService : ServiceClass
  {


    #region   ///@Property:   OS
    /**//**///@Property:   OS
    /**//// <summary>
    /// 操作系统版本
    /// </summary>
    public string OS
    {
      get
      {
        return _OSVersion;
      }
      set
      {
        _OSVersion = value;
      }
    }
    #endregion

    #region   ///@Property:   OSLanguage
    /**//**///@Property:   OSLanguage
    /**//// <summary>
    /// 系统语言
    /// </summary>
    public string OSLanguage
    {
      get
      {
        return _OSLanguage;
      }
      set
      {
        _OSLanguage = value;
      }
    }

    #region   ///@Property:   OSServicePack
    /**//**///@Property:   OSServicePack
    /**//// <summary>
    /// 系统补丁包
    /// </summary>
    public OSServicePackage OSServicPackage
    {
      get
      {
        return _OSSevicePackage;
      }
    }
    #endregion

#endregion

    #region   ///@Function:   Constructor
    /**//**///@Function:   Constructor
    /**//// <summary>
    /// 构造函数
    /// </summary>
    public OtherService()
    {
      // The service pack is read through GetVersionEx first. The version text from
      // PowerReuseUtilities.GetWindowsVersion then replaces the "WinXP SP2" field initializer, so
      // OS shows the running system until a caller sets it.
      _OSSevicePackage = GetServicePack();
      _OSVersion = PowerReuseUtilities.GetWindowsVersion().ToString();
    }
    #endregion

    #region   ///@Function:   ConnectProvider
    /**//**///@Function:   IDataStructOperator
    /**//// <summary>
    /// IDataStructOperator接口的ConnectProvider方法
    /// </summary>
    /// <returns>返回连接是否成功</returns>
    public override bool ConnectProvider()
    {
      throw new Exception("The method or operation is not implemented.");
    }
    #endregion

    #region   ///@Function:   GetProviderInfo
    /**//**///@Function:   GetProviderInfo
    /**//// <summary>
    /// IDataStructOperator接口的GetProviderInfo方法
    /// </summary>
    /// <returns>返回提供者信息</returns>
    public override object GetProviderInfo()
    {
      return "kao!";
    }
    #endregion

    #region   ///@Function:   GetServiceList
    /**//**///@Function:   GetServiceList
    /**//// <summary>
    /// IDataStructOperator接口的 GetServiceList方法
    /// </summary>
    public override object GetServiceList()
    {
      throw new Exception("The method or operation is not implemented.");
    }
    #endregion


    #region   ///@Function:   GetConfigPath
    /**//**///@Function:   GetConfigPath
    /**//// <summary>
    /// 获得配置文件中的目录
    /// </summary>
    /// <param name="Action">输入和输出参数标识</param>
    /// <returns>成功或失败状态标识</returns>
    public bool GetConfigPath(ref ActionStruct Action)
    {
      // Every call reloads the system config XML and syncs PathInfor, so the result reflects the
      // file as it is now. If loading fails, a message box is shown and the method goes on with
      // the PathInfor values already in memory.
      InitPathInfor();
      bool result = false;
      // ParameterData must hold a boxed PathType, otherwise this unboxing cast throws.
      PathType Type = (PathType)Action.ParameterData;
      // The result stays empty for any PathType that has no case below, and the method still
      // reports success in that case.
      string providerResult = "";
      switch (Type)
      {
        case PathType.NewProject:
          providerResult = PathInfor.NewPrjPath;
          break;
        case PathType.ImportProject:
          providerResult = PathInfor.ImportPrjPath;
          break;
        case PathType.ExportProject:
          providerResult = PathInfor.ExportPrjPath;
          break;
        case PathType.openDocument:
          providerResult = PathInfor.OpenDocPath;
          break;
        case PathType.Backup:
          providerResult = PathInfor.BackupPath;
          break;
        case PathType.Restore:
          providerResult = PathInfor.RestorePath;
          break;
        case PathType.OpenPrj:
          providerResult = PathInfor.OpenPrjPath;
          break;
        case PathType.GlobalDoc:
          // Joins the three document counters in the order Word#Excel#PowerPoint. With the
          // defaults this gives "1#1#1", the same format that SetConfigPath splits.
          providerResult = PathInfor.WordCount+"#"+PathInfor.XlsCount+"#"+PathInfor.PPtCount;
          break;
      }

      // No branch sets false, so the caller gets either true or an exception.
      result = true;
      Action.Result = providerResult;
      return result;
    }
    #endregion

    #region   ///@Function:   GetServicePack
    /**//**///@Function:   GetServicePack
    /**//// <summary>
    /// 获得操作系统的服务包
    /// </summary>
    /// <returns>所获得的操作系统的服务包号</returns>
    private OSServicePackage GetServicePack()
    {
      OSServicePackage result = OSServicePackage.Unknown;
      DataStruct.OSVERSIONINFOEX osVersionInfo = new DataStruct.OSVERSIONINFOEX();
      // GetVersionEx fills only as many bytes as dwOSVersionInfoSize declares, so the size of the
      // managed struct has to be set before the call.
      osVersionInfo.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
      DataStruct.WinAPI.GetVersionEx(ref osVersionInfo);
      // An empty CSD version string is taken to mean no service pack, whatever wServicePackMajor
      // holds.
      if (osVersionInfo.szCSDVersion == "")
        result = OSServicePackage.NoServicePackInstalled;
      else
      {
        // The major number is matched as text. For example, wServicePackMajor 3 becomes "3" and
        // maps to SP3, while 0 with a non-empty CSD string, or any value of 5 or more, falls to
        // Unknown.
        switch (osVersionInfo.wServicePackMajor.ToString())
        {
          case "1":
            result = OSServicePackage.SP1;
            break;
          case "2":
            result = OSServicePackage.SP2;
            break;
          case "3":
            result = OSServicePackage.SP3;
            break;
          case "4":
            result = OSServicePackage.SP4;
            break;
          default:
            result = OSServicePackage.Unknown;
            break;
        }
      }
      return result;
    }
    #endregion

    #region IDataStructOperator 成员

    public override void ParseService()
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public override void RequestService()
    {
      throw new Exception("The method or operation is not implemented.");
    }

    #endregion




    /// <summary>
    /// _OSVersion and _OSSevicePackage are overwritten in the constructor. _OSLanguage keeps
    /// "English" unless OSLanguage is assigned.
    /// </summary>
    private string _OSVersion = "WinXP SP2";
    private string _OSLanguage = "English";
    private OSServicePackage _OSSevicePackage = OSServicePackage.Unknown;
    /// <summary>
    /// Both fields stay null until something is assigned through ARoleManager or AVersionControl.
    /// Until then, their getters hand out a fresh instance on every read.
    /// </summary>
    private RoleManager _ARoleManager;
    private VersionControl _AVersionControl;

    #region   ///@Function:   SetConfigPath
    /**//**///@Function:   SetConfigPath
    /**//// <summary>
    /// 设置目录并保存到配置文件
    /// </summary>
    /// <param name="Action">路径类型和目录的设置的集合</param>
    /// <returns>设置成功或失败</returns>
    public bool SetConfigPath(ref ActionStruct Action)
    {
      // Loading and syncing first means every other setting is brought in from the file before the
      // one chosen below is overwritten in memory and in the config object.
      InitPathInfor();
      //获取所要设置的文件路径类型和路径[0]路径类型[1]路径信息
      System.Collections.ArrayList collection = Action.ParameterData as System.Collections.ArrayList;
      // Expects an ArrayList of exactly two items: [0] a PathType and [1] any object whose
      // ToString gives the new value. Any other shape returns false and changes nothing.
      if (collection == null || collection.Count != 2)
      {
        return false;
      }
      PathType type = (PathType)collection[0];
      string value = collection[1].ToString();
      // Each case writes the value into PathInfor and then copies it into the matching
      // SystemConfigClass property, so both hold the same value. A PathType with no case changes
      // nothing but still returns true.
      switch (type)
      {
        case PathType.NewProject:
          PathInfor.NewPrjPath = value;
          PRXMLClass.SystemConfigClass.NewPrjPath = PathInfor.NewPrjPath;
          break;
        case PathType.ImportProject:
          PathInfor.ImportPrjPath = value;
          PRXMLClass.SystemConfigClass.ImportPrjPath = PathInfor.ImportPrjPath;
          break;
        case PathType.ExportProject:
          PathInfor.ExportPrjPath = value;
          PRXMLClass.SystemConfigClass.ExportPrjPath = PathInfor.ExportPrjPath;
          break;
        case PathType.openDocument:
          PathInfor.OpenDocPath = value;
          PRXMLClass.SystemConfigClass.OpenDocPath = PathInfor.OpenDocPath;
          break;
        case PathType.Backup:
          PathInfor.BackupPath = value;
          PRXMLClass.SystemConfigClass.BackupPath = PathInfor.BackupPath;
          break;
        case PathType.Restore:
          PathInfor.RestorePath = value;
          PRXMLClass.SystemConfigClass.RestorePath = PathInfor.RestorePath;
          break;
        case PathType.OpenPrj:
          PathInfor.OpenPrjPath = value;
          PRXMLClass.SystemConfigClass.OpenPrjPath = PathInfor.OpenPrjPath;
          break;
        case PathType.GlobalDoc:
          string docNums=value;
          // The value needs at least three '#'-separated parts. For example, "4#2#7" sets Word to
          // 4, Excel to 2 and PowerPoint to 7. With fewer parts the indexing below throws, and any
          // parts after the third are ignored.
          string[] lastDocNums= docNums.Split('#');
          PathInfor.WordCount=lastDocNums[0];
          PathInfor.XlsCount=lastDocNums[1];
          PathInfor.PPtCount=lastDocNums[2];
          PRXMLClass.SystemConfigClass.LastDocNum = lastDocNums[0];
          PRXMLClass.SystemConfigClass.LastXlsNum = lastDocNums[1];
          PRXMLClass.SystemConfigClass.LastPPTNum = lastDocNums[2];
          break;
      }

      return true;
    }
    #endregion

    #region Property
    /**//**///@Property:  AVersionControl
    /**//**///@Function:   AVersionControl
    /**//// <summary>
    /// IVersionControl接口的versionControl属性
    /// </summary>
    public VersionControl AAVersionControl
    {
      get
      {
        // Delegates to AVersionControl, whose getter already substitutes a new VersionControl for
        // null. The setter discards its value, so an instance has to be stored through
        // AVersionControl instead.
        return AVersionControl == null ? new VersionControl() : AVersionControl;
      }
      set
      {
      }
    }

    /// <summary>
    /// Follows the same pattern as AAVersionControl: it reads through ARoleManager and discards
    /// assignments.
    /// </summary>
    public RoleManager AARoleManager { get { return ARoleManager == null ? new RoleManager() : ARoleManager; } set { } }
    public RoleManager ARoleManager
    {
      get
      {
        // When nothing is stored, a new RoleManager is created on each read and not kept. Two
        // reads therefore return different objects, and changes made to one are not seen through
        // the next.
        return _ARoleManager == null ? new RoleManager() : _ARoleManager;
      }
      set
      {
        _ARoleManager = value;
      }
    }
    public VersionControl AVersionControl
    {
      get
      {
        // When nothing is stored, a new VersionControl is created on each read and not kept. State
        // set on the returned object is not seen on the next read.
        return _AVersionControl == null ? new VersionControl() : _AVersionControl;
      }
      set
      {
        _AVersionControl = value;
      }
    }
    #endregion

    #region 方法

    #region   ///@Function:   SetData
    /**//**///@Function:   SetData
    /**//// <summary>
    /// 在配置文件与路径信息之间同步数据
    /// </summary>
    private static void SetData()
    {
      // For each setting, a non-empty config value wins and is copied into PathInfor. Otherwise
      // the current PathInfor value is written back into the config. For example, an empty
      // BackupPath in the config becomes PowerReuseUtilities.DefaultBackupPath on the first sync.
      if (PRXMLClass.SystemConfigClass.BackupPath == null || PRXMLClass.SystemConfigClass.BackupPath.Equals(""))
      {
        PRXMLClass.SystemConfigClass.BackupPath = PathInfor.BackupPath;
      }
      else
      {
        PathInfor.BackupPath = PRXMLClass.SystemConfigClass.BackupPath;
      }
      if (PRXMLClass.SystemConfigClass.ExportPrjPath == null || PRXMLClass.SystemConfigClass.ExportPrjPath.Equals(""))
      {
        PRXMLClass.SystemConfigClass.ExportPrjPath = PathInfor.ExportPrjPath;
      }
      else
      {
        PathInfor.ExportPrjPath = PRXMLClass.SystemConfigClass.ExportPrjPath;
      }
      if (PRXMLClass.SystemConfigClass.ImportPrjPath == null || PRXMLClass.SystemConfigClass.ImportPrjPath.Equals(""))
      {
        PRXMLClass.SystemConfigClass.ImportPrjPath = PathInfor.ImportPrjPath;
      }
      else
      {
        PathInfor.ImportPrjPath = PRXMLClass.SystemConfigClass.ImportPrjPath;
      }
      if (PRXMLClass.SystemConfigClass.NewPrjPath == null || PRXMLClass.SystemConfigClass.NewPrjPath.Equals(""))
      {
        PRXMLClass.SystemConfigClass.NewPrjPath = PathInfor.NewPrjPath;
      }
      else
      {
        PathInfor.NewPrjPath = PRXMLClass.SystemConfigClass.NewPrjPath;
      }
      if (PRXMLClass.SystemConfigClass.OpenDocPath == null || PRXMLClass.SystemConfigClass.OpenDocPath.Equals(""))
      {
        PRXMLClass.SystemConfigClass.OpenDocPath = PathInfor.OpenDocPath;
      }
      else
      {
        PathInfor.OpenDocPath = PRXMLClass.SystemConfigClass.OpenDocPath;
      }
      if (PRXMLClass.SystemConfigClass.OpenPrjPath == null || PRXMLClass.SystemConfigClass.OpenPrjPath.Equals(""))
      {
        PRXMLClass.SystemConfigClass.OpenPrjPath = PathInfor.OpenPrjPath;
      }
      else
      {
        PathInfor.OpenPrjPath = PRXMLClass.SystemConfigClass.OpenPrjPath;
      }
      if (PRXMLClass.SystemConfigClass.RestorePath == null || PRXMLClass.SystemConfigClass.RestorePath.Equals(""))
      {
        PRXMLClass.SystemConfigClass.RestorePath = PathInfor.RestorePath;
      }
      else
      {
        PathInfor.RestorePath = PRXMLClass.SystemConfigClass.RestorePath;
      }
      // The counters pair LastPPTNum with PPtCount, LastDocNum with WordCount and LastXlsNum with
      // XlsCount. These are the same three values that GetConfigPath joins with '#'.
      if (PRXMLClass.SystemConfigClass.LastPPTNum == null || PRXMLClass.SystemConfigClass.LastPPTNum.Equals(""))
      {
        PRXMLClass.SystemConfigClass.LastPPTNum = PathInfor.PPtCount;
      }
      else
      {
        PathInfor.PPtCount = PRXMLClass.SystemConfigClass.LastPPTNum;
      }
      if (PRXMLClass.SystemConfigClass.LastDocNum == null || PRXMLClass.SystemConfigClass.LastDocNum.Equals(""))
      {
        PRXMLClass.SystemConfigClass.LastDocNum = PathInfor.WordCount;
      }
      else
      {
        PathInfor.WordCount = PRXMLClass.SystemConfigClass.LastDocNum;
      }
      if (PRXMLClass.SystemConfigClass.LastXlsNum == null || PRXMLClass.SystemConfigClass.LastXlsNum.Equals(""))
      {
        PRXMLClass.SystemConfigClass.LastXlsNum = PathInfor.XlsCount;
      }
      else
      {
        PathInfor.XlsCount = PRXMLClass.SystemConfigClass.LastXlsNum;
      }
    }
    #endregion

    #region   ///@Function:   Init
    /**//**///@Function:   Init
    /**//// <summary>
    /// 初始化路径信息
    /// </summary>
    private static void InitPathInfor()
    {
      // SetData runs only when the load succeeds. After a failure, PathInfor keeps whatever it
      // already holds (its static defaults or the last sync), and the calling method still
      // continues.
      if (PRXMLClass.SystemConfigClass.LoadSystemConfigXmlDoc(
        PowerReuseUtilities.SystemConfigXMLPath))
      {
        SetData();
      }
      else
      {
        PRMessageBox.Show(Strings.MsgBoxStr.InitFailMsg,
         Strings.MsgBoxStr.InformationTitleMsg,
          MessageBoxButtons.OK,
          MessageBoxIcon.Information);
      }
    }
    #endregion

    #endregion



  }
  #endregion
}
