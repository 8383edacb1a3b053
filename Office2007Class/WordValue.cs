/*
 * Three value types pair an open Office document object (Word, Excel or PowerPoint) with an
 * integer Hnd, a file name, a loaded flag, an integer id and an InProject flag. Each constructor
 * copies its six arguments straight into public fields without checks, so null documents or names
 * are stored as given, and every field stays writable afterwards.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.Office.Interop;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using Diag = System.Diagnostics;
using System.CodeDom;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection.Emit;

namespace Office2007Class
{
	#region WordClass
/// <summary>
/// Assigning or passing a WordValue copies its fields, but Document is an interop reference, so
/// each copy still points at the same Word document, while setting IsLoaded on a copy leaves the
/// original unchanged.
/// </summary>
public struct WordValue
	{

	public Microsoft.Office.Interop.Word.Document Document;
	public int Hnd;
	public string FileName;
	public bool IsLoaded;
	public int BookMarkID;
    public bool InProject;
	public  WordValue(Microsoft.Office.Interop.Word.Document DC, int WHND,string File,bool IsLoad,int BMID,bool Project)
	{
		Document = DC;
		Hnd=WHND;
		FileName=File;
		IsLoaded=IsLoad;
		BookMarkID=BMID;
        InProject = Project;
		
	}


	 }

	#endregion WordClass
//---------------------------------------------------------------------
	#region ExcelClass
	public struct ExcelValue
	{
		/// <summary>
		/// Same copy behaviour as WordValue: copies share this Workbook.
		/// </summary>
		public Microsoft.Office.Interop.Excel.Workbook Document;
		public int Hnd;
		public string FileName;
		public bool IsLoaded;
		public int NameID;
        public bool InProject;
		public  ExcelValue(Microsoft.Office.Interop.Excel.Workbook WB, int WHND,string File,bool IsLoad,int NID,bool Project)
		{
			Document = WB;
			Hnd=WHND;
			FileName=File;
			IsLoaded=IsLoad;
			NameID=NID;
            InProject = Project;
		}
	}

	#endregion ExcelClass
	public struct PPTValue
    {

        public Microsoft.Office.Interop.PowerPoint.Presentation Document;
        public int Hnd;
        public string FileName;
        public bool IsLoaded;
        public int FrameID;
        public bool InProject;
        /// <summary>
        /// Argument order matches the Word and Excel constructors, with ID stored in FrameID.
        /// </summary>
        public PPTValue(Microsoft.Office.Interop.PowerPoint.Presentation PT, int WHND, string File, bool IsLoad, int ID,bool Project)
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
