using System;

namespace DataStruct
{
    /// <summary>
    /// A named block of memory shared by the two programs; each publishes its window handle in its own block.
    /// Init and Write answer 0 on success.
    /// </summary>
    public class ShareMemory
    {
        private string blockName;

        public int Init(ShareMenmoryType type)
        {
            blockName = type.ToString();
            WindowsShim.Messaging.Listen();
            return 0;
        }

        public int Write(byte[] data, int length)
        {
            if (blockName == null)
                return 1;
            WindowsShim.Messaging.WriteBlock(blockName, data, length);
            return 0;
        }

        /// <summary>The window handle published in a block, or 0 when none is there or its window is gone.</summary>
        internal static int ReadHandle(ShareMenmoryType type)
        {
            byte[] data = WindowsShim.Messaging.ReadBlock(type.ToString());
            int handle;
            if (!int.TryParse(new System.Text.UnicodeEncoding().GetString(data).TrimEnd('\0'), out handle))
                return 0;
            return WindowsShim.Messaging.IsWindow(handle) ? handle : 0;
        }
    }
}
