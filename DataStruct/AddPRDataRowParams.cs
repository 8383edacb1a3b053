using System;
using System.Windows.Forms;

namespace DataStruct
{
    /// <summary>
    /// 执行插入修改动态数据时传递的参数。
    /// </summary>
    public struct AddPRDataRowParams
    {
        /// <summary>
        /// 是否为空参数
        /// </summary>
        private Boolean _IsEmpty;
        /// <summary>
        /// 被添加的动态数据行
        /// </summary>
        private DataGridViewRow _NewRow;
        /// <summary>
        /// 只在UI范围内处理即数据不返回到服务器.若设定此项，则NewRow必须设定。
        /// </summary>
        private Boolean _IsUIDealOnly;

        /// <summary>
        /// 初始化函数
        /// </summary>
        public void AddCategoryParam()
        {
            // IsEmpty reads true until a non-null NewRow is set, whether or not this runs on a
            // default struct.
            _IsEmpty = true;
            _NewRow = null;
            _IsUIDealOnly = false;
        }

        /// <summary>
        /// 是否为空参数
        /// </summary>
        public Boolean IsEmpty
        {
            get
            {
                return _IsEmpty || _NewRow == null;
            }
        }

        /// <summary>
        /// 新加入的动态数据行
        /// </summary>
        public DataGridViewRow NewRow
        {
            get
            {
                return _NewRow;
            }
            set
            {
                // Assigning null is ignored: the previous row stays, and IsEmpty is not reset to
                // true.
                if (value != null)
                {
                    _NewRow = value;
                    _IsEmpty = false;
                }
            }
        }

        /// <summary>
        /// 只在UI范围内处理即数据不返回到服务器.若设定此项，则NewRow必须设定。
        /// </summary>
        public Boolean IsUIDealOnly
        {
            get
            {
                return _IsUIDealOnly;
            }
            set
            {
                _IsUIDealOnly = value;
            }
        }
    }
}
