/*
 * Event data for a grid update: an item, a hit count, a hit string and a clear flag.
 */
using System;
using DataStruct;

namespace FieldManager
{
    public class SetDataGirdViewEventArgs : EventArgs
    {
        public ItemDataInfo ItemInfo;
        public string HitString;
        public int HitCount;
        public bool IsClear;

        /// <summary>
        /// HitCount comes before HitString here, while the fields declare them the other way round.
        /// </summary>
        public SetDataGirdViewEventArgs(ItemDataInfo ItemInfo, int HitCount, string HitString, bool IsClear)
        {
            this.ItemInfo = ItemInfo;
            this.HitCount = HitCount;
            this.HitString = HitString;
            this.IsClear = IsClear;
        }
    }
}
