// Stand-in for the PowerPoint interop assembly (Microsoft.Office.Interop.PowerPoint): the PowerPoint automation members
// the wrapper classes call, with simpler signatures. A presentation is one slide of text in the stand-in's plain
// format (see office/Core.cs); its shapes are named parts of that text, with tags, and it shows in a plain text window.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSelectionType { ppSelectionNone = 0, ppSelectionShapes = 2, ppSelectionText = 3 }

    public class Application
    {
        public Presentations Presentations;
        public MsoTriState Visible;

        public Application()
        {
            Presentations = new Presentations();
        }

        public Presentation ActivePresentation
        {
            // With no presentation open this gives null; PowerPoint instead raises an error saying
            // there is no active presentation.
            get { return Presentations.Active; }
        }

        public DocumentWindow ActiveWindow
        {
            // With no presentation open this gives null, where PowerPoint raises an error that
            // there is no active document window.
            get { return Presentations.Active == null ? null : Presentations.Active.Windows[1]; }
        }

        public void Quit()
        {
            while (Presentations.Count > 0) Presentations.Active.Close();
        }
    }

    public class Presentations
    {
        private List<Presentation> List = new List<Presentation>();
        internal Presentation Active;

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>Opens a file (an open one is returned as it is) and makes it the active presentation.</summary>
        public Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            Presentation Show = List.Find(p => string.Equals(Path.GetFullPath(p.FullName.Replace('\\', '/')), Path.GetFullPath(FileName.Replace('\\', '/')), StringComparison.OrdinalIgnoreCase));
            if (Show == null)
            {
                if (!File.Exists(FileName)) throw new FileNotFoundException("PowerPoint could not open the file.", FileName);
                PlainText Doc = PlainText.Load(FileName);
                Doc.ReadOnly = ReadOnly == MsoTriState.msoTrue;
                Show = new Presentation(this, Doc, FileName);
                List.Add(Show);
            }
            return Active = Show;
        }

        internal void Remove(Presentation Show)
        {
            List.Remove(Show);
            if (Active == Show) Active = List.Count > 0 ? List[List.Count - 1] : null;
        }
    }

    public class Presentation
    {
        private Presentations Owner;
        internal PlainText Doc;
        public string FullName;
        public Slides Slides;
        public DocumentWindows Windows;

        internal Presentation(Presentations Owner, PlainText Doc, string FullName)
        {
            this.Owner = Owner;
            this.Doc = Doc;
            this.FullName = FullName;
            Slides = new Slides(Doc);
            Windows = new DocumentWindows(this);
        }

        public string Name
        {
            get { return FullName.Substring(FullName.LastIndexOfAny(new char[] { '\\', '/' }) + 1); }
        }

        public MsoTriState ReadOnly
        {
            get { return Doc.ReadOnly ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
        }

        public MsoTriState Saved
        {
            get { return Doc.Saved ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
        }

        public void Save()
        {
            if (Doc.ReadOnly) throw new IOException("This presentation is read-only: " + FullName);
            Doc.Save(FullName);
        }

        public void SaveAs(string FileName)
        {
            Doc.Save(FileName);
            FullName = FileName;
            Doc.ReadOnly = false;
        }

        /// <summary>Closes without saving, as PowerPoint does.</summary>
        public void Close()
        {
            Doc.CloseWindow();
            Owner.Remove(this);
        }

        /// <summary>Prints the slide's text on the default printer.</summary>
        public void PrintOut()
        {
            Doc.Print(Name);
        }

        internal void Activate()
        {
            Owner.Active = this;
        }
    }

    public class DocumentWindows
    {
        private Presentation Show;

        internal DocumentWindows(Presentation Show)
        {
            this.Show = Show;
        }

        /// <summary>A presentation has one window, Windows[1].</summary>
        public DocumentWindow this[int Index]
        {
            // Index is ignored, so any number gives the presentation's one window; PowerPoint's
            // Windows collection raises an error for an index out of range.
            get { return new DocumentWindow(Show); }
        }
    }

    public class DocumentWindow
    {
        private Presentation Show;

        internal DocumentWindow(Presentation Show)
        {
            this.Show = Show;
        }

        public int HWND
        {
            get { return Show.Doc.Window.Handle.ToInt32(); }
        }

        public Selection Selection
        {
            get { return new Selection(Show.Doc); }
        }

        public void Activate()
        {
            Show.Activate();
        }
    }

    public class Selection
    {
        private PlainText Doc;

        internal Selection(PlainText Doc)
        {
            this.Doc = Doc;
        }

        /// <summary>Text when the selection is in the slide's text; Shapes when it is exactly one or more whole shapes.</summary>
        public PpSelectionType Type
        {
            get
            {
                if (Doc.Text.Length == 0) return PpSelectionType.ppSelectionNone;
                int Start = Doc.SelectionStart, End = Doc.SelectionEnd;
                return End > Start && Doc.Marks.Exists(m => m.Start == Start) && Doc.Marks.Exists(m => m.End == End) ? PpSelectionType.ppSelectionShapes : PpSelectionType.ppSelectionText;
            }
        }

        public TextRange TextRange
        {
            get { return new TextRange(Doc, null, Doc.SelectionStart, Doc.SelectionEnd); }
        }
    }

    public class Slides
    {
        private PlainText Doc;

        internal Slides(PlainText Doc)
        {
            this.Doc = Doc;
        }

        /// <summary>The presentation has one slide, Slides[1].</summary>
        public Slide this[int Index]
        {
            // Index is ignored, so every number gives the one slide; PowerPoint raises an error
            // for a slide number past the last slide.
            get { return new Slide(Doc); }
        }
    }

    public class Slide
    {
        public Shapes Shapes;

        internal Slide(PlainText Doc)
        {
            Shapes = new Shapes(Doc);
        }
    }

    public class Shapes : IEnumerable<Shape>
    {
        private PlainText Doc;

        internal Shapes(PlainText Doc)
        {
            this.Doc = Doc;
        }

        /// <summary>A new, empty text box. The plain format has no layout, so it sits at the cursor.</summary>
        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            int Number = Doc.Marks.Count + 1;
            while (Doc.FindMark("TextBox " + Number) != null) Number++;
            PlainMark Mark = new PlainMark { Name = "TextBox " + Number, Start = Doc.SelectionEnd };
            Doc.Marks.Add(Mark);
            Doc.Saved = false;
            return new Shape(Doc, Mark);
        }

        public IEnumerator<Shape> GetEnumerator()
        {
            foreach (PlainMark Mark in Doc.Marks.ToArray()) yield return new Shape(Doc, Mark);
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Shape
    {
        private PlainText Doc;
        private PlainMark Mark;
        public Tags Tags;
        public TextFrame TextFrame;

        internal Shape(PlainText Doc, PlainMark Mark)
        {
            this.Doc = Doc;
            this.Mark = Mark;
            Tags = new Tags(Doc, Mark);
            TextFrame = new TextFrame(new TextRange(Doc, Mark, 0, 0));
        }

        public string Name
        {
            get { return Mark.Name; }
            set
            {
                Mark.Name = value;
                Doc.Saved = false;
            }
        }

        /// <summary>Removes the shape with its text.</summary>
        public void Delete()
        {
            Doc.Replace(Mark.Start, Mark.Length, "");
            Doc.Marks.Remove(Mark);
        }
    }

    public class TextFrame
    {
        public TextRange TextRange;

        internal TextFrame(TextRange TextRange)
        {
            this.TextRange = TextRange;
        }
    }

    /// <summary>Text of a shape (it follows the shape) or of the selection. Start counts from 1, as in PowerPoint.</summary>
    public class TextRange
    {
        private PlainText Doc;
        private PlainMark Mark;
        private int From, To;

        internal TextRange(PlainText Doc, PlainMark Mark, int From, int To)
        {
            this.Doc = Doc;
            this.Mark = Mark;
            this.From = From;
            this.To = To;
        }

        public int Start
        {
            get { return (Mark != null ? Mark.Start : From) + 1; }
        }

        public int Length
        {
            get { return Mark != null ? Mark.Length : To - From; }
        }

        public string Text
        {
            get { return Doc.Text.Substring(Start - 1, Length); }
            set
            {
                int At = Start - 1;
                Doc.Replace(At, Length, value);
                if (Mark != null)
                {
                    Mark.Start = At;
                    Mark.Length = value.Length;
                }
                else To = From + value.Length;
            }
        }

        /// <summary>Replaces every FindWhat by ReplaceWhat; returns null when nothing was found.</summary>
        public TextRange Replace(string FindWhat, string ReplaceWhat)
        {
            // PowerPoint's Replace changes only the first match and returns a range over the
            // replaced text. This stub replaces every match in the range and returns the whole
            // range.
            int Count = Doc.ReplaceAll(Start - 1, Start - 1 + Length, FindWhat, ReplaceWhat, false);
            if (Mark == null) To += Count * (ReplaceWhat.Length - FindWhat.Length);
            return Count > 0 ? this : null;
        }
    }

    public class Tags
    {
        private PlainText Doc;
        private PlainMark Mark;

        internal Tags(PlainText Doc, PlainMark Mark)
        {
            this.Doc = Doc;
            this.Mark = Mark;
        }

        /// <summary>Tag names are kept in capitals, as PowerPoint does.</summary>
        public void Add(string Name, string Value)
        {
            Mark.Tags[Name.ToUpperInvariant()] = Value;
            Doc.Saved = false;
        }

        /// <summary>The tag's value, or "" when the shape has no such tag.</summary>
        public string this[string Name]
        {
            get
            {
                string Value;
                return Mark.Tags.TryGetValue(Name.ToUpperInvariant(), out Value) ? Value : "";
            }
        }

        public void Delete(string Name)
        {
            Mark.Tags.Remove(Name.ToUpperInvariant());
            Doc.Saved = false;
        }
    }
}
