using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataStruct;
using PRXMLClass;
using Xunit;

namespace EnterpriseApplications.Tests
{
    /// <summary>The XML files of PRXMLClass and the DataStruct rules the jobs rest on.</summary>
    public class BaseLibraryTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ea-base-" + Guid.NewGuid().ToString("N"));

        public BaseLibraryTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ProjectListAddsFindsAndRemovesProjects()
        {
            string path = Path.Combine(folder, "ProjectList.xml");
            Assert.True(ProjectsManager.CreatProjectListXmlDoc(path));
            ProjectsManager list = new ProjectsManager(path);
            ProjectInfo first = NewProject("Alpha");
            ProjectInfo second = NewProject("Beta");
            Assert.True(list.AddedProject(ref first));
            Assert.True(list.AddedProject(ref second));
            Assert.NotEqual(first.ProjectID, second.ProjectID);

            List<ProjectInfo> projects = new ProjectsManager(path).GetProjectList();
            Assert.Equal(new[] { "Alpha", "Beta" }, projects.ConvertAll(p => p.ProjectName));

            Assert.True(list.DeleteProject(first.ProjectID));
            projects = new ProjectsManager(path).GetProjectList();
            Assert.Equal("Beta", Assert.Single(projects).ProjectName);
        }

        [Fact]
        public void ProjectFileKeepsItsDocuments()
        {
            string path = Path.Combine(folder, "Alpha.use");
            Assert.True(ProjectClass.CreatProjectXmlDoc("product", "1.0", "English", "Linux", "1033",
                SystemConfigClass.GetDefaultOfficeSupportInfo(), null, null, path));
            ProjectClass project = new ProjectClass(path);
            List<DocumentRefInfo> documents = new List<DocumentRefInfo>
            {
                new DocumentRefInfo { Office = "Office2007", Document = "Word", DocumentCode = "Report.docx", DocumentName = "Report.docx",
                    Order = 1, FileName = "Report.docx", CreatedTime = "2026-01-01 00:00:00", LastModifyTime = "2026-01-01 00:00:00" },
            };
            Assert.True(project.AddDocumentRefs(ref documents));

            ProjectClass reread = new ProjectClass(path);
            DocumentRefInfo read = Assert.Single(reread.GetProjectDocumentRefList());
            Assert.Equal("Report.docx", read.DocumentCode);
            Assert.Equal("Office2007", reread.ProjectOfficeCode);
        }

        [Fact]
        public void SystemConfigKeepsASettingAcrossLoads()
        {
            string path = Path.Combine(folder, "SystemConfig.xml");
            Assert.True(SystemConfigClass.CreatSystemConfigXmlDoc("product", "1.0", "English", "Linux", "1033",
                SystemConfigClass.GetDefaultOfficeSupportInfo(), "ProjectList.xml", "ContentLibrary.xml", path));
            Assert.True(SystemConfigClass.LoadSystemConfigXmlDoc(path));
            SystemConfigClass.NewPrjPath = folder;

            Assert.True(SystemConfigClass.LoadSystemConfigXmlDoc(path));
            Assert.Equal(folder, SystemConfigClass.NewPrjPath);
            Assert.Equal("ProjectList.xml", SystemConfigClass.ProjectListPath);
        }

        [Fact]
        public void ContentLibraryShowsACategoryWithItsItem()
        {
            string path = Path.Combine(folder, "ContentLibrary.xml");
            Assert.True(ContentLibraryClass.CreatContentXmlDoc(path));
            ContentLibraryClass library = new ContentLibraryClass(path);
            CategoryInfo category = new CategoryInfo { CategoryName = "Folder1", Summary = "" };
            ItemDataInfo item = new ItemDataInfo { DataName = "Item1", DataPath = "1", Summary = "", OfficeIntVer = "Office2007" };
            Assert.True(library.AddedCategory(ref category));
            Assert.True(library.AddedItem(ref item));
            PRTreenode folderNode = library.AddedSpineItem(PRNodeType.Category, category.CategoryID, "", "");
            Assert.NotNull(library.AddedSpineItem(PRNodeType.Data, item.DataID, folderNode.XPathString, ""));

            TreeNode root = new TreeNode("root");
            Assert.True(new ContentLibraryClass(path).LoadXmlToTree(ref root));
            TreeNode shownFolder = Assert.Single(root.Nodes.Cast<TreeNode>());
            Assert.Equal("Folder1", shownFolder.Text);
            Assert.Equal("Item1", Assert.Single(shownFolder.Nodes.Cast<TreeNode>()).Text);
        }

        [Fact]
        public void NamesLoseLineBreaksAndDocumentsAreKnownByExtension()
        {
            string name = "two\r\nlines";
            PowerReuseUtilities.FiltrateCharacter(ref name);
            Assert.Equal("twolines", name);

            Assert.Equal(DocType.Word, PowerReuseUtilities.GetDocType(@"C:\a\Report.DOCX"));
            Assert.Equal(DocType.PowerPoint, PowerReuseUtilities.GetDocType("Slides.ppt"));
            Assert.Equal(DocType.None, PowerReuseUtilities.GetDocType("notes.txt"));
        }

        [Fact]
        public void AWritableFolderIsAValidPathAndAMissingOneIsNot()
        {
            Assert.True(PowerReuseUtilities.CheckFixPath(folder));
            Assert.False(PowerReuseUtilities.CheckFixPath(Path.Combine(folder, "missing")));
        }

        private ProjectInfo NewProject(string name)
        {
            return new ProjectInfo
            {
                ProjectName = name, ProjectPath = Path.Combine(folder, name), CreatedTime = "2026-01-01 00:00:00",
                LastModifyTime = "2026-01-01 00:00:00", OfficeIntVer = "Office2007", OfficeExtVer = "12.0",
            };
        }
    }
}
