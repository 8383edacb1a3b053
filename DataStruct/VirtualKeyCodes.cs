namespace DataStruct
{
    /// <summary>
    /// 虚拟键值常量
    /// </summary>
    public enum VirtualKeyCodes
    {
        /// <summary>
        /// TAB键
        /// </summary>
        VK_TAB = 0x9,
        /// <summary>
        /// Esc键
        /// </summary>
        VK_ESCAPE = 0x1B

    }
}
