/*
 * Holds three parallel records, one each for a Word document, an Excel workbook and a PowerPoint
 * presentation, each pairing the interop object with an integer Hnd, a file name, a loaded flag, a
 * per-type integer ID and a project flag.
 */
using System.IO;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PPT = Microsoft.Office.Interop.PowerPoint;

namespace OfficeXPClass
{
    /// <summary>
    /// As a struct, each copy of a WordValue keeps its own flags and IDs, but all copies refer to
    /// the same Word.Document object.
    /// </summary>
    public struct WordValue
    {
        public Word.Document Document;
        public int Hnd;
        public string FileName;
        public bool IsLoaded;
        public int BookMarkID;
        public bool InProject;

        /// <summary>
        /// Copies the six arguments into the fields in order, with no checks, so a null document or
        /// file name is stored as given.
        /// </summary>
        public WordValue(Word.Document DC, int WHND, string File, bool IsLoad, int BMID, bool Project)
        {
            Document = DC;
            Hnd = WHND;
            FileName = File;
            IsLoaded = IsLoad;
            BookMarkID = BMID;
            InProject = Project;
        }
    }

    public struct ExcelValue
    {
        public Excel.Workbook Document;
        public int Hnd;
        public string FileName;
        public bool IsLoaded;
        /// <summary>
        /// Fills the same slot as BookMarkID in WordValue and FrameID in PPTValue.
        /// </summary>
        public int NameID;
        public bool InProject;

        public ExcelValue(Excel.Workbook WB, int WHND, string File, bool IsLoad, int NID, bool Project)
        {
            Document = WB;
            Hnd = WHND;
            FileName = File;
            IsLoaded = IsLoad;
            NameID = NID;
            InProject = Project;
        }
    }

    public struct PPTValue
    {
        public PPT.Presentation Document;
        public int Hnd;
        public string FileName;
        public bool IsLoaded;
        public int FrameID;
        public bool InProject;

        public PPTValue(PPT.Presentation PT, int WHND, string File, bool IsLoad, int ID, bool Project)
        {
            Document = PT;
            Hnd = WHND;
            FileName = File;
            IsLoaded = IsLoad;
            FrameID = ID;
            InProject = Project;
        }
    }
}
