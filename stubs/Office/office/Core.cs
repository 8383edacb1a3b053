// Stand-in for the Office shared library office.dll (namespace Microsoft.Office.Core): the MsoTriState and
// MsoTextOrientation values the wrappers pass, and, internal to the stand-in, the plain document that the Word and
// PowerPoint stand-ins share: its file format, its text with named marks, and its editing window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

[assembly: InternalsVisibleTo("Microsoft.Office.Interop.Word")]
[assembly: InternalsVisibleTo("Microsoft.Office.Interop.Excel")]
[assembly: InternalsVisibleTo("Microsoft.Office.Interop.PowerPoint")]

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0 }

    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1 }

    /// <summary>A named part of a document's text (bookmark, shape) with its tags.</summary>
    internal class PlainMark
    {
        public string Name;
        public int Start;
        public int Length;
        public Dictionary<string, string> Tags = new Dictionary<string, string>();
        public int End { get { return Start + Length; } }
    }

    /// <summary>
    /// The stand-in's own file format, a small XML file:
    /// &lt;document&gt;&lt;text&gt;…&lt;/text&gt;&lt;mark name="" start="" length=""&gt;&lt;tag name="" value=""/&gt;&lt;/mark&gt;…&lt;/document&gt;.
    /// Any other file opens as plain UTF-8 text.
    /// </summary>
    internal class PlainText
    {
        public string Text = "";
        public List<PlainMark> Marks = new List<PlainMark>();
        public bool Saved = true;
        private TextBox Box;
        private bool Syncing;
        private int SelStart, SelLength;

        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set
            {
                _ReadOnly = value;
                if (Box != null) Box.ReadOnly = value;
            }
        }
        private bool _ReadOnly;

        #region file
        public static XmlDocument ReadXml(string FileName)
        {
            try
            {
                XmlDocument Xml = new XmlDocument();
                Xml.PreserveWhitespace = true;
                using (XmlReader Reader = XmlReader.Create(FileName, new XmlReaderSettings { CheckCharacters = false }))
                    Xml.Load(Reader);
                return Xml.DocumentElement.Name == "document" ? Xml : null;
            }
            catch (XmlException)
            {
                return null;
            }
        }

        public static void WriteXml(XmlDocument Xml, TextWriter Writer)
        {
            XmlWriterSettings Settings = new XmlWriterSettings { Indent = true, NewLineHandling = NewLineHandling.Entitize, CheckCharacters = false };
            using (XmlWriter Out = XmlWriter.Create(Writer, Settings))
                Xml.Save(Out);
        }

        public static PlainText FromXml(XmlDocument Xml, string FileName)
        {
            PlainText Doc = new PlainText();
            if (Xml == null)
            {
                Doc.Text = File.ReadAllText(FileName);
                return Doc;
            }
            XmlNode TextNode = Xml.DocumentElement.SelectSingleNode("text");
            Doc.Text = TextNode == null ? "" : TextNode.InnerText;
            foreach (XmlElement Node in Xml.DocumentElement.SelectNodes("mark"))
            {
                PlainMark Mark = new PlainMark { Name = Node.GetAttribute("name"), Start = int.Parse(Node.GetAttribute("start")), Length = int.Parse(Node.GetAttribute("length")) };
                foreach (XmlElement Tag in Node.SelectNodes("tag"))
                    Mark.Tags[Tag.GetAttribute("name")] = Tag.GetAttribute("value");
                Doc.Marks.Add(Mark);
            }
            return Doc;
        }

        public static PlainText Load(string FileName)
        {
            return FromXml(ReadXml(FileName), FileName);
        }

        /// <summary>A document of this format given as a string (what ToXml returns).</summary>
        public static PlainText Parse(string Xml)
        {
            XmlDocument Doc = new XmlDocument();
            Doc.PreserveWhitespace = true;
            using (XmlReader Reader = XmlReader.Create(new StringReader(Xml), new XmlReaderSettings { CheckCharacters = false }))
                Doc.Load(Reader);
            return FromXml(Doc, null);
        }

        /// <summary>The text from Start to End with the marks inside it, as a document of its own.</summary>
        public string ToXml(int Start, int End)
        {
            XmlDocument Xml = new XmlDocument();
            XmlElement Root = Xml.CreateElement("document");
            Xml.AppendChild(Root);
            Root.AppendChild(Xml.CreateElement("text")).InnerText = Text.Substring(Start, End - Start);
            foreach (PlainMark Mark in Marks)
            {
                if (Mark.Start < Start || Mark.End > End) continue;
                XmlElement Node = (XmlElement)Root.AppendChild(Xml.CreateElement("mark"));
                Node.SetAttribute("name", Mark.Name);
                Node.SetAttribute("start", (Mark.Start - Start).ToString());
                Node.SetAttribute("length", Mark.Length.ToString());
                foreach (KeyValuePair<string, string> Tag in Mark.Tags)
                {
                    XmlElement TagNode = (XmlElement)Node.AppendChild(Xml.CreateElement("tag"));
                    TagNode.SetAttribute("name", Tag.Key);
                    TagNode.SetAttribute("value", Tag.Value);
                }
            }
            StringWriter Writer = new Utf8Writer();
            WriteXml(Xml, Writer);
            return Writer.ToString();
        }

        /// <summary>Text that says it is UTF-8, as the file it is written to.</summary>
        private class Utf8Writer : StringWriter
        {
            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }
        }

        public void Save(string FileName)
        {
            File.WriteAllText(FileName, ToXml(0, Text.Length), new UTF8Encoding(false));
            Saved = true;
        }
        #endregion

        #region text and marks
        /// <summary>
        /// Replaces Length characters at Start. Marks that end before the change stay, marks after it move, marks
        /// around it grow or shrink, marks inside it are dropped and marks cut by it are clipped.
        /// </summary>
        public void Replace(int Start, int Length, string NewText)
        {
            int End = Start + Length, Delta = NewText.Length - Length;
            for (int i = Marks.Count - 1; i >= 0; i--)
            {
                PlainMark Mark = Marks[i];
                int MarkEnd = Mark.End;
                if (MarkEnd <= Start) continue;
                if (Mark.Start >= End) Mark.Start += Delta;
                else if (Mark.Start <= Start && MarkEnd >= End) Mark.Length += Delta;
                else if (Mark.Start >= Start && MarkEnd <= End) Marks.RemoveAt(i);
                else if (Mark.Start < Start) Mark.Length = Start - Mark.Start;
                else { Mark.Length = MarkEnd + Delta - (Start + NewText.Length); Mark.Start = Start + NewText.Length; }
            }
            int SelFrom = Moved(SelectionStart, Start, End, NewText.Length), SelTo = Moved(SelectionEnd, Start, End, NewText.Length);
            Text = Text.Substring(0, Start) + NewText + Text.Substring(End);
            Saved = false;
            // A change typed in the window is already shown there, with its caret.
            if (Syncing) return;
            if (Box != null)
            {
                Syncing = true;
                Box.Text = Text;
                Syncing = false;
            }
            Select(SelFrom, SelTo);
        }

        /// <summary>Where a position goes when Start..End is replaced by Count characters.</summary>
        private static int Moved(int Position, int Start, int End, int Count)
        {
            return Position <= Start ? Position : Position >= End ? Position + Count - (End - Start) : Start + Count;
        }

        /// <summary>Inserts a document (this format) or plain text at Position; returns the length inserted.</summary>
        public int Insert(int Position, PlainText Source)
        {
            Replace(Position, 0, Source.Text);
            foreach (PlainMark Mark in Source.Marks)
            {
                Marks.RemoveAll(m => m.Name == Mark.Name);
                Marks.Add(new PlainMark { Name = Mark.Name, Start = Mark.Start + Position, Length = Mark.Length, Tags = new Dictionary<string, string>(Mark.Tags) });
            }
            return Source.Text.Length;
        }

        public PlainMark FindMark(string Name)
        {
            return Marks.Find(m => string.Equals(m.Name, Name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Replaces every occurrence of Find between Start and End; returns how many were replaced.</summary>
        public int ReplaceAll(int Start, int End, string Find, string With, bool Once)
        {
            int Count = 0;
            int At = Find.Length == 0 ? -1 : Text.IndexOf(Find, Start, End - Start, StringComparison.Ordinal);
            while (At >= 0 && At + Find.Length <= End)
            {
                Replace(At, Find.Length, With);
                Count++;
                End += With.Length - Find.Length;
                if (Once || At + With.Length >= End) break;
                At = Text.IndexOf(Find, At + With.Length, End - At - With.Length, StringComparison.Ordinal);
            }
            return Count;
        }
        #endregion

        #region window and selection
        /// <summary>The document's window: a plain text box where the text can be edited. Made on first use.</summary>
        public TextBox Window
        {
            get
            {
                if (Box == null)
                {
                    Box = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = true, AcceptsTab = true, AcceptsReturn = true, HideSelection = false, Visible = false };
                    Box.Text = Text;
                    Box.ReadOnly = ReadOnly;
                    Box.Select(SelStart, SelLength);
                    Box.TextChanged += new EventHandler(Box_TextChanged);
                    AcceptDrops(Box);
                }
                return Box;
            }
        }

        /// <summary>A document window takes what is dragged onto it as a copy, as Office does; the program inserts it.</summary>
        public static void AcceptDrops(Control Window)
        {
            Window.AllowDrop = true;
            Window.DragEnter += delegate (object sender, DragEventArgs e) { e.Effect = DragDropEffects.Copy; };
            Window.DragOver += delegate (object sender, DragEventArgs e) { e.Effect = DragDropEffects.Copy; };
        }

        /// <summary>What the user typed becomes one replacement of the changed middle part, so marks follow it.</summary>
        private void Box_TextChanged(object sender, EventArgs e)
        {
            if (Syncing) return;
            string New = Box.Text;
            int Prefix = 0, Suffix = 0;
            while (Prefix < Text.Length && Prefix < New.Length && Text[Prefix] == New[Prefix]) Prefix++;
            while (Suffix < Text.Length - Prefix && Suffix < New.Length - Prefix && Text[Text.Length - 1 - Suffix] == New[New.Length - 1 - Suffix]) Suffix++;
            Syncing = true;
            Replace(Prefix, Text.Length - Prefix - Suffix, New.Substring(Prefix, New.Length - Prefix - Suffix));
            Syncing = false;
        }

        public int SelectionStart
        {
            get { return Box != null ? Box.SelectionStart : Math.Min(SelStart, Text.Length); }
        }

        public int SelectionEnd
        {
            get { return Box != null ? Box.SelectionStart + Box.SelectionLength : Math.Min(SelStart + SelLength, Text.Length); }
        }

        public void Select(int Start, int End)
        {
            SelStart = Start;
            SelLength = End - Start;
            if (Box != null) Box.Select(Start, End - Start);
        }

        public void CloseWindow()
        {
            if (Box != null) Box.Dispose();
            Box = null;
        }

        /// <summary>Prints the text on the default printer, one page after another.</summary>
        public void Print(string Title)
        {
            string[] Lines = Text.Replace("\r\n", "\n").Split('\n', '\r');
            int Next = 0;
            using (PrintDocument Printing = new PrintDocument())
            using (Font Font = new Font(FontFamily.GenericMonospace, 10))
            {
                Printing.DocumentName = Title;
                Printing.PrintPage += delegate(object sender, PrintPageEventArgs e)
                {
                    float Y = e.MarginBounds.Top;
                    while (Next < Lines.Length && Y + Font.Height <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(Lines[Next++], Font, Brushes.Black, e.MarginBounds.Left, Y);
                        Y += Font.Height;
                    }
                    e.HasMorePages = Next < Lines.Length;
                };
                Printing.Print();
            }
        }
        #endregion
    }
}
