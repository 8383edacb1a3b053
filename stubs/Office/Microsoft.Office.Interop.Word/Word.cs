// Stand-in for the Word interop assembly (Microsoft.Office.Interop.Word): the Word automation members the wrapper
// classes call, with simpler signatures. Documents are files in the stand-in's plain format (see office/Core.cs),
// bookmarks are its named marks, and each document shows in a plain text window.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSelectionType { wdSelectionIP = 1, wdSelectionNormal = 2 }

    public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }

    public class Application
    {
        public Documents Documents;
        public bool Visible;
        private static HashSet<string> Words;

        public Application()
        {
            Documents = new Documents(this);
        }

        public Document ActiveDocument
        {
            // With no document open this gives null; Word raises an error that no document is
            // open.
            get { return Documents.Active; }
        }

        public Selection Selection
        {
            get { return Documents.Active == null ? null : new Selection(Documents.Active); }
        }

        /// <summary>
        /// SaveChanges defaults to false, so unsaved changes are dropped; Word's Quit prompts the
        /// user to save when that argument is left out.
        /// </summary>
        public void Quit(bool SaveChanges = false)
        {
            while (Documents.Count > 0) Documents.Active.Close(SaveChanges);
        }

        /// <summary>True when every word of Text is in the system word list (/usr/share/dict/words).</summary>
        public bool CheckSpelling(string Text)
        {
            if (Words == null)
            {
                if (!File.Exists("/usr/share/dict/words")) throw new NotSupportedException("No word list: install one, e.g. apt-get install wamerican.");
                Words = new HashSet<string>(File.ReadAllLines("/usr/share/dict/words"), StringComparer.OrdinalIgnoreCase);
            }
            foreach (Match Word in Regex.Matches(Text, "[A-Za-z]+('[A-Za-z]+)?"))
                if (!Words.Contains(Word.Value)) return false;
            return true;
        }
    }

    public class Documents
    {
        private Application App;
        private List<Document> List = new List<Document>();
        internal Document Active;
        private int Untitled;

        internal Documents(Application App)
        {
            this.App = App;
        }

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>Opens a file (an open one is returned as it is) and makes it the active document.</summary>
        public Document Open(string FileName, bool ReadOnly = false)
        {
            Document Doc = List.Find(d => SameFile(d.FullName, FileName));
            if (Doc == null)
            {
                if (!File.Exists(FileName)) throw new FileNotFoundException("Word could not find the file.", FileName);
                PlainText Text = PlainText.Load(FileName);
                Text.ReadOnly = ReadOnly;
                Doc = new Document(App, Text, FileName);
                List.Add(Doc);
            }
            return Active = Doc;
        }

        /// <summary>A new untitled document, a copy of Template when one is given.</summary>
        public Document Add(string Template = null)
        {
            Document Doc = new Document(App, Template == null ? new PlainText() : PlainText.Load(Template), "Document" + (++Untitled));
            List.Add(Doc);
            return Active = Doc;
        }

        internal void Remove(Document Doc)
        {
            List.Remove(Doc);
            if (Active == Doc) Active = List.Count > 0 ? List[List.Count - 1] : null;
        }

        internal static bool SameFile(string A, string B)
        {
            return string.Equals(Path.GetFullPath(A.Replace('\\', '/')), Path.GetFullPath(B.Replace('\\', '/')), StringComparison.OrdinalIgnoreCase);
        }
    }

    public class Document
    {
        private Application App;
        internal PlainText Doc;
        public string FullName;
        public Bookmarks Bookmarks;
        public Window ActiveWindow;

        internal Document(Application App, PlainText Doc, string FullName)
        {
            this.App = App;
            this.Doc = Doc;
            this.FullName = FullName;
            Bookmarks = new Bookmarks(Doc);
            ActiveWindow = new Window(Doc);
        }

        public bool ReadOnly
        {
            get { return Doc.ReadOnly; }
        }

        public bool Saved
        {
            get { return Doc.Saved; }
        }

        public Range Content
        {
            get { return new Range(Doc, 0, Doc.Text.Length); }
        }

        public void Activate()
        {
            App.Documents.Active = this;
        }

        public void Save()
        {
            if (Doc.ReadOnly) throw new IOException("This document is read-only: " + FullName);
            Doc.Save(FullName);
        }

        public void SaveAs(string FileName)
        {
            Doc.Save(FileName);
            FullName = FileName;
            Doc.ReadOnly = false;
        }

        /// <summary>
        /// When SaveChanges is left out, changes are dropped here, where Word would prompt the user
        /// to save.
        /// </summary>
        public void Close(bool SaveChanges = false)
        {
            if (SaveChanges && !Doc.Saved) Save();
            Doc.CloseWindow();
            App.Documents.Remove(this);
        }
    }

    public class Window
    {
        private PlainText Doc;

        internal Window(PlainText Doc)
        {
            this.Doc = Doc;
        }

        public int Hwnd
        {
            get { return Doc.Window.Handle.ToInt32(); }
        }
    }

    public class Range
    {
        internal PlainText Doc;
        public int Start;
        public int End;

        internal Range(PlainText Doc, int Start, int End)
        {
            this.Doc = Doc;
            this.Start = Start;
            this.End = End;
        }

        public string Text
        {
            get { return Doc.Text.Substring(Start, End - Start); }
            set
            {
                Doc.Replace(Start, End - Start, value);
                End = Start + value.Length;
            }
        }

        /// <summary>The range as a document of the plain format (Word gives Office Open XML here).</summary>
        public string WordOpenXML
        {
            get { return Doc.ToXml(Start, End); }
        }

        public Find Find
        {
            get { return new Find(this); }
        }

        /// <summary>Replaces the range by the content of a file; the range then covers what was inserted.</summary>
        public void InsertFile(string FileName)
        {
            PlainText Source = PlainText.Load(FileName);
            Doc.Replace(Start, End - Start, "");
            End = Start + Doc.Insert(Start, Source);
        }

        public void Delete()
        {
            Text = "";
        }
    }

    public class Selection
    {
        private Document Document;

        internal Selection(Document Document)
        {
            this.Document = Document;
        }

        public int Start
        {
            get { return Document.Doc.SelectionStart; }
        }

        public int End
        {
            get { return Document.Doc.SelectionEnd; }
        }

        public WdSelectionType Type
        {
            get { return Start == End ? WdSelectionType.wdSelectionIP : WdSelectionType.wdSelectionNormal; }
        }

        public string Text
        {
            get { return Range.Text; }
        }

        public Range Range
        {
            get { return new Range(Document.Doc, Start, End); }
        }

        /// <summary>Selects from Start to End.</summary>
        public void SetRange(int Start, int End)
        {
            Document.Doc.Select(Start, End);
        }

        public void Copy()
        {
            // Only plain text goes to the clipboard, where Word copies formatted content.
            Clipboard.SetText(Text);
        }

        public void Paste()
        {
            string Pasted = Clipboard.GetText();
            Range Target = Range;
            Target.Text = Pasted;
            Document.Doc.Select(Target.End, Target.End);
        }
    }

    public class Bookmarks : IEnumerable<Bookmark>
    {
        private PlainText Doc;

        internal Bookmarks(PlainText Doc)
        {
            this.Doc = Doc;
        }

        /// <summary>Marks the range with the name; a bookmark of that name moves there.</summary>
        public Bookmark Add(string Name, Range Range)
        {
            Doc.Marks.RemoveAll(m => string.Equals(m.Name, Name, StringComparison.OrdinalIgnoreCase));
            PlainMark Mark = new PlainMark { Name = Name, Start = Range.Start, Length = Range.End - Range.Start };
            Doc.Marks.Add(Mark);
            Doc.Saved = false;
            return new Bookmark(Doc, Mark);
        }

        public IEnumerator<Bookmark> GetEnumerator()
        {
            foreach (PlainMark Mark in Doc.Marks.ToArray()) yield return new Bookmark(Doc, Mark);
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Bookmark
    {
        private PlainText Doc;
        private PlainMark Mark;

        internal Bookmark(PlainText Doc, PlainMark Mark)
        {
            this.Doc = Doc;
            this.Mark = Mark;
        }

        public string Name
        {
            get { return Mark.Name; }
        }

        public Range Range
        {
            get { return new Range(Doc, Mark.Start, Mark.End); }
        }

        /// <summary>Removes the bookmark; its text stays.</summary>
        public void Delete()
        {
            Doc.Marks.Remove(Mark);
            Doc.Saved = false;
        }
    }

    public class Find
    {
        private Range Range;

        internal Find(Range Range)
        {
            this.Range = Range;
        }

        /// <summary>Finds FindText in the range and replaces it as Replace says; true when it was found.</summary>
        public bool Execute(string FindText, string ReplaceWith = null, WdReplace Replace = WdReplace.wdReplaceNone)
        {
            if (Replace == WdReplace.wdReplaceNone)
                return Range.Text.IndexOf(FindText, StringComparison.Ordinal) >= 0;
            return Range.Doc.ReplaceAll(Range.Start, Range.End, FindText, ReplaceWith ?? "", Replace == WdReplace.wdReplaceOne) > 0;
        }
    }
}
