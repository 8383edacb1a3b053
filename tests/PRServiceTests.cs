using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataStruct;
using Microsoft.Win32;
using PRApplicationlib;
using PRXMLClass;
using Xunit;

namespace EnterpriseApplications.Tests
{
    /// <summary>The services, sent their requests through PRService.ParseService the way the windows send them.</summary>
    [Collection("Services")]
    public class PRServiceTests
    {
        public PRServiceTests()
        {
            ServiceSetup.Start();
        }

        [Fact]
        public void ProjectListIsLoaded()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("List", 0, 0, 0);
            Assert.Contains(project.ProjectID, ServiceSetup.ProjectIDs());
        }

        [Fact]
        public void NewProjectGetsItsFilesFromTheTemplates()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Create", 1, 1, 1);
            Assert.True(File.Exists(project.ProjectPath + "/" + project.ProjectName + ".use"));
            Assert.Equal(new[] { ".docx", ".xlsx", ".pptx" }, project.LSProjectDocumentRefInfo.Select(d => Path.GetExtension(d.FileName)));
            Assert.All(project.LSProjectDocumentRefInfo, d => Assert.True(File.Exists(project.ProjectPath + d.FileName)));
        }

        [Fact]
        public void NewDocumentsAreAddedToAProject()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("AddFiles", 1, 0, 0);
            PM_NewProjectParameter files = new PM_NewProjectParameter { ProjectID = project.ProjectID, WordCount = 2, PowerPointCount = 1 };
            ActionStruct acs = ServiceSetup.Send(ActionID.Project_NewPF, new ArrayList { files });
            Assert.Equal(State.Respond, acs.ActionState);
            List<DocumentRefInfo> added = acs.Result as List<DocumentRefInfo>;
            Assert.Equal(3, added.Count);
            Assert.All(added, d => Assert.True(File.Exists(project.ProjectPath + d.FileName)));
            Assert.Equal(4, ServiceSetup.Documents(project.ProjectID).Count);
        }

        [Fact]
        public void DocumentsAreListed()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Docs", 1, 1, 0);
            List<DocumentRefInfo> relative = ServiceSetup.Documents(project.ProjectID);
            ActionStruct acs = ServiceSetup.Send(ActionID.Action_DBOperate_GetProjectDocRefList, project.ProjectID);
            Assert.Equal(State.Finish, acs.ActionState);
            Assert.Equal(relative.Select(d => project.ProjectPath + d.FileName), (acs.Result as List<DocumentRefInfo>).Select(d => d.FileName));
        }

        [Fact]
        public void RenamedDocumentKeepsItsFile()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("RenameDoc", 1, 0, 0);
            DocumentRefInfo doc = project.LSProjectDocumentRefInfo[0];
            ActionStruct acs = ServiceSetup.Send(ActionID.DocumentMove, new ArrayList { ServiceSetup.Command(project, doc.DocumentCode), "Report.docx" });
            Assert.Equal(State.Success, acs.ActionState);
            Assert.False(File.Exists(project.ProjectPath + doc.FileName));
            DocumentRefInfo renamed = Assert.Single(ServiceSetup.Documents(project.ProjectID));
            Assert.Equal("Report.docx", renamed.DocumentCode);
            Assert.True(File.Exists(project.ProjectPath + renamed.FileName));
        }

        [Fact]
        public void DocumentIsCopiedToAnotherProject()
        {
            ReturnProjectResult source = ServiceSetup.NewProject("CopySource", 0, 1, 0);
            ReturnProjectResult target = ServiceSetup.NewProject("CopyTarget", 0, 0, 0);
            string code = source.LSProjectDocumentRefInfo[0].DocumentCode;
            ActionStruct acs = ServiceSetup.Send(ActionID._CopyDocument, new ArrayList { ServiceSetup.Command(source, code), target.ProjectID });
            Assert.Equal(State.Successful, acs.ActionState);
            Assert.Equal(0, (acs.Message as ArrayList)[1]);
            Assert.Equal(code, Assert.Single(ServiceSetup.Documents(target.ProjectID)).DocumentCode);
            Assert.Single(ServiceSetup.Documents(source.ProjectID));
        }

        [Fact]
        public void CutDocumentLeavesItsProject()
        {
            ReturnProjectResult source = ServiceSetup.NewProject("CutSource", 0, 0, 1);
            ReturnProjectResult target = ServiceSetup.NewProject("CutTarget", 0, 0, 0);
            DocumentRefInfo doc = source.LSProjectDocumentRefInfo[0];
            ActionStruct acs = ServiceSetup.Send(ActionID._CutDocument, new ArrayList { ServiceSetup.Command(source, doc.DocumentCode), target.ProjectID });
            Assert.Equal(State.Successful, acs.ActionState);
            Assert.Empty(ServiceSetup.Documents(source.ProjectID));
            Assert.False(File.Exists(source.ProjectPath + doc.FileName));
            Assert.True(File.Exists(target.ProjectPath + Assert.Single(ServiceSetup.Documents(target.ProjectID)).FileName));
        }

        [Fact]
        public void DeletedDocumentIsGoneFromProjectAndDisk()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("DeleteDoc", 2, 0, 0);
            DocumentRefInfo doc = project.LSProjectDocumentRefInfo[0];
            ActionStruct acs = ServiceSetup.Send(ActionID.COMMAND_DELETE_DOCUMENT, new ArrayList { ServiceSetup.Command(project, doc.DocumentCode) });
            Assert.Equal(State.FormService, acs.ActionState);
            Assert.False(File.Exists(project.ProjectPath + doc.FileName));
            Assert.DoesNotContain(doc.DocumentCode, ServiceSetup.Documents(project.ProjectID).Select(d => d.DocumentCode));
        }

        [Fact]
        public void ExportingOverAnExistingFileOverwritesItWhenAnswered()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Export", 1, 0, 0);
            DocumentRefInfo doc = project.LSProjectDocumentRefInfo[0];
            string folder = ServiceSetup.NewFolder("export");
            File.WriteAllText(Path.Combine(folder, Path.GetFileName(doc.FileName)), "old");
            ActionStruct acs = ServiceSetup.Answer(form => ServiceSetup.Choose(form, "rbOverwrite"),
                () => ServiceSetup.Send(ActionID.ExportID, new ArrayList { ServiceSetup.Command(project, doc.DocumentCode), folder }));
            Assert.Equal(State.Finished, acs.ActionState);
            Assert.Equal(File.ReadAllBytes(project.ProjectPath + doc.FileName), File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(doc.FileName))));
        }

        [Fact]
        public void RenamedProjectMovesItsFolder()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("RenameProject", 1, 0, 0);
            string newName = "Renamed" + project.ProjectName;
            ProjectInfo info = new ProjectInfo { ProjectID = project.ProjectID, ProjectName = newName, ProjectPath = Path.GetDirectoryName(project.ProjectPath) + "/" + newName,
                CreatedTime = project.CreatedTime, LastModifyTime = project.LastModifyTime, OfficeIntVer = project.OfficeIntVer, OfficeExtVer = project.OfficeExtVer };
            ActionStruct acs = ServiceSetup.Send(ActionID.ProjectMove, new ArrayList { info, project.ProjectPath });
            Assert.Equal(State.Success, acs.ActionState);
            Assert.False(Directory.Exists(project.ProjectPath));
            Assert.True(File.Exists(info.ProjectPath + "/" + newName + ".use"));
            Assert.Single(ServiceSetup.Documents(project.ProjectID));
        }

        [Fact]
        public void CopiedProjectIsListedWithItsDocuments()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("CopyProject", 1, 1, 0);
            ActionStruct acs = ServiceSetup.Send(ActionID._CopyPrject, new ArrayList { project.ProjectID });
            Assert.Equal(State.Successful, acs.ActionState);
            ReturnProjectResult copy = acs.Result as ReturnProjectResult;
            Assert.NotEqual(project.ProjectID, copy.ProjectID);
            Assert.True(File.Exists(copy.ProjectPath + "/" + copy.ProjectName + ".use"));
            Assert.Equal(2, copy.LSProjectDocumentRefInfo.Count);
        }

        [Fact]
        public void DeletedProjectIsGoneFromListAndDisk()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("DeleteProject", 1, 0, 0);
            ActionStruct acs = ServiceSetup.Send(ActionID._DeletProject, new ArrayList { project.ProjectID, true });
            Assert.Equal(State.Successful, acs.ActionState);
            Assert.False(Directory.Exists(project.ProjectPath));
            Assert.DoesNotContain(project.ProjectID, ServiceSetup.ProjectIDs());
        }

        [Fact]
        public void ExportedProjectIsImportedUnderItsName()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Exported", 1, 0, 1);
            string folder = ServiceSetup.NewFolder("zip");
            ActionStruct acs = ServiceSetup.Send(ActionID.ExportProject, new ArrayList { ServiceSetup.Command(project), folder, true });
            Assert.Equal(State.Result, acs.ActionState);
            string zip = folder + "/" + project.ProjectName + ".usz";
            Assert.True(File.Exists(zip));

            acs = ServiceSetup.Send(ActionID.UnWrap, new ArrayList { zip, ServiceSetup.NewFolder("unzipped") });
            Assert.Equal(State.Completed, acs.ActionState);
            string use = (acs.Result as List<string>)[0];
            // The name is listed already, at the first project's folder: the window asks for a new name.
            acs = ServiceSetup.Send(ActionID.ImportProject, new ArrayList { use });
            Assert.Equal(ErrorType.ImportWithNewName, (acs.Message as PRErrorMsg).ErrorType);

            ServiceSetup.Send(ActionID._DeletProject, new ArrayList { project.ProjectID, true });
            acs = ServiceSetup.Send(ActionID.ImportProject, new ArrayList { use });
            Assert.Equal(State.Result, acs.ActionState);
            ReturnProjectResult imported = acs.Result as ReturnProjectResult;
            Assert.Equal(project.ProjectName, imported.ProjectName);
            Assert.Equal(2, imported.LSProjectDocumentRefInfo.Count);
        }

        [Fact]
        public void BackedUpProjectIsRestored()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Backup", 1, 0, 0);
            ActionStruct acs = ServiceSetup.Send(ActionID.GetBackUpRestoreFileSystemDataByRestorePair, null);
            Assert.Equal(State.Success, acs.ActionState);
            ArrayList found = acs.Result as ArrayList;
            Assert.Contains(PowerReuseUtilities.ProjectListXmlPath, (List<string>)found[0]);
            ProjectInfoDocument saved = ((List<ProjectInfoDocument>)found[1]).Single(p => p.ProjectID == project.ProjectID);
            Assert.Contains(saved.LSDocuments, f => f.EndsWith(Path.GetFileName(project.LSProjectDocumentRefInfo[0].FileName)));

            // The backup dialog copies what the service listed (DataBackupThread), then the project goes.
            string backup = ServiceSetup.NewFolder("backup");
            foreach (string file in (List<string>)found[0])
                ServiceSetup.CopyFile(file, backup + "/Configuration/" + Path.GetFileName(file));
            foreach (string file in saved.LSDocuments)
                ServiceSetup.CopyFile(file, backup + "/Projects/" + file.Remove(0, saved.ProjectPath.Length - saved.ProjectName.Length));
            ServiceSetup.Send(ActionID._DeletProject, new ArrayList { project.ProjectID, true });

            acs = ServiceSetup.Send(ActionID.BackUpRestoreFileSystemByRestorePair, backup);
            Assert.Equal(State.Success, acs.ActionState);
            ProjectInfoDocument restored = ((List<ProjectInfoDocument>)((ArrayList)acs.Result)[1]).Single(p => p.ProjectName == project.ProjectName);
            Assert.False(restored.IsAreadyExistsInProjectList);
            foreach (string file in restored.LSDocuments)
                ServiceSetup.CopyFile(file, project.ProjectPath + file.Substring(file.IndexOf(project.ProjectName) + project.ProjectName.Length));
            ServiceSetup.Send(ActionID.NewRestoreProject, new List<ProjectInfoDocument> { restored });
            string listed = ServiceSetup.ProjectIDs().Single(id => ServiceSetup.Send(ActionID._GetPrjectInfoByID, id).Result is ProjectInfo p && p.ProjectName == project.ProjectName);
            Assert.Single(ServiceSetup.Documents(listed));
        }

        [Fact]
        public void LibraryCategoryIsCreatedRenamedAndDeleted()
        {
            PRTreenode root = ServiceSetup.LibraryRoot(ActionID.LoadContentLibraryTreeView);
            ShareDataOperatorParam param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.NewFolder, ParentTreeNode = root,
                CurrentCategory = new CategoryInfo { CategoryName = "Letters" } };
            ActionStruct acs = ServiceSetup.Send(ActionID.CONTENT_LIBRARY, param);
            Assert.Equal(State.Response, acs.ActionState);
            PRTreenode folder = acs.Result as PRTreenode;

            param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.ModifyCategoryName, CurrentNode = folder, NewNodeText = "Mail" };
            Assert.Equal(State.Success, ServiceSetup.Send(ActionID.PR_ContentLibrary, param).ActionState);
            Assert.Contains("Mail", ServiceSetup.Library.GetCategoryList().Select(c => c.CategoryName));

            param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.DeleteCategory, CurrentNode = folder,
                CurrentCategory = folder.Tag as CategoryInfo, IsDeletePermanently = true };
            Assert.Equal(State.Response, ServiceSetup.Send(ActionID.CONTENT_LIBRARY, param).ActionState);
            Assert.DoesNotContain("Mail", ServiceSetup.Library.GetCategoryList().Select(c => c.CategoryName));
        }

        [Fact]
        public void LibraryItemIsAddedRenamedAndDeleted()
        {
            PRTreenode root = ServiceSetup.LibraryRoot(ActionID.LoadContentLibraryTreeView);
            PRTreenode item = ServiceSetup.AddLibraryItem(root, "Greeting", "<w>Hello</w>");
            Assert.Equal("<w>Hello</w>", File.ReadAllText((item.Tag as ItemDataInfo).DataPath));
            ServiceSetup.AddLibraryItem(root, "Welcome", "<w>Welcome</w>");

            // The window asks first whether the new name is taken beside the item, then renames it.
            ItemDataInfo check = new ItemDataInfo { DataID = (item.Tag as ItemDataInfo).DataID, DataName = "Welcome" };
            ShareDataOperatorParam param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.CheckRepeatOpinionText, CurrentItemDataInfo = check };
            ActionStruct acs = ServiceSetup.Send(ActionID.SHARE_DATA_OPERATOR, param);
            Assert.Equal(State.FAILURE, acs.ActionState);
            Assert.NotNull((acs.Result as ArrayList)[0]);
            check.DataName = "Hi";
            Assert.NotEqual(State.FAILURE, ServiceSetup.Send(ActionID.SHARE_DATA_OPERATOR, param).ActionState);

            param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.UpdateNodeText, CurrentNode = item, NewNodeText = "Hi" };
            acs = ServiceSetup.Send(ActionID.SHARE_DATA_OPERATOR, param);
            Assert.Equal(State.FAILURE, acs.ActionState);
            ItemDataInfo renamed = acs.Result as ItemDataInfo;
            Assert.Equal("<w>Hello</w>", File.ReadAllText(renamed.DataPath));
            Assert.False(File.Exists((item.Tag as ItemDataInfo).DataPath));

            item.Tag = renamed;
            param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.DeleteItem, CurrentNode = item, CurrentItemDataInfo = renamed, IsDeletePermanently = true };
            Assert.Equal(State.Response, ServiceSetup.Send(ActionID.CONTENT_LIBRARY, param).ActionState);
            Assert.False(File.Exists(renamed.DataPath));
            Assert.DoesNotContain("Hi", ServiceSetup.Library.GetItemDataList().Select(i => i.DataName));
        }

        [Fact]
        public void DataFieldIsAddedToTheOpenProjectAndDeleted()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Fields", 0, 0, 0);
            ContentLibraryClass fields = new ContentLibraryClass(project.ProjectPath + "/DynamicDatas/DynamicDataIndex.xml");
            PRTreenode root = ServiceSetup.LibraryRoot(ActionID.GET_SHAREDDATAS_ACTION);
            ShareDataOperatorParam param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.CreateField, ParentTreeNode = root,
                CurrentCategory = new CategoryInfo { CategoryName = "Customer" } };
            ActionStruct acs = ServiceSetup.Send(ActionID.ShareData_Operator, param);
            Assert.Equal(State.Succeed, acs.ActionState);
            PRTreenode folder = acs.Result as PRTreenode;

            param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.InsertXMLData, ParentTreeNode = folder,
                CurrentItemDataInfo = new ItemDataInfo { DataName = "Name", Author = "test", Summary = "" }, SelectXmlContent = "<w>Ann</w>" };
            acs = ServiceSetup.Send(ActionID.CommonITEM_CHANGE, param);
            Assert.Equal(State.Y, acs.ActionState);
            PRTreenode field = acs.Result as PRTreenode;
            string file = (field.Tag as ItemDataInfo).DataPath;
            Assert.StartsWith(project.ProjectPath, file);
            Assert.Contains("Name", new ContentLibraryClass(fields.XmlPath).GetItemDataList().Select(i => i.DataName));

            // FieldManager's paste of a field into another folder (ShareDataOperator, as the library tab sends it too).
            param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.ItemCopy, ParentTreeNode = root, CurrentItemDataInfo = field.Tag as ItemDataInfo };
            acs = ServiceSetup.Send(ActionID.ShareDataOperator, param);
            Assert.Equal(State.Succeed, acs.ActionState);
            Assert.Equal("Name", (acs.Result as PRTreenode).Text);

            param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.Delete, CurrentNode = field,
                CurrentItemDataInfo = field.Tag as ItemDataInfo, IsDeletePermanently = true };
            Assert.Equal(State.Finish, ServiceSetup.Send(ActionID.Action_DataInfo_DeleteSharedData, param).ActionState);
            Assert.False(File.Exists(file));
            Assert.DoesNotContain("Name", new ContentLibraryClass(fields.XmlPath).GetItemDataList().Select(i => i.DataName));
        }

        [Fact]
        public void ProjectNameThatExistsIsRefused()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Twice", 0, 0, 0);
            PM_NewProjectParameter again = new PM_NewProjectParameter { ProjectName = project.ProjectName, CommandType = NewProjectType.New,
                ProjectPath = ServiceSetup.NewFolder("other") + "/" + project.ProjectName };
            ActionStruct acs = ServiceSetup.Send(ActionID.PM_AddProject, new ArrayList { again });
            Assert.Equal(State.ExecuteError, acs.ActionState);
            PRErrorMsg error = acs.Message as PRErrorMsg;
            Assert.True(error.IsShowMsg);
            Assert.Equal(Strings.MsgBoxStr.ProjectEixstsMsg, error.Msg);
            Assert.False(Directory.Exists(again.ProjectPath));
        }

        [Fact]
        public void ProjectWhoseFolderIsGoneIsDropped()
        {
            ReturnProjectResult project = ServiceSetup.NewProject("Gone", 1, 0, 0);
            Directory.Delete(project.ProjectPath, true);
            ActionStruct acs = ServiceSetup.Send(ActionID._CopyPrject, new ArrayList { project.ProjectID });
            Assert.Equal(State.ExecuteError, acs.ActionState);
            Assert.Equal(ErrorType.FolderNotExist, (acs.Message as PRErrorMsg).ErrorType);

            // Loading the list drops it and tells the user so.
            string told = null;
            acs = ServiceSetup.Answer(form => { told = form.Text; form.DialogResult = DialogResult.OK; },
                () => ServiceSetup.Send(ActionID.GetProjects, null));
            Assert.Equal(State.Completed, acs.ActionState);
            Assert.Equal(Strings.MsgBoxStr.InformationTitleMsg, told);
            Assert.DoesNotContain(project.ProjectID, ServiceSetup.ProjectIDs());
        }
    }

    /// <summary>
    /// The services of the test process, started once as the programs start them: the program's folders
    /// (PowerReuseUtilities) and Mono's registry point into a temp folder, Office 2007 is "installed" there
    /// the way the Office stand-in's setup does it, a content library is made, and VIEW_STARTLOADPR and
    /// COMMAND_START_POWERREUSE are sent. Tests that go through the services join the "Services" collection.
    /// </summary>
    public static class ServiceSetup
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "ea-services-" + Guid.NewGuid().ToString("N"));
        public static readonly string Install = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
        public static ContentLibraryClass Library { get { return new ContentLibraryClass(PowerReuseUtilities.ContentLiberyXmlPath); } }
        private static bool Started;

        public static void Start()
        {
            if (Started) return;
            Started = true;
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Directory.Delete(Root, true);
            string data = Root + "/AppData", common = Root + "/Common", docs = Root + "/Documents";
            PowerReuseUtilities.SystemConfigXMLPath = data + "/SystemConfig.xml";
            PowerReuseUtilities.ProjectListXmlPath = data + "/ProjectList.xml";
            PowerReuseUtilities.TemplatePath = data + "/Template";
            // and the paths made from it when the class loaded (else a new field's file is copied from the user's own folder)
            PowerReuseUtilities.ItemEditorXML07 = data + "/Template/EditorWordMLX.xml";
            PowerReuseUtilities.PreviewXMLFile07 = data + "/Template/PreviewWordMLX.xml";
            PowerReuseUtilities.ContentLiberyXmlPath = common + "/ContentLibrary.xml";
            PowerReuseUtilities.ContentLibraryFolderPath = common + "/ContentLibraryData";
            PowerReuseUtilities.MyDocumentPath = docs;
            PowerReuseUtilities.DefaultProPath = docs + "/My Projects";
            PowerReuseUtilities.DefaultBackupPath = docs + "/My Backup";
            // The install folder is bin/ (the test host is elsewhere).
            PowerReuseUtilities.TemplateInstallPath = Install + "/Template";
            PowerReuseUtilities.SampleProjectInstallPath = Install + "/Sample";
            PowerReuseUtilities.SampleLibraryInstallPath = Install + "/Library";

            // Mono keeps HKLM under MONO_REGISTRY_PATH (/etc/mono/registry) and HKCU under ~/.mono/registry.
            Type store = typeof(RegistryKey).Assembly.GetType("Microsoft.Win32.KeyHandler");
            if (store != null)
            {
                store.GetField("machine_store", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Root + "/registry");
                store.GetField("user_store", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Root + "/registry");
            }
            string office = @"SOFTWARE\Microsoft\Office\12.0\", product = "{90120000-0030-0000-0000-0000000FF1CE}";
            foreach (string key in new[] { "Common", "Word", "Excel", "PowerPoint" })
                Set(Registry.LocalMachine, office + key + @"\InstallRoot", "Path", Install + "/");
            Set(Registry.LocalMachine, office + @"Registration\" + product, "ProductName", "Microsoft Office Enterprise 2007");
            Set(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + product, "DisplayName", "Microsoft Office Enterprise 2007");
            Set(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + product, "DisplayVersion", "12.0.4518.1014");
            Set(Registry.LocalMachine, @"SOFTWARE\DralaRel\PowerReuse", "OfficeVersion", "2007");
            Set(Registry.LocalMachine, @"SOFTWARE\DralaRel\PowerReuse", "InstallTime", "2026-01-01 00:00:00");
            // Not the user's first start, so no sample project is imported.
            Set(Registry.CurrentUser, @"SOFTWARE\DralaRel\PowerReuse", "LaunchedInstall", "2026-01-01 00:00:00");

            Directory.CreateDirectory(PowerReuseUtilities.ContentLibraryFolderPath);
            Assert.True(ContentLibraryClass.CreatContentXmlDoc(PowerReuseUtilities.ContentLiberyXmlPath));

            new PRService(0);
            Assert.Equal(State.SUCCEED, Send(ActionID.VIEW_STARTLOADPR, new ArrayList { Install }).ActionState);
            Assert.Equal(State.FormService, Send(ActionID.COMMAND_START_POWERREUSE, new ArrayList { Install }).ActionState);
        }

        private static void Set(RegistryKey root, string key, string name, object value)
        {
            using (RegistryKey sub = root.CreateSubKey(key))
                sub.SetValue(name, value);
        }

        public static ActionStruct Send(ActionID id, object parameter)
        {
            ActionStruct acs = new ActionStruct { ActionID = id, ActionState = State.Request, ParameterData = parameter, Message = "" };
            new PRService().ParseService(ref acs);
            return acs;
        }

        public static string NewFolder(string name)
        {
            string folder = Root + "/" + name + "-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A new project in the default project folder, as the new-project dialog asks for it.</summary>
        public static ReturnProjectResult NewProject(string name, int word, int excel, int powerPoint)
        {
            name += Guid.NewGuid().ToString("N").Substring(0, 6);
            PM_NewProjectParameter project = new PM_NewProjectParameter { ProjectName = name, ProjectPath = PowerReuseUtilities.DefaultProPath + "/" + name,
                CommandType = NewProjectType.New, WordCount = word, ExcelCount = excel, PowerPointCount = powerPoint,
                CreatedTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            ActionStruct acs = Send(ActionID.PM_AddProject, new ArrayList { project });
            Assert.True(acs.ActionState == State.ExecuteFinished, (acs.Message as PRErrorMsg)?.Msg);
            return acs.Result as ReturnProjectResult;
        }

        public static PM_ProjectCommandParameter Command(ProjectInfo project, params string[] documents)
        {
            return new PM_ProjectCommandParameter { ProjcetID = project.ProjectID, LSDocumentCode = documents.ToList() };
        }

        public static List<DocumentRefInfo> Documents(string projectID)
        {
            ActionStruct acs = Send(ActionID._GetDocInfos, new ArrayList { new PM_ProjectCommandParameter { ProjcetID = projectID } });
            Assert.Equal(State.Successful, acs.ActionState);
            return acs.Result as List<DocumentRefInfo> ?? new List<DocumentRefInfo>();
        }

        /// <summary>The listed projects; the notice about projects whose folder is gone (if any) is closed.</summary>
        public static List<string> ProjectIDs()
        {
            ActionStruct acs = Answer(notice => notice.DialogResult = DialogResult.OK, () => Send(ActionID.LoadID, null));
            Assert.Equal(State.Finished, acs.ActionState);
            return (acs.Result as List<ProjectInfo>).Select(p => p.ProjectID).ToList();
        }

        /// <summary>The root of a library tree (content library or fields) as the windows load it.</summary>
        public static PRTreenode LibraryRoot(ActionID id)
        {
            ShareDataOperatorParam param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.GetAllShareData,
                RootTreeNode = new PRTreenode(PRNodeType.Category, "root", "", "", null) };
            ActionStruct acs = Send(id, param);
            Assert.Equal(State.ExecuteFinished, acs.ActionState);
            return acs.Result as PRTreenode;
        }

        /// <summary>An item made from Office XML in a library folder, as the library window adds it (CL_SERVICE_NODEOPER, EditAddData).</summary>
        public static PRTreenode AddLibraryItem(PRTreenode folder, string name, string xml)
        {
            ShareDataOperatorParam param = new ShareDataOperatorParam { OperateMode = ShareDataOperatorMode.EditAddData, ParentTreeNode = folder,
                CurrentItemDataInfo = new ItemDataInfo { DataName = name, Author = "test", Summary = "" }, SelectXmlContent = xml };
            ActionStruct acs = Send(ActionID.CL_SERVICE_NODEOPER, param);
            Assert.Equal(State.Success, acs.ActionState);
            return acs.Result as PRTreenode;
        }

        public static void CopyFile(string from, string to)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(to.Replace('\\', '/')));
            File.Copy(from, to, true);
        }

        /// <summary>Runs the job and answers the modal dialog it shows with answer.</summary>
        public static ActionStruct Answer(Action<Form> answer, Func<ActionStruct> job)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (dialog == null) return;
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
            try
            {
                return job();
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>Picks the option named choice in a dialog and presses its OK button.</summary>
        public static void Choose(Form dialog, string choice)
        {
            foreach (string option in new[] { "rbSkip", "rbOverwrite", "rbRename" })
                ((CheckBox)dialog.Controls.Find(option, true)[0]).Checked = option == choice;
            ((Button)dialog.Controls.Find("btnOK", true)[0]).PerformClick();
        }
    }
}
