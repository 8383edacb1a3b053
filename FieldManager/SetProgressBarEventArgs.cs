/*
 * Event data for a progress bar: an item count, a value to add and a visibility flag.
 */
using System;

namespace FieldManager
{
    /// <summary>
    /// 蜿渉proress魹ｽ魹ｽﾒｻ魹ｽ魹ｽ魹ｽ魹ｽﾖｵ魹ｽ魹ｽﾎｪvalue魹ｽﾄｾ魹ｽ魹ｽﾖｵ魹ｽ魹ｽﾒｻ魹ｽ魹ｽﾓｳ魹ｽ莊ｹ魹ｽ魹ｽ魹ｽﾏｴ魹ｽ魹ｽ魹ｽﾂｼ魹ｽ魹ｽﾍｨ魹ｽ魹ｽ魹ｽ豢ｫ魹ｽ魹ｽ魹ｽﾂｼ魹ｽ
    /// </summary>
    public class SetProgressBarEventArgs : EventArgs
    {
        public int ItemCount;
        public int AddValue;
        public bool IsVisible;

        public SetProgressBarEventArgs(int ItemCount, int AddValue, bool IsVisible)
        {
            this.ItemCount = ItemCount;
            this.AddValue = AddValue;
            this.IsVisible = IsVisible;
        }
    }
}
