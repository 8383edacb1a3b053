namespace DataStruct
{
    /// <summary>
    /// 添加Category时使用的参数
    /// 在PowerReuseFunctionStruct.dll的函数调用参数
    /// </summary>
    public class AddCategoryParam
    {
        /// <summary>
        /// 新Category的信息
        /// </summary>
        public CategoryInfo CurrentCategory;
        /// <summary>
        /// 新Category的父节点
        /// </summary>
        public PRTreenode ParentNode;
    }
}
