/*
 * Three structs each pair an open Office interop object (a Word Document, Excel Workbook or
 * PowerPoint Presentation) with an integer handle, a file name, a loaded flag, an integer
 * identifier and a project flag. Each constructor copies its six arguments into the fields without
 * checks.
 */
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;

namespace Office2003Class
{
    /// <summary>
    /// As a struct it is copied on assignment, so changing IsLoaded on a copy leaves the original
    /// unchanged, while Document still refers to the same interop object.
    /// </summary>
    public struct WordValue
    {
        public Document Document;
        public int Hnd;
        public string FileName;
        public bool IsLoaded;
        public int BookMarkID;
        public bool InProject;
        public WordValue(Document DC, int WHND, string File, bool IsLoad, int BMID, bool Project)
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
        public Workbook Document;
        public int Hnd;
        public string FileName;
        public bool IsLoaded;
        /// <summary>
        /// Takes the place of BookMarkID in WordValue.
        /// </summary>
        public int NameID;
        public bool InProject;
        public ExcelValue(Workbook WB, int WHND, string File, bool IsLoad, int NID, bool Project)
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
        public Presentation Document;
        public int Hnd;
        public string FileName;
        public bool IsLoaded;
        /// <summary>
        /// Takes the place of BookMarkID in WordValue.
        /// </summary>
        public int FrameID;
        public bool InProject;
        public PPTValue(Presentation PT, int WHND, string File, bool IsLoad, int ID, bool Project)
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
