/*
 * Names the operations on dynamic data fields and records; members number from 0 in declaration
 * order, so GetSelectContent is 10.
 */
using System.Windows.Forms;


namespace DataStruct
{
    /// <summary>
    /// 动态数据操作模式
    /// </summary>
    public enum DynamicDataOperatorMode
    {
        AddField,
        AddDynamicData,
        AddRefDynamicData,
        RenameField,
        RenameDynamicData,
        EditDynamicData,
        DeleteField,
        DeleteDynamicData,
        GetAllData,
        GetOneData,

        GetSelectContent		//获取模板内容
    }
}
