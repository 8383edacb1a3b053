/*
 * Runs OfficeContainer against a temporary project folder holding one Word, Excel and PowerPoint
 * document copied from templates next to the test assembly. xUnit builds a new instance for each
 * test, so each test gets its own folder, form and container; the constructor opens them and
 * Dispose closes and deletes them. Files keeps the project-relative names with backslashes, as
 * MakeMarked and GlobalUpdate take them, while Full maps them to paths in the folder. Index i
 * pairs Files[i], Types[i] and one template. InsertField converts text to XML, writes it as an
 * item file named after the mark id, then displays, inserts and marks.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DataStruct;
using Xunit;

namespace EnterpriseApplications.Tests
{
    /// <summary>
    /// OfficeContainer as the program calls it, on Office 2007 (the stand-in in stubs/Office), with a project of one
    /// Word, one Excel and one PowerPoint document made from the shipped templates in a temporary folder.
    /// </summary>
    public class OfficeContainerTests : IDisposable
    {
        private static readonly string Install = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Unique per instance, so tests don't share documents.
        /// </summary>
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "OfficeContainerTests." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The leading backslash lets Folder + Files[i] form the full path passed to OpenProject.
        /// </summary>
        private readonly string[] Files = { "\\Documents\\Report.docx", "\\Documents\\Table.xlsx", "\\Documents\\Slides.pptx" };
        private readonly DocType[] Types = { DocType.Word, DocType.Excel, DocType.PowerPoint };
        /// <summary>
        /// The host form is shown so the container has a handle to pass as the parent window.
        /// </summary>
        private readonly Form Window = new Form();
        private readonly OfficeContainer.OfficeContainer OfficeC = new OfficeContainer.OfficeContainer();

        public OfficeContainerTests()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "Documents"));
            // File.Copy throws if the target exists; the fresh folder keeps it empty.
            File.Copy(Path.Combine(Install, "Template", "Document.docx"), Full(0));
            File.Copy(Path.Combine(Install, "Template", "Book.xlsx"), Full(1));
            File.Copy(Path.Combine(Install, "Template", "Presentation.pptx"), Full(2));
            Window.Controls.Add(OfficeC);
            Window.Show();
            // The version is set before the project is opened.
            OfficeC.OfficeVersion = OfficeVersion.Office2007;
            // As PowerReuseForm.OpenProjectByXML: the project's folder and its documents' full paths.
            Assert.True(OfficeC.OpenProject(OfficeC.Handle.ToInt32(), Folder, new[] { Folder + Files[0], Folder + Files[1], Folder + Files[2] }, false));
        }

        public void Dispose()
        {
            OfficeC.CloseOffices(false);
            Window.Dispose();
            Directory.Delete(Folder, true);
        }

        private string Full(int i)
        {
            // Backslashes become slashes so GetFileName also works where '/' is the separator,
            // e.g. "\\Documents\\Report.docx" gives "Report.docx" under Folder/Documents.
            return Path.Combine(Folder, "Documents", Path.GetFileName(Files[i].Replace('\\', '/')));
        }

        /// <summary>As the data tab: the field's text becomes an item file, which is inserted in a document and marked.</summary>
        private void InsertField(int i, string MarkedID, string Text)
        {
            string Xml = "";
            // TransferXML fills Xml through its ref argument.
            Assert.True(OfficeC.TransferXML(Text, ref Xml));
            string Item = Path.Combine(Folder, MarkedID + ".xml");
            File.WriteAllText(Item, Xml);
            // The document must be displayed before data is inserted into it.
            Assert.True(OfficeC.DisplayOffice(Full(i), Types[i], OfficeC.Handle.ToInt32(), true));
            Assert.True(OfficeC.InsertData(Types[i], Item, 1));
            int Id, Start, End;
            string Content;
            // MakeMarked takes the relative name. The mark's content must equal the inserted text,
            // and its Id must be positive.
            Assert.True(OfficeC.MakeMarked(MarkedID, SurpportDataType.DynamicData, Files[i], Types[i], out Id, out Start, out End, out Content));
            Assert.Equal(Text, Content);
            Assert.True(Id > 0);
        }

        private string Selected(int i)
        {
            string Text = "";
            int Start, End;
            DocumentContentType Type;
            Assert.True(OfficeC.DisplayOffice(Full(i), Types[i], OfficeC.Handle.ToInt32(), true));
            Assert.True(OfficeC.GetSelectedContent(Types[i], true, ref Text, out Start, out End, out Type));
            return Text;
        }

        [Fact]
        public void OpenProjectShowsEachDocumentInItsWindow()
        {
            for (int i = 0; i < 3; i++)
            {
                Assert.True(OfficeC.DisplayOffice(Full(i), Types[i], OfficeC.Handle.ToInt32(), true));
                // OfficeHnd is the handle of the window now showing the document, and it must be a
                // child of the container.
                Control Shown = Control.FromHandle(new IntPtr(OfficeC.OfficeHnd));
                Assert.Same(OfficeC, Shown.Parent);
                Assert.True(Shown.Visible);
            }
            // Typing in the Word window changes the document.
            Assert.True(OfficeC.DisplayOffice(Full(0), DocType.Word, OfficeC.Handle.ToInt32(), true));
            // A freshly opened document is unchanged until its window's text is set.
            Assert.False(OfficeC.IsFileChanged(Full(0)));
            Control.FromHandle(new IntPtr(OfficeC.OfficeHnd)).Text = "typed";
            Assert.True(OfficeC.IsFileChanged(Full(0)));
            Assert.False(OfficeC.HasSelection(DocType.Word));
        }

        [Fact]
        public void InsertsAFileWithAMark()
        {
            // The same mark id goes into all three documents.
            InsertField(0, "00a", "Alpha");
            InsertField(1, "00a", "Alpha");
            InsertField(2, "00a", "Alpha");
            for (int i = 0; i < 3; i++)
            {
                Assert.True(OfficeC.DisplayOffice(Full(i), Types[i], OfficeC.Handle.ToInt32(), true));
                Assert.True(OfficeC.HasDynamicData(Types[i]));
            }
            Assert.Equal("Alpha", Selected(1));
        }

        [Fact]
        public void GlobalUpdateChangesTheFieldInEveryDocument()
        {
            // 00a goes into all three documents and 00b into the Word one only.
            for (int i = 0; i < 3; i++) InsertField(i, "00a", "Alpha");
            InsertField(0, "00b", "Other");
            // A document that is not open is updated on disk.
            Assert.True(OfficeC.SaveProject());
            // Saved, then closed, so GlobalUpdate must rewrite the PowerPoint file on disk.
            Assert.True(OfficeC.CloseFile(Full(2), false));
            // Cloned because both arrays go by ref and GlobalUpdate may replace them.
            string[] Names = (string[])Files.Clone();
            DocType[] DocTypes = (DocType[])Types.Clone();
            int Documents, Marks;
            Assert.True(OfficeC.GlobalUpdate("00a", "Alpha", "Beta", ref Names, ref DocTypes, out Documents, out Marks));
            // Documents counts the closed document too: 3.
            Assert.Equal(3, Documents);
            Assert.Equal("Beta", Selected(1));
            Assert.Contains("Beta", File.ReadAllText(Full(2)));
            Assert.True(OfficeC.SaveProject());
            string Word = File.ReadAllText(Full(0));
            // The two Word fields are expected side by side, and the update leaves Other alone.
            Assert.Contains("BetaOther", Word);
            Assert.Contains("PR_00a_1", Word);
            Assert.DoesNotContain("Alpha", File.ReadAllText(Full(1)));
        }

        [Fact]
        public void RemovesOrConvertsMarks()
        {
            for (int i = 0; i < 3; i++) InsertField(i, "00a", "Alpha");
            // Convert2Static: the Word document keeps the text, without the mark.
            Assert.True(OfficeC.DisplayOffice(Full(0), DocType.Word, OfficeC.Handle.ToInt32(), true));
            // With the Word document displayed, the type overload removes its mark and keeps its
            // text.
            Assert.True(OfficeC.DeleteDynamic(DocType.Word));
            Assert.False(OfficeC.HasDynamicData(DocType.Word));
            // Deleting the field with its content removes it from the other documents.
            Assert.True(OfficeC.DeleteDynamic("00a", "Alpha", true));
            Assert.True(OfficeC.SaveProject());
            Assert.Contains("Alpha", File.ReadAllText(Full(0)));
            Assert.DoesNotContain("Alpha", File.ReadAllText(Full(1)));
            Assert.DoesNotContain("Alpha", File.ReadAllText(Full(2)));
            Assert.DoesNotContain("PR_00a", File.ReadAllText(Full(2)));
        }

        [Fact]
        public void SavesTheProject()
        {
            InsertField(0, "00a", "Alpha");
            // Inserting a field marks the document changed until it is saved.
            Assert.True(OfficeC.IsFileChanged(Full(0)));
            Assert.True(OfficeC.SaveProject());
            Assert.False(OfficeC.IsFileChanged(Full(0)));
            Assert.Contains("Alpha", File.ReadAllText(Full(0)));
            // Closed and opened again, the document has its field.
            Assert.True(OfficeC.CloseProject());
            // Only the Word document is opened again.
            Assert.True(OfficeC.OpenProject(OfficeC.Handle.ToInt32(), Folder, new[] { Folder + Files[0] }, false));
            Assert.True(OfficeC.HasDynamicData(DocType.Word));
        }

        [Fact]
        public void ExportsAStaticCopy()
        {
            InsertField(0, "00a", "Alpha");
            Assert.True(OfficeC.SaveProject());
            string Copy = Path.Combine(Folder, "Export.docx");
            // Source and target arrays pair by index; the copy loses the mark and the original
            // keeps it.
            Assert.True(OfficeC.ExportProject(new[] { Full(0) }, new[] { Copy }));
            Assert.Contains("Alpha", File.ReadAllText(Copy));
            Assert.DoesNotContain("PR_00a", File.ReadAllText(Copy));
            Assert.Contains("PR_00a", File.ReadAllText(Full(0)));
        }

        [Fact]
        public void DetectsOfficeFromTheRegistry()
        {
            // Mono keeps HKLM in $MONO_REGISTRY_PATH, read once per application domain: each check runs in a new one.
            string Registry = Path.Combine(Folder, "registry");
            // Results read "<Version> <IsMatchingOfficePRInstall>": nothing found before setup
            // runs, Office2007 and a match after.
            Assert.Equal("None False", InDomain(Registry, null));
            Assert.Equal("Office2007 True", InDomain(Registry, Path.Combine(Install, "OfficeSetup.exe")));
        }

        private static string InDomain(string Registry, string Setup)
        {
            // Saved so the finally block can restore it.
            string Old = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Registry);
            // The new domain gets the current setup information, so it can load the same
            // assemblies.
            AppDomain Domain = AppDomain.CreateDomain("Registry", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // Runs the setup program inside the new domain before detection.
                if (Setup != null) Domain.ExecuteAssembly(Setup);
                // DoCallBack runs the static Detect in the new domain; the result comes back as a
                // string through domain data.
                Domain.DoCallBack(Detect);
                return (string)Domain.GetData("Detected");
            }
            finally
            {
                // The domain is not unloaded: Mono's unload of a domain that touched Windows Forms can wait forever.
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Old);
            }
        }

        private static void Detect()
        {
            VersionInfo Version = new VersionInfo();
            AppDomain.CurrentDomain.SetData("Detected", Version.Version + " " + Version.IsMatchingOfficePRInstall);
        }
    }
}
