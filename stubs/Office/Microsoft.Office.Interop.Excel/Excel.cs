// Stand-in for the Excel interop assembly (Microsoft.Office.Interop.Excel): the Excel automation members the wrapper
// classes call, with simpler signatures. A workbook is one sheet of text cells kept in a small XML file
// (<document><cell ref="A1">…</cell><name name="" ref="A1"/></document>), its names refer to cells, and it shows in
// a plain grid window where the cells can be edited.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>One sheet of cells (row and column from 1), its names, and its grid window.</summary>
    internal class PlainSheet
    {
        public Dictionary<long, string> Cells = new Dictionary<long, string>();
        public Dictionary<string, string> Names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public bool Saved = true;
        public bool ReadOnly;
        public int SelRow1 = 1, SelCol1 = 1, SelRow2 = 1, SelCol2 = 1;
        private DataGridView Grid;
        private bool Syncing;

        public static long Key(int Row, int Column) { return (long)Row << 32 | (uint)Column; }

        public static string Address(int Row, int Column)
        {
            string Letters = "";
            for (int c = Column; c > 0; c = (c - 1) / 26) Letters = (char)('A' + (c - 1) % 26) + Letters;
            return Letters + Row;
        }

        public static void Parse(string Address, out int Row, out int Column)
        {
            Address = Address.Replace("$", "").ToUpperInvariant();
            int i = 0;
            Column = 0;
            for (; i < Address.Length && char.IsLetter(Address[i]); i++) Column = Column * 26 + Address[i] - 'A' + 1;
            Row = int.Parse(Address.Substring(i));
        }

        public string Get(int Row, int Column)
        {
            string Value;
            return Cells.TryGetValue(Key(Row, Column), out Value) ? Value : null;
        }

        public void Set(int Row, int Column, string Value)
        {
            if (string.IsNullOrEmpty(Value)) Cells.Remove(Key(Row, Column));
            else Cells[Key(Row, Column)] = Value;
            Saved = false;
            if (Grid != null && !Syncing)
            {
                Syncing = true;
                Fit(Row, Column);
                Grid.Rows[Row - 1].Cells[Column - 1].Value = Value;
                Syncing = false;
            }
        }

        #region file
        public static PlainSheet Load(string FileName)
        {
            PlainSheet Sheet = new PlainSheet();
            XmlDocument Xml = new XmlDocument();
            Xml.PreserveWhitespace = true;
            Xml.Load(FileName);
            int Row, Column;
            foreach (XmlElement Cell in Xml.DocumentElement.SelectNodes("cell"))
            {
                Parse(Cell.GetAttribute("ref"), out Row, out Column);
                Sheet.Cells[Key(Row, Column)] = Cell.InnerText;
            }
            foreach (XmlElement Name in Xml.DocumentElement.SelectNodes("name"))
                Sheet.Names[Name.GetAttribute("name")] = Name.GetAttribute("ref");
            return Sheet;
        }

        public void Save(string FileName)
        {
            XmlDocument Xml = new XmlDocument();
            XmlElement Root = (XmlElement)Xml.AppendChild(Xml.CreateElement("document"));
            List<long> Keys = new List<long>(Cells.Keys);
            Keys.Sort();
            foreach (long Key in Keys)
            {
                XmlElement Cell = (XmlElement)Root.AppendChild(Xml.CreateElement("cell"));
                Cell.SetAttribute("ref", Address((int)(Key >> 32), (int)(uint)Key));
                Cell.InnerText = Cells[Key];
            }
            foreach (KeyValuePair<string, string> Name in Names)
            {
                XmlElement Node = (XmlElement)Root.AppendChild(Xml.CreateElement("name"));
                Node.SetAttribute("name", Name.Key);
                Node.SetAttribute("ref", Name.Value);
            }
            using (XmlWriter Out = XmlWriter.Create(FileName, new XmlWriterSettings { Indent = true, NewLineHandling = NewLineHandling.Entitize, Encoding = new UTF8Encoding(false) }))
                Xml.Save(Out);
            Saved = true;
        }
        #endregion

        #region window and selection
        /// <summary>The workbook's window: a grid of the cells. Made on first use.</summary>
        public DataGridView Window
        {
            get
            {
                if (Grid == null)
                {
                    Grid = new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, Visible = false, ReadOnly = ReadOnly };
                    Microsoft.Office.Core.PlainText.AcceptDrops(Grid);
                    Syncing = true;
                    Fit(100, 26);
                    foreach (KeyValuePair<long, string> Cell in Cells)
                    {
                        Fit((int)(Cell.Key >> 32), (int)(uint)Cell.Key);
                        Grid.Rows[(int)(Cell.Key >> 32) - 1].Cells[(int)(uint)Cell.Key - 1].Value = Cell.Value;
                    }
                    Syncing = false;
                    Grid.CurrentCell = Grid.Rows[SelRow1 - 1].Cells[SelCol1 - 1];
                    Grid.CellValueChanged += delegate(object sender, DataGridViewCellEventArgs e)
                    {
                        if (!Syncing && e.RowIndex >= 0 && e.ColumnIndex >= 0)
                        {
                            object Value = Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                            Set(e.RowIndex + 1, e.ColumnIndex + 1, Value == null ? null : Value.ToString());
                        }
                    };
                }
                return Grid;
            }
        }

        /// <summary>Grows the grid to hold the cell.</summary>
        private void Fit(int Row, int Column)
        {
            while (Grid.ColumnCount < Column)
                Grid.Columns.Add(Address(1, Grid.ColumnCount + 1).TrimEnd('1'), Address(1, Grid.ColumnCount + 1).TrimEnd('1'));
            for (int r = Grid.RowCount; r < Row; r++)
            {
                Grid.RowCount = r + 1;
                Grid.Rows[r].HeaderCell.Value = (r + 1).ToString();
            }
        }

        /// <summary>The selected block: the grid's selected cells, or the cell the grid is on.</summary>
        public void Selection(out int Row1, out int Column1, out int Row2, out int Column2)
        {
            if (Grid != null && Grid.CurrentCell != null)
            {
                SelRow1 = SelRow2 = Grid.CurrentCell.RowIndex + 1;
                SelCol1 = SelCol2 = Grid.CurrentCell.ColumnIndex + 1;
                foreach (DataGridViewCell Cell in Grid.SelectedCells)
                {
                    SelRow1 = Math.Min(SelRow1, Cell.RowIndex + 1); SelRow2 = Math.Max(SelRow2, Cell.RowIndex + 1);
                    SelCol1 = Math.Min(SelCol1, Cell.ColumnIndex + 1); SelCol2 = Math.Max(SelCol2, Cell.ColumnIndex + 1);
                }
            }
            Row1 = SelRow1; Column1 = SelCol1; Row2 = SelRow2; Column2 = SelCol2;
        }

        public void EndEdit()
        {
            if (Grid != null && Grid.IsCurrentCellInEditMode) Grid.EndEdit();
        }

        public void CloseWindow()
        {
            if (Grid != null) Grid.Dispose();
            Grid = null;
        }
        #endregion
    }

    public class Application
    {
        public Workbooks Workbooks;
        public bool Visible;
        public bool DisplayAlerts = true;

        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbook ActiveWorkbook
        {
            get { return Workbooks.Active; }
        }

        /// <summary>The selected cells of the active workbook (a Range).</summary>
        public object Selection
        {
            get
            {
                if (Workbooks.Active == null) return null;
                int Row1, Column1, Row2, Column2;
                Workbooks.Active.Sheet.Selection(out Row1, out Column1, out Row2, out Column2);
                return new Range(Workbooks.Active.Sheet, Row1, Column1, Row2, Column2);
            }
        }

        public Range ActiveCell
        {
            get
            {
                Range Selected = (Range)Selection;
                return Selected == null ? null : new Range(Selected.Sheet, Selected.Row, Selected.Column, Selected.Row, Selected.Column);
            }
        }

        /// <summary>Sends keys to the active window; Enter ("~" or "{ENTER}") ends the editing of a cell.</summary>
        public void SendKeys(string Keys)
        {
            if (Keys != "~" && Keys != "{ENTER}") throw new NotSupportedException("Only Enter is sent: " + Keys);
            if (Workbooks.Active != null) Workbooks.Active.Sheet.EndEdit();
        }

        public void Quit()
        {
            while (Workbooks.Count > 0) Workbooks.Active.Close(false);
        }
    }

    public class Workbooks
    {
        private Application App;
        private List<Workbook> List = new List<Workbook>();
        internal Workbook Active;

        internal Workbooks(Application App)
        {
            this.App = App;
        }

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>Opens a file (an open one is returned as it is) and makes it the active workbook.</summary>
        public Workbook Open(string Filename, bool ReadOnly = false)
        {
            Workbook Book = List.Find(b => string.Equals(Path.GetFullPath(b.FullName.Replace('\\', '/')), Path.GetFullPath(Filename.Replace('\\', '/')), StringComparison.OrdinalIgnoreCase));
            if (Book == null)
            {
                if (!File.Exists(Filename)) throw new FileNotFoundException("Excel could not find the file.", Filename);
                PlainSheet Sheet = PlainSheet.Load(Filename);
                Sheet.ReadOnly = ReadOnly;
                Book = new Workbook(App, Sheet, Filename);
                List.Add(Book);
            }
            return Active = Book;
        }

        internal void Remove(Workbook Book)
        {
            List.Remove(Book);
            if (Active == Book) Active = List.Count > 0 ? List[List.Count - 1] : null;
        }
    }

    public class Workbook
    {
        private Application App;
        internal PlainSheet Sheet;
        public string FullName;
        public Names Names;

        internal Workbook(Application App, PlainSheet Sheet, string FullName)
        {
            this.App = App;
            this.Sheet = Sheet;
            this.FullName = FullName;
            Names = new Names(Sheet);
        }

        public bool ReadOnly
        {
            get { return Sheet.ReadOnly; }
        }

        public bool Saved
        {
            get { return Sheet.Saved; }
        }

        /// <summary>The cells in use, from A1 to the last row and column that hold a value.</summary>
        public Range UsedRange
        {
            get
            {
                int Rows = 1, Columns = 1;
                foreach (long Key in Sheet.Cells.Keys)
                {
                    Rows = Math.Max(Rows, (int)(Key >> 32));
                    Columns = Math.Max(Columns, (int)(uint)Key);
                }
                return new Range(Sheet, 1, 1, Rows, Columns);
            }
        }

        public Windows Windows
        {
            get { return new Windows(Sheet); }
        }

        public void Activate()
        {
            App.Workbooks.Active = this;
        }

        public void Save()
        {
            if (Sheet.ReadOnly) throw new IOException("This workbook is read-only: " + FullName);
            Sheet.Save(FullName);
        }

        public void SaveAs(string Filename)
        {
            Sheet.Save(Filename);
            FullName = Filename;
            Sheet.ReadOnly = false;
        }

        public void Close(bool SaveChanges = false)
        {
            if (SaveChanges && !Sheet.Saved) Save();
            Sheet.CloseWindow();
            App.Workbooks.Remove(this);
        }
    }

    public class Windows
    {
        private PlainSheet Sheet;

        internal Windows(PlainSheet Sheet)
        {
            this.Sheet = Sheet;
        }

        /// <summary>A workbook has one window, Windows[1].</summary>
        public Window this[int Index]
        {
            get { return new Window(Sheet); }
        }
    }

    public class Window
    {
        private PlainSheet Sheet;

        internal Window(PlainSheet Sheet)
        {
            this.Sheet = Sheet;
        }

        public int Hwnd
        {
            get { return Sheet.Window.Handle.ToInt32(); }
        }
    }

    /// <summary>A block of cells; enumerating it gives its cells one by one, row after row.</summary>
    public class Range : IEnumerable
    {
        internal PlainSheet Sheet;
        public int Row, Column;
        private int Row2, Column2;

        internal Range(PlainSheet Sheet, int Row, int Column, int Row2, int Column2)
        {
            this.Sheet = Sheet;
            this.Row = Row;
            this.Column = Column;
            this.Row2 = Row2;
            this.Column2 = Column2;
        }

        public int Count
        {
            get { return (Row2 - Row + 1) * (Column2 - Column + 1); }
        }

        /// <summary>The text of the first cell ("" when empty).</summary>
        public string Text
        {
            get { return Sheet.Get(Row, Column) ?? ""; }
        }

        /// <summary>The value of a single cell; setting it sets every cell of the block.</summary>
        public object Value2
        {
            get { return Sheet.Get(Row, Column); }
            set
            {
                foreach (Range Cell in this) Sheet.Set(Cell.Row, Cell.Column, value == null ? null : value.ToString());
            }
        }

        public void ClearContents()
        {
            Value2 = null;
        }

        /// <summary>Replaces What by Replacement in every cell of the block; true when something was replaced.</summary>
        public bool Replace(string What, string Replacement)
        {
            bool Found = false;
            foreach (Range Cell in this)
            {
                if (What.Length > 0 && Cell.Text.Contains(What))
                {
                    Sheet.Set(Cell.Row, Cell.Column, Cell.Text.Replace(What, Replacement));
                    Found = true;
                }
            }
            return Found;
        }

        public IEnumerator GetEnumerator()
        {
            for (int r = Row; r <= Row2; r++)
                for (int c = Column; c <= Column2; c++) yield return new Range(Sheet, r, c, r, c);
        }
    }

    public class Names : IEnumerable<Name>
    {
        private PlainSheet Sheet;

        internal Names(PlainSheet Sheet)
        {
            this.Sheet = Sheet;
        }

        /// <summary>Names the first cell of RefersTo; a name that exists moves there.</summary>
        public Name Add(string Name, Range RefersTo)
        {
            Sheet.Names[Name] = PlainSheet.Address(RefersTo.Row, RefersTo.Column);
            Sheet.Saved = false;
            return new PlainName(Sheet, Name);
        }

        public IEnumerator<Name> GetEnumerator()
        {
            foreach (string Name in new List<string>(Sheet.Names.Keys)) yield return new PlainName(Sheet, Name);
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public interface Name
    {
        string Name { get; }
        Range RefersToRange { get; }
        void Delete();
    }

    internal class PlainName : Name
    {
        private PlainSheet Sheet;
        private string _Name;

        internal PlainName(PlainSheet Sheet, string Name)
        {
            this.Sheet = Sheet;
            _Name = Name;
        }

        public string Name
        {
            get { return _Name; }
        }

        public Range RefersToRange
        {
            get
            {
                int Row, Column;
                PlainSheet.Parse(Sheet.Names[_Name], out Row, out Column);
                return new Range(Sheet, Row, Column, Row, Column);
            }
        }

        /// <summary>Removes the name; the cell keeps its value.</summary>
        public void Delete()
        {
            Sheet.Names.Remove(_Name);
            Sheet.Saved = false;
        }
    }
}
