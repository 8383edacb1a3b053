namespace DataStruct
{
    /// <summary>
    /// Finds the window of the other program through the handle it published in shared memory; 0 when it is not running.
    /// </summary>
    public static class GetWindowHandle
    {
        public static int GetPowerReuseHandle()
        {
            return ShareMemory.ReadHandle(ShareMenmoryType.OpenDataMappFile);
        }

        public static int FindPEWindow()
        {
            return ShareMemory.ReadHandle(ShareMenmoryType.ShareMemoryPE);
        }
    }
}
