/*
 * Uses COM interop to drive Word, Excel and PowerPoint. It opens, shows, saves, closes and renames
 * documents, and keeps marks (named bookmarks, workbook names or tagged shapes) that stand for
 * fields whose text can be updated, moved or removed. Each application starts on first use through
 * its property, and each opened document is recorded in one of three lists with its window handle,
 * its last mark number and whether it belongs to the project. Most public methods resolve a name
 * with FullPath, find it in the lists and act on it; WorkOn lets batch operations reach files that
 * are not open by opening them briefly. InsertData must come before MakeMarked, because it leaves
 * the inserted range, cell or shape in a field that MakeMarked consumes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataStruct;
using Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Office2007Class
{
    /// <summary>
    /// Office 2007: drives Word, Excel and PowerPoint for OfficeContainer. The open documents are kept in
    /// WordValue/ExcelValue/PPTValue; a field's marks are Word bookmarks, Excel names and PowerPoint shapes named
    /// PR_&lt;MarkedID&gt;_&lt;n&gt; (the shapes also carry the tag PRID = MarkedID).
    /// </summary>
    public class Office2007Class
    {
        #region Delegate and Events
        /// <summary>
        /// Handlers receive this object as sender, and the arguments carry the file name and the
        /// kind of operation, as filled in by OnFileOperation.
        /// </summary>
        public delegate void FileOperationDelegte(object sender, FileOperationEventArgs e);
        /// <summary>
        /// Raised when a document is opened, saved, saved under another name or closed.
        /// </summary>
        public event FileOperationDelegte FileOperation;
        #endregion

        #region Field
        //标记名前缀,PowerPoint标记的Tag名
        protected const string MarkPrefix = "PR_";
        /// <summary>
        /// PowerPoint marks are matched by this tag's value in RemoveMarks, GlobalUpdate,
        /// DeleteDynamic and HasDynamic. The PR_ shape name is only read by LastMark, to find the
        /// highest number when a presentation is reopened.
        /// </summary>
        protected const string MarkTag = "PRID";

        //Office 应用程序,第一次用到时启动
        private Word.Application WordApp = null;
        /// <summary>
        /// These stay null until their property first starts the application. CloseOffices and
        /// CloseWord set them back to null, so the next use starts a new instance.
        /// </summary>
        private Excel.Application ExcelApp = null;
        private PowerPoint.Application PPTApp = null;

        //打开的文档
        protected List<WordValue> WordList = new List<WordValue>();
        /// <summary>
        /// Entries are read into a local, changed, and stored back at the same index (see
        /// ShowDocument, SetInProject, ReName, MakeMarked). Every edit of a record follows this
        /// pattern.
        /// </summary>
        protected List<ExcelValue> ExcelList = new List<ExcelValue>();
        protected List<PPTValue> PPTList = new List<PPTValue>();

        //项目路径,项目中的文件名相对于它
        protected string ProjectPath = "";
        //显示的文档类型和窗口句柄
        protected DocType ActiveType = DocType.None;
        /// <summary>
        /// These hold the handles of the documents last shown per application. CloseDocument resets
        /// one to 0 when its document closes, and WordWnd, ExcelWnd and PPTWnd then report 0.
        /// </summary>
        private int _WordWnd = 0;
        private int _ExcelWnd = 0;
        private int _PPTWnd = 0;

        //最后插入的内容,由 MakeMarked 标记
        private Word.Range InsertedWord = null;
        /// <summary>
        /// Like InsertedWord, these are set by InsertData and cleared by MakeMarked after marking.
        /// MakeMarked returns false while the matching one is null, so each insertion can be marked
        /// at most once.
        /// </summary>
        private Excel.Range InsertedCell = null;
        private PowerPoint.Shape InsertedShape = null;

        /// <summary>
        /// The default is Web until the container sets ContainerType.
        /// </summary>
        private ContainerType _ContainerType = ContainerType.Web;
        #endregion

        /// <summary>
        /// Office itself starts only when a document needs it.
        /// </summary>
        public Office2007Class()
        {
        }

        #region properties
        public ContainerType ContainerType
        {
            get { return _ContainerType; }
            set { _ContainerType = value; }
        }

        /// <summary>
        /// Window handle of the Word document shown last (0: none).
        /// </summary>
        public int WordWnd
        {
            get { return _WordWnd; }
        }

        public int ExcelWnd
        {
            get { return _ExcelWnd; }
        }

        public int PPTWnd
        {
            get { return _PPTWnd; }
        }

        /// <summary>
        /// Word starts hidden on first access, and later accesses return the same instance until
        /// CloseOffices or CloseWord clears WordApp. Code that must not start Word, such as
        /// HasActive, reads WordApp directly instead.
        /// </summary>
        protected Word.Application WordApplication
        {
            get
            {
                if (WordApp == null)
                {
                    WordApp = new Word.Application();
                    WordApp.Visible = false;
                }
                return WordApp;
            }
        }

        /// <summary>
        /// Excel starts hidden and with alerts off, so Excel shows no prompts while documents are
        /// opened, saved or closed from code.
        /// </summary>
        protected Excel.Application ExcelApplication
        {
            get
            {
                if (ExcelApp == null)
                {
                    ExcelApp = new Excel.Application();
                    ExcelApp.Visible = false;
                    ExcelApp.DisplayAlerts = false;
                }
                return ExcelApp;
            }
        }

        /// <summary>
        /// PowerPoint takes a tri-state for visibility, not a bool. It is started hidden like the
        /// other two applications.
        /// </summary>
        protected PowerPoint.Application PPTApplication
        {
            get
            {
                if (PPTApp == null)
                {
                    PPTApp = new PowerPoint.Application();
                    PPTApp.Visible = MsoTriState.msoFalse;
                }
                return PPTApp;
            }
        }
        #endregion

        #region helpers
        /// <summary>
        /// Arguments are built only when a handler is attached. Callers raise the event after the
        /// Office call has returned, so a failed operation raises nothing.
        /// </summary>
        protected void OnFileOperation(string FileName, FileOperateMode Mode)
        {
            if (FileOperation != null)
            {
                FileOperationEventArgs e = new FileOperationEventArgs();
                e.FileName = FileName;
                e.OperateMode = Mode;
                FileOperation(this, e);
            }
        }

        /// <summary>
        /// Excel and PowerPoint open their own files; Word opens every other file (documents, items, reports).
        /// </summary>
        protected static DocType TypeOf(string FileName)
        {
            // For file types that GetDocType does not classify, such as an XML report, it returns
            // None. Those fall back to Word, so Word opens every file that is not Excel or
            // PowerPoint.
            DocType Type = PowerReuseUtilities.GetDocType(FileName);
            return Type == DocType.None ? DocType.Word : Type;
        }

        /// <summary>
        /// A project-relative name (\Documents\a.docx) is found in the project folder.
        /// </summary>
        protected string FullPath(string FileName)
        {
            // The name is kept as given when it exists on disk, is already open under that form,
            // or no project is set. Otherwise ProjectPath is put in front with no separator added,
            // so the relative name supplies its own leading backslash. Example: ProjectPath C:\P
            // and \Documents\a.docx give C:\P\Documents\a.docx.
            return File.Exists(FileName) || IsOpen(FileName) || ProjectPath == "" ? FileName : ProjectPath + FileName;
        }

        protected static bool SameFile(string A, string B)
        {
            // Backslashes become slashes before GetFullPath, so both separators and relative forms
            // resolve to the same full path, and case is ignored. A null on either side never
            // matches. Example: C:\P\a.docx and c:/p/a.DOCX count as the same file.
            return A != null && B != null && string.Equals(Path.GetFullPath(A.Replace('\\', '/')), Path.GetFullPath(B.Replace('\\', '/')), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each of these returns the list index, or -1 when the file is not listed. The comparison
        /// goes through SameFile, so any equivalent spelling of the path finds the record.
        /// </summary>
        protected int FindWord(string FileName) { return WordList.FindIndex(v => SameFile(v.FileName, FileName)); }
        protected int FindExcel(string FileName) { return ExcelList.FindIndex(v => SameFile(v.FileName, FileName)); }
        protected int FindPPT(string FileName) { return PPTList.FindIndex(v => SameFile(v.FileName, FileName)); }

        /// <summary>
        /// The check covers all three lists. FullPath relies on it so that an open document's name
        /// is never prefixed with the project path.
        /// </summary>
        protected bool IsOpen(string FileName)
        {
            return FindWord(FileName) >= 0 || FindExcel(FileName) >= 0 || FindPPT(FileName) >= 0;
        }

        /// <summary>
        /// Example: MarkedID Name with number 3 gives PR_Name_3.
        /// </summary>
        protected static string MarkName(string MarkedID, int Number)
        {
            return MarkPrefix + MarkedID + "_" + Number;
        }

        /// <summary>
        /// Is Name a mark of the field MarkedID (of any field when MarkedID is null)?
        /// </summary>
        protected static bool IsMark(string Name, string MarkedID)
        {
            // This is only a prefix test, and the underscore is part of the prefix. MarkedID Name
            // matches PR_Name_1 but not PR_Names_1, and a null MarkedID matches any name starting
            // with PR_.
            return Name.StartsWith(MarkPrefix + (MarkedID == null ? "" : MarkedID + "_"), StringComparison.Ordinal);
        }

        /// <summary>
        /// The highest mark number among the names, so new marks of a reopened document stay unique.
        /// </summary>
        protected static int LastMark(IEnumerable<string> Names)
        {
            // The number is taken from the digits after the last underscore, so PR_Name_7 gives 7.
            // Names whose tail is not a number are skipped, and with no marks the result is 0, so
            // MakeMarked's first mark gets 1.
            int Last = 0, Number;
            foreach (string Name in Names)
                if (IsMark(Name, null) && int.TryParse(Name.Substring(Name.LastIndexOf('_') + 1), out Number)) Last = Math.Max(Last, Number);
            return Last;
        }

        /// <summary>
        /// 打开文档: opens the file in its application unless it is open, and records it.
        /// </summary>
        protected void OpenDocument(string FileName, bool ReadOnly, bool InProject)
        {
            // A document already listed returns early without raising Open, and its record,
            // including InProject, is left as it was. A new record starts with window handle 0,
            // which ShowDocument fills in later, and with the highest existing mark number so
            // MakeMarked continues after it.
            switch (TypeOf(FileName))
            {
                case DocType.Word:
                    if (FindWord(FileName) >= 0) return;
                    // The second argument of Word's Open is the read-only flag.
                    Word.Document Doc = WordApplication.Documents.Open(FileName, ReadOnly);
                    WordList.Add(new WordValue(Doc, 0, FileName, true, LastMark(Doc.Bookmarks.Select(b => b.Name)), InProject));
                    break;
                case DocType.Excel:
                    if (FindExcel(FileName) >= 0) return;
                    Excel.Workbook Book = ExcelApplication.Workbooks.Open(FileName, ReadOnly);
                    ExcelList.Add(new ExcelValue(Book, 0, FileName, true, LastMark(Book.Names.Select(n => n.Name)), InProject));
                    break;
                case DocType.PowerPoint:
                    if (FindPPT(FileName) >= 0) return;
                    // The arguments after the name are read-only, untitled (no) and with window
                    // (yes). The window is needed because ShowDocument reads its handle.
                    PowerPoint.Presentation Show = PPTApplication.Presentations.Open(FileName, ReadOnly ? MsoTriState.msoTrue : MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
                    // Only the shapes on slide 1 are scanned, since InsertData creates marked text
                    // boxes only there and every mark lookup searches only there.
                    PPTList.Add(new PPTValue(Show, 0, FileName, true, LastMark(Show.Slides[1].Shapes.Select(s => s.Name)), InProject));
                    break;
            }
            OnFileOperation(FileName, FileOperateMode.Open);
        }

        /// <summary>
        /// 显示文档: makes an open document the active one and puts its window into the host, over the others.
        /// </summary>
        protected bool ShowDocument(int HostHandle, string FileName)
        {
            // The method returns false when the file is not open, so callers open it first. The
            // window handle is read from Office once and cached in the record, then the
            // per-application handle field and ActiveType are updated.
            int Hnd = 0, i;
            switch (TypeOf(FileName))
            {
                case DocType.Word:
                    if ((i = FindWord(FileName)) < 0) return false;
                    WordValue Doc = WordList[i];
                    Doc.Document.Activate();
                    if (Doc.Hnd == 0) Doc.Hnd = Doc.Document.ActiveWindow.Hwnd;
                    WordList[i] = Doc;
                    Hnd = _WordWnd = Doc.Hnd;
                    ActiveType = DocType.Word;
                    break;
                case DocType.Excel:
                    if ((i = FindExcel(FileName)) < 0) return false;
                    ExcelValue Book = ExcelList[i];
                    Book.Document.Activate();
                    if (Book.Hnd == 0) Book.Hnd = Book.Document.Windows[1].Hwnd;
                    ExcelList[i] = Book;
                    Hnd = _ExcelWnd = Book.Hnd;
                    ActiveType = DocType.Excel;
                    break;
                case DocType.PowerPoint:
                    if ((i = FindPPT(FileName)) < 0) return false;
                    PPTValue Show = PPTList[i];
                    Show.Document.Windows[1].Activate();
                    if (Show.Hnd == 0) Show.Hnd = Show.Document.Windows[1].HWND;
                    PPTList[i] = Show;
                    Hnd = _PPTWnd = Show.Hnd;
                    ActiveType = DocType.PowerPoint;
                    break;
            }
            // Every other recorded window is hidden, so only one document is visible in the host
            // at a time. A handle of 0 belongs to a document that has never been shown and is
            // skipped.
            foreach (int Other in WordList.Select(v => v.Hnd).Concat(ExcelList.Select(v => v.Hnd)).Concat(PPTList.Select(v => v.Hnd)))
                if (Other != 0 && Other != Hnd) Control.FromHandle(new IntPtr(Other)).Visible = false;
            //把 Office 窗口放进宿主窗口(SetParent)
            Control Window = Control.FromHandle(new IntPtr(Hnd));
            Control Host = Control.FromHandle(new IntPtr(HostHandle));
            // When the host handle does not map to a control, the Office window keeps its current
            // parent. Reparenting is also skipped when the window is already in the host.
            if (Host != null && Window.Parent != Host) Window.Parent = Host;
            Window.Visible = true;
            Window.BringToFront();
            return true;
        }

        /// <summary>
        /// 关闭文档: closes an open document, saving it first when asked and allowed.
        /// </summary>
        protected void CloseDocument(string FileName, bool Save)
        {
            // The record is removed before Close, so the document is no longer listed even if
            // Close throws. Word and Excel save on Close only when asked and the document is not
            // read-only. A file that is not open changes nothing and raises no event.
            int i;
            if ((i = FindWord(FileName)) >= 0)
            {
                WordValue Doc = WordList[i];
                WordList.RemoveAt(i);
                if (Doc.Hnd == _WordWnd) _WordWnd = 0;
                Doc.Document.Close(Save && !Doc.Document.ReadOnly);
            }
            else if ((i = FindExcel(FileName)) >= 0)
            {
                ExcelValue Book = ExcelList[i];
                ExcelList.RemoveAt(i);
                if (Book.Hnd == _ExcelWnd) _ExcelWnd = 0;
                Book.Document.Close(Save && !Book.Document.ReadOnly);
            }
            else if ((i = FindPPT(FileName)) >= 0)
            {
                PPTValue Show = PPTList[i];
                PPTList.RemoveAt(i);
                if (Show.Hnd == _PPTWnd) _PPTWnd = 0;
                // PowerPoint's Close has no save argument, so the presentation is saved
                // explicitly, and only when it has unsaved changes.
                if (Save && Show.Document.ReadOnly == MsoTriState.msoFalse && Show.Document.Saved == MsoTriState.msoFalse) Show.Document.Save();
                Show.Document.Close();
            }
            else return;
            // Execution reaches here only when one of the three branches closed a document.
            OnFileOperation(FileName, FileOperateMode.Close);
        }

        /// <summary>
        /// 处理文件: runs the work for the file's type on its document. A file that is not open is opened for it,
        /// saved afterwards when Save is set, and closed again; the shown document stays the active one.
        /// </summary>
        protected bool WorkOn(string FileName, bool Save, Func<Word.Document, bool> OnWord, Func<Excel.Workbook, bool> OnExcel, Func<PowerPoint.Presentation, bool> OnPPT)
        {
            // For a document already open, the work runs on it directly, Save is ignored and
            // nothing is saved. A file that is not open is opened read-only unless Save is set,
            // and closed afterwards. The document active beforehand is activated again.
            int i;
            switch (TypeOf(FileName))
            {
                case DocType.Word:
                    if ((i = FindWord(FileName)) >= 0) return OnWord(WordList[i].Document);
                    // This is taken before Open because opening makes the new document the active
                    // one.
                    Word.Document Active = WordApplication.ActiveDocument;
                    Word.Document Doc = WordApplication.Documents.Open(FileName, !Save);
                    try
                    {
                        // The && stops early: when the work returns false nothing is saved, and
                        // when Saved is true there is nothing to write. SaveAndSucceed lets the
                        // void Save call sit inside this expression.
                        return OnWord(Doc) && (!Save || Doc.Saved || SaveAndSucceed(Doc.Save));
                    }
                    finally
                    {
                        // Close(false) discards anything not saved above, so when the work fails
                        // or returns false the file on disk stays as it was.
                        Doc.Close(false);
                        if (Active != null) Active.Activate();
                    }
                case DocType.Excel:
                    if ((i = FindExcel(FileName)) >= 0) return OnExcel(ExcelList[i].Document);
                    Excel.Workbook ActiveBook = ExcelApplication.ActiveWorkbook;
                    Excel.Workbook Book = ExcelApplication.Workbooks.Open(FileName, !Save);
                    try
                    {
                        return OnExcel(Book) && (!Save || Book.Saved || SaveAndSucceed(Book.Save));
                    }
                    finally
                    {
                        Book.Close(false);
                        if (ActiveBook != null) ActiveBook.Activate();
                    }
                // Any type other than Word or Excel is handled as PowerPoint.
                default:
                    if ((i = FindPPT(FileName)) >= 0) return OnPPT(PPTList[i].Document);
                    PowerPoint.Presentation ActiveShow = PPTApplication.ActivePresentation;
                    // The presentation is read-only unless saving, and the final msoFalse opens it
                    // without a window, so it never appears in the host.
                    PowerPoint.Presentation Show = PPTApplication.Presentations.Open(FileName, Save ? MsoTriState.msoFalse : MsoTriState.msoTrue, MsoTriState.msoFalse, MsoTriState.msoFalse);
                    try
                    {
                        return OnPPT(Show) && (!Save || Show.Saved == MsoTriState.msoTrue || SaveAndSucceed(Show.Save));
                    }
                    finally
                    {
                        // Presentation.Close takes no save flag, so changes not saved above are
                        // dropped.
                        Show.Close();
                        if (ActiveShow != null) ActiveShow.Windows[1].Activate();
                    }
            }
        }

        /// <summary>
        /// The action runs, then true is returned. An exception from the action propagates to the
        /// caller instead of producing false.
        /// </summary>
        private static bool SaveAndSucceed(Action Save)
        {
            Save();
            return true;
        }

        /// <summary>
        /// The text of an item file, read through Word.
        /// </summary>
        protected string ReadItemText(string FileName)
        {
            // The file is read through WorkOn without saving, so a file that was not open is
            // closed again afterwards. The Excel and PowerPoint delegates are null, so the file
            // must be one TypeOf maps to Word. Text stays null if the work never ran.
            string Text = null;
            WorkOn(FileName, false, Doc => { Text = Doc.Content.Text; return true; }, null, null);
            return Text;
        }

        /// <summary>
        /// 删除标记: removes the marks of the field MarkedID (of every field when null), keeping the text unless
        /// DeleteContent is set. Returns how many marks there were.
        /// </summary>
        protected static int RemoveMarks(Word.Document Doc, string MarkedID, bool DeleteContent)
        {
            // Only bookmarks with the mark prefix count, and other bookmarks stay. With
            // DeleteContent the bookmarked text is deleted before its bookmark; otherwise only the
            // bookmark goes and the text remains.
            int Count = 0;
            foreach (Word.Bookmark Mark in Doc.Bookmarks)
            {
                if (!IsMark(Mark.Name, MarkedID)) continue;
                if (DeleteContent) Mark.Range.Delete();
                Mark.Delete();
                Count++;
            }
            return Count;
        }

        protected static int RemoveMarks(Excel.Workbook Book, string MarkedID, bool DeleteContent)
        {
            // ClearContents empties the named cells and keeps their formatting. The name is
            // deleted in both cases.
            int Count = 0;
            foreach (Excel.Name Mark in Book.Names)
            {
                if (!IsMark(Mark.Name, MarkedID)) continue;
                if (DeleteContent) Mark.RefersToRange.ClearContents();
                Mark.Delete();
                Count++;
            }
            return Count;
        }

        protected static int RemoveMarks(PowerPoint.Presentation Show, string MarkedID, bool DeleteContent)
        {
            // Shapes are matched by their PRID tag, and an empty value means the shape is no mark.
            // Without DeleteContent only the tag is removed, so the shape keeps its PR_ name and
            // LastMark still counts its number when the file is reopened.
            int Count = 0;
            foreach (PowerPoint.Shape Mark in Show.Slides[1].Shapes)
            {
                string Field = Mark.Tags[MarkTag];
                if (Field == "" || (MarkedID != null && Field != MarkedID)) continue;
                if (DeleteContent) Mark.Delete();
                else Mark.Tags.Delete(MarkTag);
                Count++;
            }
            return Count;
        }

        /// <summary>
        /// 选择内容的类型
        /// </summary>
        protected DocumentContentType SelectionContent(DocType DocType)
        {
            // In Word, an insertion point is Empty and any other selection is TextOnly. In Excel,
            // several cells make a Range and one cell is Empty or TextOnly by its displayed text.
            // In PowerPoint, selected shapes give Shape and selected text of at least one
            // character gives TextOnly. Other DocType values give Unknow.
            switch (DocType)
            {
                case DocType.Word:
                    return WordApplication.Selection.Type == Word.WdSelectionType.wdSelectionIP ? DocumentContentType.Empty : DocumentContentType.TextOnly;
                case DocType.Excel:
                    Excel.Range Cells = (Excel.Range)ExcelApplication.Selection;
                    // Example: A1:B2 has Count 4 and gives Range, while a single blank cell gives
                    // Empty.
                    return Cells.Count > 1 ? DocumentContentType.Range : Cells.Text == "" ? DocumentContentType.Empty : DocumentContentType.TextOnly;
                case DocType.PowerPoint:
                    PowerPoint.Selection Selected = PPTApplication.ActiveWindow.Selection;
                    if (Selected.Type == PowerPoint.PpSelectionType.ppSelectionShapes) return DocumentContentType.Shape;
                    return Selected.Type == PowerPoint.PpSelectionType.ppSelectionText && Selected.TextRange.Length > 0 ? DocumentContentType.TextOnly : DocumentContentType.Empty;
            }
            return DocumentContentType.Unknow;
        }

        /// <summary>
        /// 选择的文本 (Excel cells: tabs between columns, line breaks between rows) and where it starts and ends.
        /// </summary>
        protected string SelectionText(DocType DocType, out int StartPlace, out int EndPlace)
        {
            // For Word, StartPlace and EndPlace are character positions in the document. For
            // Excel, they are the row and column of the selection's first cell, not an end.
            switch (DocType)
            {
                case DocType.Word:
                    Word.Selection Selected = WordApplication.Selection;
                    StartPlace = Selected.Start;
                    EndPlace = Selected.End;
                    return Selected.Text;
                case DocType.Excel:
                    Excel.Range Cells = (Excel.Range)ExcelApplication.Selection;
                    StartPlace = Cells.Row;
                    EndPlace = Cells.Column;
                    string Text = "";
                    int Row = Cells.Row;
                    foreach (Excel.Range Cell in Cells)
                    {
                        // Example: A1:B2 holding 1, 2 / 3, 4 gives 1\t2\r\n3\t4. The first cell
                        // adds nothing, a new row adds a line break, and a further column in the
                        // same row adds a tab.
                        if (Cell.Row != Row || Cell.Column != Cells.Column) Text += Cell.Row != Row ? "\r\n" : "\t";
                        Row = Cell.Row;
                        Text += Cell.Text;
                    }
                    return Text;
                default:
                    // The end is Start plus Length, so a 5-character selection starting at 3 gives
                    // EndPlace 8.
                    PowerPoint.TextRange Range = PPTApplication.ActiveWindow.Selection.TextRange;
                    StartPlace = Range.Start;
                    EndPlace = Range.Start + Range.Length;
                    return Range.Text;
            }
        }

        /// <summary>
        /// 是否有打开的该类型文档
        /// </summary>
        protected bool HasActive(DocType DocType)
        {
            // The fields are read instead of the properties, so this check never starts an
            // application. It is false when the application is not running or has no active
            // document.
            switch (DocType)
            {
                case DocType.Word: return WordApp != null && WordApp.ActiveDocument != null;
                case DocType.Excel: return ExcelApp != null && ExcelApp.ActiveWorkbook != null;
                case DocType.PowerPoint: return PPTApp != null && PPTApp.ActivePresentation != null;
            }
            return false;
        }
        #endregion

        #region Window
        /// <summary>
        /// A handle of 0, or one that Control.FromHandle does not map to a control, gives false and
        /// changes nothing.
        /// </summary>
        public bool SetOfficeSize(int hWnd, int x, int y, int width, int height)
        {
            Control Window = hWnd == 0 ? null : Control.FromHandle(new IntPtr(hWnd));
            if (Window == null) return false;
            Window.SetBounds(x, y, width, height);
            return true;
        }

        /// <summary>
        /// 显示出报表文档或模板: shows an XML report or template in the Word window of the parent. The plain
        /// window has no menus, so ShowMenu changes nothing.
        /// </summary>
        public bool DisplayAcessData(int ParentHwnd, System.Drawing.Rectangle Bounds, string XMLName, bool ShowMenu, bool ReadOnly)
        {
            // The document is opened outside the project (InProject false) and shown. Any
            // exception gives false, and a document opened before the failure stays open and
            // listed.
            try
            {
                OpenDocument(XMLName, ReadOnly, false);
                return ShowDocument(ParentHwnd, XMLName);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 展现的对象: shows the document, opening it first when needed.
        /// </summary>
        public bool DisplayOffice(string FileName, DocType DocType, int HostHandle, bool InProject)
        {
            // The type comes from the file's extension through TypeOf. A document already open is
            // not reopened, so its InProject flag stays as first recorded.
            try
            {
                OpenDocument(FileName, false, InProject);
                return ShowDocument(HostHandle, FileName);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 载入Office文档
        /// </summary>
        public bool LoadOfficeDocument(int HostHandle, string FileName, bool ReadOnly, bool InProject)
        {
            // DisplayAcessData opens the file outside the project. SetInProject then applies the
            // requested flag, which also covers a document that was already open. The name is used
            // as given, without FullPath.
            return DisplayAcessData(HostHandle, System.Drawing.Rectangle.Empty, FileName, false, ReadOnly) && SetInProject(FileName, InProject);
        }

        /// <summary>
        /// The flag is updated in whichever list holds the file. A file in no list is ignored, and
        /// true is returned in every case.
        /// </summary>
        private bool SetInProject(string FileName, bool InProject)
        {
            int i;
            if ((i = FindWord(FileName)) >= 0) { WordValue v = WordList[i]; v.InProject = InProject; WordList[i] = v; }
            if ((i = FindExcel(FileName)) >= 0) { ExcelValue v = ExcelList[i]; v.InProject = InProject; ExcelList[i] = v; }
            if ((i = FindPPT(FileName)) >= 0) { PPTValue v = PPTList[i]; v.InProject = InProject; PPTList[i] = v; }
            return true;
        }

        /// <summary>
        /// Open a Project: opens every document of the project (full paths, or relative to ProjectPath) and
        /// shows the first.
        /// </summary>
        public bool OpenProject(int HostHandle, string ProjectPath, string[] ProjectFile, bool IsReadOnly)
        {
            // With an empty list DisplayFile is null, so nothing is shown and the call succeeds.
            return OpenProject(HostHandle, ProjectPath, ProjectFile, ProjectFile.Length > 0 ? ProjectFile[0] : null, IsReadOnly);
        }

        public bool OpenProject(int HostHandle, string ProjectPath, string[] ProjectFile, string DisplayFile, bool IsReadOnly)
        {
            // ProjectPath is stored first so FullPath can resolve each relative name. Null is
            // stored as empty, which makes FullPath keep names unchanged.
            this.ProjectPath = ProjectPath ?? "";
            try
            {
                // The first file that fails to open ends the loop with false. Documents opened
                // before it stay open and listed.
                foreach (string FileName in ProjectFile)
                {
                    OpenDocument(FullPath(FileName), IsReadOnly, true);
                }
                // A null DisplayFile skips showing and counts as success.
                return DisplayFile == null || ShowDocument(HostHandle, FullPath(DisplayFile));
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region Close
        /// <summary>
        /// Close File: true when the document is closed (or was not open).
        /// </summary>
        public bool CloseFile(string FileName, bool IsSaved)
        {
            // The name goes through FullPath, so project-relative names work. A file that is not
            // open is left alone by CloseDocument, and the result is still true.
            try
            {
                CloseDocument(FullPath(FileName), IsSaved);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 关闭 Office: closes every document (saving when asked) and quits the applications.
        /// </summary>
        public bool CloseOffices(bool NeedSave)
        {
            // Names are copied into an array first because CloseDocument removes list entries
            // during the loop. A document that fails to close makes the result false but does not
            // stop the others, and the applications are quit afterwards either way.
            bool Result = true;
            foreach (string FileName in WordList.Select(v => v.FileName).Concat(ExcelList.Select(v => v.FileName)).Concat(PPTList.Select(v => v.FileName)).ToArray())
            {
                try
                {
                    CloseDocument(FileName, NeedSave);
                }
                catch (Exception)
                {
                    Result = false;
                }
            }
            // Word's Quit(false) discards changes in any document still open, such as one whose
            // Close failed above.
            if (WordApp != null) WordApp.Quit(false);
            if (ExcelApp != null) ExcelApp.Quit();
            if (PPTApp != null) PPTApp.Quit();
            WordApp = null;
            ExcelApp = null;
            PPTApp = null;
            ActiveType = DocType.None;
            return Result;
        }

        /// <summary>
        /// 关闭 Word: closes the Word documents without saving and quits Word.
        /// </summary>
        public bool CloseWord()
        {
            // A Close that throws here ends the method before Word is quit, and WordApp is then
            // not cleared.
            foreach (string FileName in WordList.Select(v => v.FileName).ToArray()) CloseDocument(FileName, false);
            if (WordApp != null) WordApp.Quit(false);
            WordApp = null;
            if (ActiveType == DocType.Word) ActiveType = DocType.None;
            return true;
        }

        /// <summary>
        /// Closes the project's documents (those opened by OpenProject or with InProject); the others stay.
        /// </summary>
        public bool CloseProject()
        {
            try
            {
                // Only records with InProject set are closed, without saving. The array copy is
                // needed because closing removes entries. The first failure ends with false and
                // leaves ProjectPath unchanged.
                foreach (string FileName in WordList.Where(v => v.InProject).Select(v => v.FileName).Concat(ExcelList.Where(v => v.InProject).Select(v => v.FileName)).Concat(PPTList.Where(v => v.InProject).Select(v => v.FileName)).ToArray())
                {
                    CloseDocument(FileName, false);
                }
                ProjectPath = "";
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Excel's print preview is never started through this class, and its window here offers none, so no
        /// preview is showing.
        /// </summary>
        public bool IsPreview()
        {
            return false;
        }

        public void ClosePreview()
        {
        }

        /// <summary>
        /// Sends Enter to Excel when it is shown, which ends the editing of a cell.
        /// </summary>
        public void SendKey()
        {
            // ActiveType is checked first, so Enter goes to Excel only while an Excel document is
            // the one shown. HasActive ensures ExcelApp is running before SendKeys is called.
            if (ActiveType == DocType.Excel && HasActive(DocType.Excel)) ExcelApp.SendKeys("{ENTER}");
        }
        #endregion

        #region Save
        /// <summary>
        /// 保存文档: saves the project's documents that can be saved.
        /// </summary>
        public bool SaveProject()
        {
            // Read-only and non-project documents are skipped, and a Save event follows each saved
            // document. The first exception ends the method with false; documents saved before it
            // stay saved and later ones are not saved.
            try
            {
                foreach (WordValue Doc in WordList.Where(v => v.InProject && !v.Document.ReadOnly))
                {
                    Doc.Document.Save();
                    OnFileOperation(Doc.FileName, FileOperateMode.Save);
                }
                foreach (ExcelValue Book in ExcelList.Where(v => v.InProject && !v.Document.ReadOnly))
                {
                    Book.Document.Save();
                    OnFileOperation(Book.FileName, FileOperateMode.Save);
                }
                foreach (PPTValue Show in PPTList.Where(v => v.InProject && v.Document.ReadOnly == MsoTriState.msoFalse))
                {
                    Show.Document.Save();
                    OnFileOperation(Show.FileName, FileOperateMode.Save);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 保存指定类型文件: saves the active document of the type.
        /// </summary>
        public bool SaveFile(DocType DocType)
        {
            // The fields are used directly, so when the application is not running or has no
            // active document the exception is caught and false is returned. A DocType of None
            // also gives false. The event carries Office's FullName, which can differ in form from
            // the name the document was opened under.
            try
            {
                switch (DocType)
                {
                    case DocType.Word:
                        WordApp.ActiveDocument.Save();
                        OnFileOperation(WordApp.ActiveDocument.FullName, FileOperateMode.Save);
                        return true;
                    case DocType.Excel:
                        ExcelApp.ActiveWorkbook.Save();
                        OnFileOperation(ExcelApp.ActiveWorkbook.FullName, FileOperateMode.Save);
                        return true;
                    case DocType.PowerPoint:
                        PPTApp.ActivePresentation.Save();
                        OnFileOperation(PPTApp.ActivePresentation.FullName, FileOperateMode.Save);
                        return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// 已修改文档: does the open document have unsaved changes?
        /// </summary>
        public bool IsFileChanged(string FileName)
        {
            // A file that is not open is reported unchanged. Word and Excel give Saved as a bool;
            // PowerPoint gives a tri-state, and only msoFalse counts as changed.
            int i;
            FileName = FullPath(FileName);
            if ((i = FindWord(FileName)) >= 0) return !WordList[i].Document.Saved;
            if ((i = FindExcel(FileName)) >= 0) return !ExcelList[i].Document.Saved;
            if ((i = FindPPT(FileName)) >= 0) return PPTList[i].Document.Saved == MsoTriState.msoFalse;
            return false;
        }

        /// <summary>
        /// 文件是否已修改: does the shown document have unsaved changes?
        /// </summary>
        public bool IsFileChanged()
        {
            // The result is false while nothing is shown. The default branch is PowerPoint, since
            // HasActive already returned false for None.
            if (!HasActive(ActiveType)) return false;
            switch (ActiveType)
            {
                case DocType.Word: return !WordApp.ActiveDocument.Saved;
                case DocType.Excel: return !ExcelApp.ActiveWorkbook.Saved;
                default: return PPTApp.ActivePresentation.Saved == MsoTriState.msoFalse;
            }
        }

        /// <summary>
        /// 判断项目是否已改变
        /// </summary>
        public bool IsProjectChanged(string[] FileNames)
        {
            // Any stops at the first changed file, and an empty array gives false. Each name goes
            // through FullPath in IsFileChanged.
            return FileNames.Any(f => IsFileChanged(f));
        }

        /// <summary>
        /// 项目重命名: an open document is saved under the new name (the old file stays, as after Office's save-as); a closed one is moved.
        /// </summary>
        public bool ReName(string OldName, string NewName)
        {
            // For an open document, SaveAs switches Office to the new file and the record follows
            // it, so later lookups must use the new name. A closed file is moved instead, and that
            // raises no event. Neither name passes through FullPath here.
            int i;
            try
            {
                if ((i = FindWord(OldName)) >= 0)
                {
                    WordValue Doc = WordList[i];
                    Doc.Document.SaveAs(NewName);
                    Doc.FileName = NewName;
                    WordList[i] = Doc;
                }
                else if ((i = FindExcel(OldName)) >= 0)
                {
                    ExcelValue Book = ExcelList[i];
                    Book.Document.SaveAs(NewName);
                    Book.FileName = NewName;
                    ExcelList[i] = Book;
                }
                else if ((i = FindPPT(OldName)) >= 0)
                {
                    PPTValue Show = PPTList[i];
                    Show.Document.SaveAs(NewName);
                    Show.FileName = NewName;
                    PPTList[i] = Show;
                }
                else
                {
                    File.Move(OldName, NewName);
                    return true;
                }
                OnFileOperation(NewName, FileOperateMode.SaveAs);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Export Project: writes each document to its export file as static content (a copy without marks).
        /// </summary>
        public bool ExportProject(string[] ProjectFile, string[] ExportFile)
        {
            // Each project file is copied over its export file, overwriting it, and the copy is
            // opened through WorkOn with saving; its marks are removed, its text kept, and the
            // project file is untouched. The arrays are paired by index. A failed file sets the
            // result false and the loop goes on.
            bool Result = true;
            for (int i = 0; i < ProjectFile.Length; i++)
            {
                try
                {
                    File.Copy(FullPath(ProjectFile[i]), ExportFile[i], true);
                    // RemoveMarks returns a count starting at 0, so each delegate reports success
                    // and the file's result depends on the open and save succeeding.
                    Result &= WorkOn(ExportFile[i], true, d => RemoveMarks(d, null, false) >= 0, b => RemoveMarks(b, null, false) >= 0, p => RemoveMarks(p, null, false) >= 0);
                }
                catch (Exception)
                {
                    Result = false;
                }
            }
            return Result;
        }

        /// <summary>
        /// 转换版本: saves each old file again under its new name (and format); true when all were converted.
        /// </summary>
        public bool TransferVersionData(string[] OldFile, string[] NewFile)
        {
            // WorkOn runs with Save false, so a closed old file is opened read-only, written under
            // the new name by SaveAs, and closed without a further save. The arrays are paired by
            // index, and one failure does not stop the rest.
            bool Result = true;
            for (int i = 0; i < OldFile.Length; i++)
            {
                string NewName = NewFile[i];
                try
                {
                    Result &= WorkOn(OldFile[i], false, d => SaveAndSucceed(() => d.SaveAs(NewName)), b => SaveAndSucceed(() => b.SaveAs(NewName)), p => SaveAndSucceed(() => p.SaveAs(NewName)));
                }
                catch (Exception)
                {
                    Result = false;
                }
            }
            return Result;
        }
        #endregion

        #region Content
        /// <summary>
        /// 插入数据: inserts the content of the item file Content at the cursor of the active document. Word takes
        /// the file as it is; Excel puts its text into the active cell, PowerPoint into a new text box.
        /// </summary>
        public bool InsertData(DocType DocType, string Content, int IsDynamic)
        {
            // In Word, the selection's range receives the file, then serves as the inserted
            // content: the cursor goes to its end and it is remembered for MakeMarked. Excel and
            // PowerPoint read the file's text through ReadItemText, which opens it in Word.
            try
            {
                switch (DocType)
                {
                    case DocType.Word:
                        Word.Range Range = WordApplication.Selection.Range;
                        Range.InsertFile(Content);
                        WordApplication.Selection.SetRange(Range.End, Range.End);
                        InsertedWord = Range;
                        return true;
                    case DocType.Excel:
                        Excel.Range Cell = ExcelApplication.ActiveCell;
                        Cell.Value2 = ReadItemText(Content);
                        InsertedCell = Cell;
                        return true;
                    case DocType.PowerPoint:
                        string Text = ReadItemText(Content);
                        // The text box goes on slide 1, where every mark lookup searches, at left
                        // 50 and top 50, 400 wide and 50 high.
                        PowerPoint.Shape Shape = PPTApplication.ActivePresentation.Slides[1].Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 50, 50, 400, 50);
                        Shape.TextFrame.TextRange.Text = Text;
                        InsertedShape = Shape;
                        return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// 插入数据: with IsClear the active document is emptied first.
        /// </summary>
        public bool InsertData(DocType DocType, string Content, bool IsClear)
        {
            try
            {
                // Clearing acts on the active document of the type, which is also where the
                // insertion below goes. A false from clearing is never returned, because any
                // exception ends the method with false.
                if (IsClear)
                {
                    switch (DocType)
                    {
                        case DocType.Word:
                            WordApplication.ActiveDocument.Content.Delete();
                            break;
                        case DocType.Excel:
                            ExcelApplication.ActiveWorkbook.UsedRange.ClearContents();
                            break;
                        case DocType.PowerPoint:
                            foreach (PowerPoint.Shape Shape in PPTApplication.ActivePresentation.Slides[1].Shapes) Shape.Delete();
                            break;
                    }
                }
                return InsertData(DocType, Content, 0);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 做记号: marks what InsertData just inserted as a place of the field MarkedID. ReturnID is the mark's
        /// number in its document.
        /// </summary>
        public bool MakeMarked(string MarkedID, SurpportDataType MarkType, string FileName, DocType DocumentType, out int ReturnID, out int StartPlace, out int EndPlace, out string Content)
        {
            // All out values are set first so they are defined on every return path.
            ReturnID = 0;
            StartPlace = 0;
            EndPlace = 0;
            Content = "";
            int i;
            try
            {
                switch (DocumentType)
                {
                    case DocType.Word:
                        if (InsertedWord == null) return false;
                        // The name goes through FullPath. A null name, or one not found, falls
                        // back to the record of the application's active document.
                        if ((i = FindWord(FullPath(FileName ?? ""))) < 0) i = WordList.FindIndex(v => v.Document == WordApp.ActiveDocument);
                        WordValue Doc = WordList[i];
                        // The counter is increased before use, so a document whose highest mark
                        // was 4 gets mark 5 and ReturnID 5. The changed record is written back so
                        // the counter persists.
                        Doc.BookMarkID++;
                        Doc.Document.Bookmarks.Add(MarkName(MarkedID, Doc.BookMarkID), InsertedWord);
                        WordList[i] = Doc;
                        ReturnID = Doc.BookMarkID;
                        // StartPlace and EndPlace are character positions of the inserted range,
                        // and Content is its text.
                        StartPlace = InsertedWord.Start;
                        EndPlace = InsertedWord.End;
                        Content = InsertedWord.Text;
                        InsertedWord = null;
                        return true;
                    case DocType.Excel:
                        if (InsertedCell == null) return false;
                        if ((i = FindExcel(FullPath(FileName ?? ""))) < 0) i = ExcelList.FindIndex(v => v.Document == ExcelApp.ActiveWorkbook);
                        ExcelValue Book = ExcelList[i];
                        Book.NameID++;
                        Book.Document.Names.Add(MarkName(MarkedID, Book.NameID), InsertedCell);
                        ExcelList[i] = Book;
                        ReturnID = Book.NameID;
                        // For Excel, StartPlace and EndPlace are the row and column of the cell,
                        // as in SelectionText.
                        StartPlace = InsertedCell.Row;
                        EndPlace = InsertedCell.Column;
                        Content = InsertedCell.Text;
                        InsertedCell = null;
                        return true;
                    case DocType.PowerPoint:
                        if (InsertedShape == null) return false;
                        if ((i = FindPPT(FullPath(FileName ?? ""))) < 0) i = PPTList.FindIndex(v => v.Document == PPTApp.ActivePresentation);
                        PPTValue Show = PPTList[i];
                        Show.FrameID++;
                        // The shape gets the numbered name, which LastMark counts on reopening,
                        // and the PRID tag, which every lookup by field uses.
                        InsertedShape.Name = MarkName(MarkedID, Show.FrameID);
                        InsertedShape.Tags.Add(MarkTag, MarkedID);
                        PPTList[i] = Show;
                        ReturnID = Show.FrameID;
                        StartPlace = InsertedShape.TextFrame.TextRange.Start;
                        EndPlace = StartPlace + InsertedShape.TextFrame.TextRange.Length;
                        Content = InsertedShape.TextFrame.TextRange.Text;
                        InsertedShape = null;
                        return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// 全局更新: sets the text of every mark of the field MarkedID in the listed documents (full or
        /// project-relative names) to ChangedValue. Documents that are not open are opened, saved and closed.
        /// StartPlace and EndPlace give how many documents and marks were changed.
        /// </summary>
        public bool GlobalUpdate(string MarkedID, string OldValue, string ChangedValue, ref string[] FileName, ref DocType[] DocumentType, out int StartPlace, out int EndPlace)
        {
            // Every mark of the field is overwritten, whatever text it holds. The type of each
            // file comes from its extension, and the ref arrays are returned as passed.
            bool Result = true;
            int Documents = 0, Marks = 0;
            foreach (string Name in FileName)
            {
                string Full = FullPath(Name);
                // Names that are neither open nor on disk are skipped and do not change the
                // result.
                if (!IsOpen(Full) && !File.Exists(Full)) continue;
                int Count = 0;
                try
                {
                    // Through WorkOn, an open document is changed in place and left unsaved, while
                    // a closed one is opened, saved and closed.
                    Result &= WorkOn(Full, true,
                        Doc =>
                        {
                            foreach (Word.Bookmark Mark in Doc.Bookmarks)
                            {
                                if (!IsMark(Mark.Name, MarkedID)) continue;
                                Word.Range Range = Mark.Range;
                                Range.Text = ChangedValue;
                                //Word 删除被整体替换的书签,重新加上
                                Doc.Bookmarks.Add(Mark.Name, Range);
                                // Count is shared by the three delegates and read after WorkOn, so
                                // it holds the marks changed in this file even if saving then
                                // failed.
                                Count++;
                            }
                            return true;
                        },
                        Book =>
                        {
                            foreach (Excel.Name Mark in Book.Names)
                            {
                                if (!IsMark(Mark.Name, MarkedID)) continue;
                                // Value2 writes the text as the cell's value, and the name stays
                                // on the cell.
                                Mark.RefersToRange.Value2 = ChangedValue;
                                Count++;
                            }
                            return true;
                        },
                        Show =>
                        {
                            foreach (PowerPoint.Shape Mark in Show.Slides[1].Shapes)
                            {
                                // Shapes are changed only when their PRID tag equals MarkedID
                                // exactly, so no prefix matching applies here.
                                if (Mark.Tags[MarkTag] != MarkedID) continue;
                                Mark.TextFrame.TextRange.Text = ChangedValue;
                                Count++;
                            }
                            return true;
                        });
                }
                catch (Exception)
                {
                    Result = false;
                }
                // Example: three files with 2, 0 and 1 changed marks give StartPlace 2 and
                // EndPlace 3.
                if (Count > 0)
                {
                    Documents++;
                    Marks += Count;
                }
            }
            StartPlace = Documents;
            EndPlace = Marks;
            return Result;
        }

        /// <summary>
        /// 删除动态内容: removes the field MarkedID from every open document; with DeleteContent its text goes too,
        /// otherwise the text stays as static content.
        /// </summary>
        public bool DeleteDynamic(string MarkedID, string Content, bool DeleteContent)
        {
            try
            {
                // Only documents in the lists are touched, and none is saved. A null MarkedID
                // removes the marks of every field. The first exception ends the method with
                // false, and the remaining documents are left as they were.
                foreach (WordValue Doc in WordList) RemoveMarks(Doc.Document, MarkedID, DeleteContent);
                foreach (ExcelValue Book in ExcelList) RemoveMarks(Book.Document, MarkedID, DeleteContent);
                foreach (PPTValue Show in PPTList) RemoveMarks(Show.Document, MarkedID, DeleteContent);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 删除动态内容: removes the field at the selection of the shown document, with its text; false when no
        /// field is selected.
        /// </summary>
        public bool DeleteDynamic()
        {
            // Count holds the marks removed. An exception partway keeps the count so far, so marks
            // already removed still give true.
            int Count = 0;
            try
            {
                switch (ActiveType)
                {
                    case DocType.Word:
                        Word.Selection Selected = WordApp.Selection;
                        foreach (Word.Bookmark Mark in WordApp.ActiveDocument.Bookmarks)
                        {
                            Word.Range Range = Mark.Range;
                            // A mark counts when its range touches the selection, ends included.
                            // Example: with the selection at 10–12, a mark at 5–10 is removed and
                            // one at 13–20 is not.
                            if (!IsMark(Mark.Name, null) || Range.End < Selected.Start || Range.Start > Selected.End) continue;
                            Range.Delete();
                            Mark.Delete();
                            Count++;
                        }
                        break;
                    case DocType.Excel:
                        Excel.Range Cells = (Excel.Range)ExcelApp.Selection;
                        foreach (Excel.Name Mark in ExcelApp.ActiveWorkbook.Names)
                        {
                            Excel.Range Cell = Mark.RefersToRange;
                            bool InSelection = false;
                            // A mark counts when its row and column equal those of any selected
                            // cell. For a name over several cells, RefersToRange gives the row and
                            // column of its first cell.
                            foreach (Excel.Range SelectedCell in Cells) InSelection |= SelectedCell.Row == Cell.Row && SelectedCell.Column == Cell.Column;
                            if (!IsMark(Mark.Name, null) || !InSelection) continue;
                            Cell.ClearContents();
                            Mark.Delete();
                            Count++;
                        }
                        break;
                    case DocType.PowerPoint:
                        PowerPoint.TextRange Text = PPTApp.ActiveWindow.Selection.TextRange;
                        foreach (PowerPoint.Shape Mark in PPTApp.ActivePresentation.Slides[1].Shapes)
                        {
                            PowerPoint.TextRange Range = Mark.TextFrame.TextRange;
                            // Shapes with an empty PRID tag are no marks. A marked shape is
                            // deleted when its text touches the selected text, using the same
                            // inclusive test as Word.
                            if (Mark.Tags[MarkTag] == "" || Range.Start + Range.Length < Text.Start || Range.Start > Text.Start + Text.Length) continue;
                            Mark.Delete();
                            Count++;
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
            return Count > 0;
        }

        /// <summary>
        /// 删除动态内容: turns the fields of the active document of the type into static content.
        /// </summary>
        public bool DeleteDynamic(DocType DocType)
        {
            try
            {
                // The method acts on the active document of the type, which need not be the one
                // shown. It returns false when that application has no active document, and
                // nothing is saved.
                if (!HasActive(DocType)) return false;
                switch (DocType)
                {
                    case DocType.Word: RemoveMarks(WordApp.ActiveDocument, null, false); break;
                    case DocType.Excel: RemoveMarks(ExcelApp.ActiveWorkbook, null, false); break;
                    case DocType.PowerPoint: RemoveMarks(PPTApp.ActivePresentation, null, false); break;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 是否有动态内容
        /// </summary>
        public bool HasDynamic(DocType DocType)
        {
            // Word and Excel look for the mark prefix in names. PowerPoint looks for a non-empty
            // PRID tag on slide 1, so a shape whose tag was removed no longer counts though it
            // keeps its PR_ name. Office exceptions are not caught here.
            if (!HasActive(DocType)) return false;
            switch (DocType)
            {
                case DocType.Word: return WordApp.ActiveDocument.Bookmarks.Any(b => IsMark(b.Name, null));
                case DocType.Excel: return ExcelApp.ActiveWorkbook.Names.Any(n => IsMark(n.Name, null));
                default: return PPTApp.ActivePresentation.Slides[1].Shapes.Any(s => s.Tags[MarkTag] != "");
            }
        }

        /// <summary>
        /// 是否有编辑选区: is something selected in the active document of the type?
        /// </summary>
        public bool HasSelection(DocType DocType)
        {
            try
            {
                // HasActive is checked first, so SelectionContent never starts an application.
                // Shape, Range and TextOnly all count as a selection.
                return HasActive(DocType) && SelectionContent(DocType) != DocumentContentType.Empty;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 获得选择内容: the selection of the active document of the type, as text (IsText) or as a document of
        /// its own (XML text); Excel and PowerPoint selections become such a document through TransferXML.
        /// </summary>
        public bool GetSelectedContent(DocType DocType, bool IsText, out string Content, out int StartPlace, out int EndPlace, out DocumentContentType ContentType)
        {
            // Defaults are set first, so a false return leaves Content empty and ContentType
            // NoneType. StartPlace and EndPlace come from SelectionText.
            Content = "";
            StartPlace = 0;
            EndPlace = 0;
            ContentType = DocumentContentType.NoneType;
            try
            {
                if (!HasActive(DocType)) return false;
                ContentType = SelectionContent(DocType);
                Content = SelectionText(DocType, out StartPlace, out EndPlace);
                if (IsText) return true;
                if (DocType == DocType.Word)
                {
                    // For Word, the selection's own WordOpenXML replaces the plain text read
                    // above, so formatting is kept.
                    Content = WordApp.Selection.Range.WordOpenXML;
                    return true;
                }
                // For Excel and PowerPoint, only the plain text survives: for Excel with the tabs
                // and line breaks built by SelectionText. TransferXML then wraps it in a new Word
                // document's XML.
                return TransferXML(Content, out Content);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 获得选择内容: the selection of the shown document. The source is always the document's selection, and
        /// items and fields are text.
        /// </summary>
        public bool GetSelectedContent(SourceXmlType SourceType, DataType DataType, bool IsText, out string Content, out DocumentContentType ContentType)
        {
            int StartPlace, EndPlace;
            // The shown document's type decides which application is read.
            return GetSelectedContent(ActiveType, IsText, out Content, out StartPlace, out EndPlace, out ContentType);
        }

        /// <summary>
        /// 转换成XML: plain text as an item document (the XML text Word gives for it).
        /// </summary>
        public bool TransferXML(string PlainText, out string XMLText)
        {
            // A temporary Word document is created, filled with the text and read as WordOpenXML.
            // The finally block closes it without saving and reactivates the document active
            // before, whether or not reading succeeded. Null text is treated as empty.
            XMLText = "";
            Word.Document Active = null;
            Word.Document Doc = null;
            try
            {
                Active = WordApplication.ActiveDocument;
                Doc = WordApplication.Documents.Add();
                Doc.Content.Text = PlainText ?? "";
                XMLText = Doc.Content.WordOpenXML;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (Doc != null) Doc.Close(false);
                if (Active != null) Active.Activate();
            }
        }

        /// <summary>
        /// 查找与替换: replaces StringFind in the listed documents (all of it, or the first one with Step). The
        /// range coordinates are not used. True when something was replaced.
        /// </summary>
        public bool FindAndReplace(ref string[] FileNames, ref DocType[] DocumentType, int RangeStartX, int RangeStartY, int RangeEndX, int RangeEndY, string StringFind, string StringReplace, ReplaceOption ReplaceOption)
        {
            // Each file goes through WorkOn with saving, so closed files are saved after replacing
            // while open ones are changed in place. An exception for a file is swallowed, and that
            // file counts as not found.
            bool Found = false;
            foreach (string Name in FileNames)
            {
                try
                {
                    Found |= WorkOn(FullPath(Name), true,
                        Doc => Doc.Content.Find.Execute(FindText: StringFind, ReplaceWith: StringReplace, Replace: ReplaceOption == ReplaceOption.All ? Word.WdReplace.wdReplaceAll : Word.WdReplace.wdReplaceOne),
                        Book => Book.UsedRange.Replace(StringFind, StringReplace),
                        Show =>
                        {
                            bool InShow = false;
                            // Every shape on slide 1 is tried, and a non-null result from
                            // TextRange.Replace counts as found.
                            foreach (PowerPoint.Shape Shape in Show.Slides[1].Shapes) InShow |= Shape.TextFrame.TextRange.Replace(StringFind, StringReplace) != null;
                            return InShow;
                        });
                }
                catch (Exception)
                {
                }
                // Found accumulates across files, so in Step mode the loop ends after the first
                // file that matched; with All every file is visited.
                if (Found && ReplaceOption == ReplaceOption.Step) break;
            }
            return Found;
        }

        /// <summary>
        /// 移动数据项: the first places of two fields in the shown Word document change places, with their text.
        /// </summary>
        public bool MoveDataItem(string FirstItemName, string SecondItemName)
        {
            try
            {
                // This works only while Word is the shown type. The first bookmark found for each
                // field is taken, and the two are then ordered by position.
                if (ActiveType != DocType.Word) return false;
                Word.Document Doc = WordApp.ActiveDocument;
                Word.Bookmark First = Doc.Bookmarks.FirstOrDefault(b => IsMark(b.Name, FirstItemName));
                Word.Bookmark Second = Doc.Bookmarks.FirstOrDefault(b => IsMark(b.Name, SecondItemName));
                if (First == null || Second == null) return false;
                if (First.Range.Start > Second.Range.Start)
                {
                    Word.Bookmark Swap = First;
                    First = Second;
                    Second = Swap;
                }
                // Names and texts are read before any change, because replacing a range's text
                // removes the bookmark over it, and each name is added again over its new text.
                // Example: with A = x at 5 and B = yyy at 20, B's place first gets x under A's
                // name, then A's place gets yyy under B's name.
                string FirstName = First.Name, SecondName = Second.Name, FirstText = First.Range.Text, SecondText = Second.Range.Text;
                //先改后面的,前面的位置不变
                Word.Range Later = Second.Range;
                Later.Text = FirstText;
                Doc.Bookmarks.Add(FirstName, Later);
                Word.Range Earlier = First.Range;
                Earlier.Text = SecondText;
                Doc.Bookmarks.Add(SecondName, Earlier);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 英文拼写检查: true when Word finds no spelling error.
        /// </summary>
        public bool SpellCheck(string Content)
        {
            try
            {
                // CheckSpelling checks the string on its own, not a document, and starts Word if
                // needed. An exception also gives false, the same as a spelling error.
                return WordApplication.CheckSpelling(Content);
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
