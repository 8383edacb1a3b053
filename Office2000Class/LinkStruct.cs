/*
 * Three structs each pair an open Office interop object (a Word document, an Excel workbook or a
 * PowerPoint presentation) with the same bookkeeping: a handle, a file name, a loaded flag, an
 * integer ID and a design-time flag. Copying one duplicates these fields but shares the interop
 * object, so setting IsLoaded on a copy leaves the original unchanged.
 */
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Office2000Class
{
    /// <summary>
    /// 文档结构
    /// </summary>
    public struct WordValue
    {
        public Word.Document Document;//文档对象
        public int Hnd;//句柄
        public string FileName;//文件名
        public bool IsLoaded;//是否加载完成
        public int BookMarkID;//书签ID
        public bool InProject;//文档是否在设计期存在

        /// <summary>
        /// Stores each argument in its field as given, with no validation, so a null document or
        /// file name is kept as null.
        /// </summary>
        public WordValue(Word.Document DC, int WHND, string File,bool IsLoad,int BMID,bool Project)
        {
            this.Document = DC;
            this.Hnd = WHND;
            this.FileName = File;
            this.IsLoaded = IsLoad;
            this.BookMarkID = BMID;
            this.InProject = Project;
        }
    }

    /// <summary>
    /// 表格值结构
    /// </summary>
    public struct ExcelValue
    {
        public Excel.Workbook Document;//表格对象
        public int Hnd;//句柄
        public string FileName;//文件名
        public bool IsLoaded;//是否加载完成
        public int NameID;//表格名称ID
        public bool InProject;//表格是否在设计期存在

        /// <summary>
        /// Same one-to-one assignment as WordValue; only the ID field differs, and it receives NID.
        /// </summary>
        public ExcelValue(Excel.Workbook WB,int WHND,string File,bool IsLoad,int NID,bool Project)
        {
            this.Document = WB;
            this.Hnd = WHND;
            this.FileName = File;
            this.IsLoaded = IsLoad;
            this.NameID = NID;
            this.InProject = Project;
        }
    }

    /// <summary>
    /// 幻灯片结构
    /// </summary>
    public struct PPTValue
    {
        public PowerPoint.Presentation Document;//幻灯片对象
        public int Hnd;//句柄
        public string FileName;//文件名
        public bool IsLoaded;//是否加载完成
        public int FrameID;//组件ID
        public bool InProject;//幻灯片是否在设计期存在
        /// <summary>
        /// Same one-to-one assignment again, with ID going into FrameID.
        /// </summary>
        public PPTValue(PowerPoint.Presentation PT, int WHND, string File, bool IsLoad, int ID, bool Project)
        {
            this.Document = PT;
            this.Hnd = WHND;
            this.FileName = File;
            this.IsLoaded = IsLoad;
            this.FrameID = ID;
            this.InProject = Project;
        }
    }
}
