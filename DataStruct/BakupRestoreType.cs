namespace DataStruct
{
    /// <summary>
    /// 备份恢复类型
    /// </summary>
    public class BakupRestoreType
    {
        /// <summary>
        /// 备份
        /// </summary>
        public bool IsBakup = true;

        /// <summary>
        /// 备份或恢复共享资料仓库
        /// </summary>
        public bool ContensLibrary = false;

        /// <summary>
        /// 备份或恢复配置文件
        /// </summary>
        public bool Configuration = false;

        /// <summary>
        /// 备份或恢复方案
        /// </summary>
        public bool Projects = false;

        /// <summary>
        /// 目标路径
        /// </summary>
        public string DesPath = "";

        /// <summary>
        /// 备份源路径
        /// </summary>
        public string BakupPath = "";
    }
}
