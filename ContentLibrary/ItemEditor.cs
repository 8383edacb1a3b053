/*
 * Edits one content library item's name, comment and Word document in an embedded Office
 * container. On Load, the container type comes from the caller's Office version. A new item then
 * starts from a blank WordML file in the temp folder, while an existing item closes the caller's
 * preview and opens the item's own file. OK checks the name, saves and closes the document, then
 * AddItem or UpdateItem sends requests through PRService. CallService leaves each reply in Acs,
 * and those methods read it straight after. On failure the document is reopened so editing can
 * continue, and FormClosed closes the file and deletes a new item's temp copy.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataControlUtility;
using DataControlUtility.Controls;
using DataStruct;
using PRApplicationlib;

namespace ContentLibrary
{
    /// <summary>
    /// 内容库条目编辑器: edits one item's name, comment and document. A new item starts from an
    /// empty document and is added under CL_EditingNode; an existing item's document is edited in
    /// place and its name and comment are stored through the service.
    /// </summary>
    public class ItemEditor : Office2007Form
    {
        #region 调用者传入的参数
        /// <summary>
        /// Chooses the path in Load, BtnOK_Click and FormClosed; when true, CL_EditingNode is the
        /// target folder, not an item.
        /// </summary>
        public bool IsNewItem = false;
        /// <summary>The folder of a new item, or the item being edited.</summary>
        public PRTreenode CL_EditingNode = null;
        /// <summary>
        /// When set, a rename is carried into every reference node under it.
        /// </summary>
        public TreeNode RootNode = null;
        /// <summary>
        /// Folder used for the rename check; when null, CL_EditingNode.Parent is used.
        /// </summary>
        public TreeNode ParentNode = null;
        /// <summary>
        /// Required for an existing item: Load opens its DataPath and BtnOK_Click compares against
        /// its DataName.
        /// </summary>
        public ItemDataInfo InItemData = null;
        public string OldDataName = null;
        public string[] DataIDList = null;
        /// <summary>Given by the library window; the editor then shows a new item in it itself.</summary>
        public ListViewEx CL_ListView = null;
        /// <summary>The caller's preview, which is closed so the item's file is free to edit.</summary>
        public OfficeContainer.OfficeContainer LibPROfficeC = null;
        /// <summary>
        /// Action ID sent with every request from this editor.
        /// </summary>
        public ActionID ActID = ActionID.CL_SERVICE_NODEOPER;
        /// <summary>The saved item's node (for an edited item, CL_EditingNode itself).</summary>
        public PRTreenode ResultNode = null;
        #endregion

        /// <summary>
        /// Author of a new item; only ShowDialogWith sets it, so a plain ShowDialog leaves it
        /// empty.
        /// </summary>
        private string Username = "";
        /// <summary>
        /// The open document: a temp file for a new item, the item's DataPath otherwise, and the
        /// new path after a rename.
        /// </summary>
        private string WorkingFile = null;
        private ActionStruct Acs;

        private LabelX labelName;
        private TextBox TxtName;
        private LabelX labelSummary;
        private TextBox TxtSummary;
        private OfficeContainer.OfficeContainer EditorOfficeC;
        private ButtonX BtnOK;
        private ButtonX BtnCancel;
        private Panel PLTop;
        private Panel PLBottom;

        public ItemEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the user name is kept; the dialog then opens as usual.
        /// </summary>
        public void ShowDialogWith(string AUsername, string AOrganization, string AProductID)
        {
            Username = AUsername;
            this.ShowDialog();
        }

        #region Windows 窗體設計工具產生的程式碼
        private void InitializeComponent()
        {
            this.PLTop = new Panel();
            this.labelName = new LabelX();
            this.TxtName = new TextBox();
            this.labelSummary = new LabelX();
            this.TxtSummary = new TextBox();
            this.EditorOfficeC = new OfficeContainer.OfficeContainer();
            this.PLBottom = new Panel();
            this.BtnOK = new ButtonX();
            this.BtnCancel = new ButtonX();
            this.PLTop.SuspendLayout();
            this.PLBottom.SuspendLayout();
            this.SuspendLayout();
            this.PLTop.Controls.AddRange(new Control[] { this.labelName, this.TxtName, this.labelSummary, this.TxtSummary });
            this.PLTop.Dock = DockStyle.Top;
            this.PLTop.Size = new System.Drawing.Size(640, 96);
            this.labelName.Location = new System.Drawing.Point(10, 10);
            this.labelName.Size = new System.Drawing.Size(90, 22);
            this.labelName.Text = "Item name:";
            this.TxtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TxtName.Location = new System.Drawing.Point(105, 10);
            this.TxtName.Name = "TxtName";
            this.TxtName.Size = new System.Drawing.Size(525, 22);
            this.labelSummary.Location = new System.Drawing.Point(10, 40);
            this.labelSummary.Size = new System.Drawing.Size(90, 22);
            this.labelSummary.Text = "Comments:";
            this.TxtSummary.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TxtSummary.Location = new System.Drawing.Point(105, 40);
            this.TxtSummary.Multiline = true;
            this.TxtSummary.Name = "TxtSummary";
            this.TxtSummary.Size = new System.Drawing.Size(525, 48);
            this.EditorOfficeC.Dock = DockStyle.Fill;
            this.EditorOfficeC.Name = "EditorOfficeC";
            this.PLBottom.Controls.AddRange(new Control[] { this.BtnOK, this.BtnCancel });
            this.PLBottom.Dock = DockStyle.Bottom;
            this.PLBottom.Size = new System.Drawing.Size(640, 40);
            this.BtnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnOK.Location = new System.Drawing.Point(464, 8);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(78, 25);
            this.BtnOK.Text = Strings.UIStr.btnOKTxt;
            this.BtnOK.Click += new EventHandler(this.BtnOK_Click);
            this.BtnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnCancel.DialogResult = DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(552, 8);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(78, 25);
            this.BtnCancel.Text = Strings.UIStr.btnCancelTxt;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.EditorOfficeC);
            this.Controls.Add(this.PLTop);
            this.Controls.Add(this.PLBottom);
            this.MinimizeBox = false;
            this.Name = "ItemEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Item Editor";
            this.Load += new EventHandler(this.ItemEditor_Load);
            this.FormClosed += new FormClosedEventHandler(this.ItemEditor_FormClosed);
            this.PLTop.ResumeLayout(false);
            this.PLBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private void ItemEditor_Load(object sender, EventArgs e)
        {
            // 与调用窗口使用同一个Office
            OfficeVersion Version = LibPROfficeC != null ? LibPROfficeC.OfficeVersion : new VersionInfo().Version;
            // Office2000 and Office2007 use the customization container; every other version uses
            // the ASCX one.
            EditorOfficeC.ContainerType = (Version == OfficeVersion.Office2000 || Version == OfficeVersion.Office2007)
                ? ContainerType.OfficeContainerCustomization : ContainerType.OfficeContainerASCX;
            EditorOfficeC.OfficeVersion = Version;
            if (IsNewItem)
            {
                // 新条目从空白文档开始
                WorkingFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Strings.ConstVariablesStr.Office2003ItemFilePostFix);
                File.WriteAllText(WorkingFile, Properties.Resources.BlankWordML);
            }
            else if (InItemData != null)
            {
                // 预览中打开的同一文件先关闭,再以可编辑方式打开
                if (LibPROfficeC != null)
                    ContentLibraryUtility.ClosePreviewWord(LibPROfficeC);
                WorkingFile = InItemData.DataPath;
                TxtName.Text = InItemData.DataName;
                // The node's Summary is preferred, and InItemData is used only when no node is
                // given.
                TxtSummary.Text = CL_EditingNode != null ? CL_EditingNode.Summary : InItemData.Summary;
            }
            // With neither a new item nor InItemData, no document is loaded.
            if (WorkingFile != null)
                EditorOfficeC.LoadOfficeDocument(WorkingFile, DocType.WordDocType, false, false);
        }

        private void ItemEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (WorkingFile != null)
                EditorOfficeC.CloseFile(WorkingFile, false);
            // Only a new item's temp file is deleted; an existing item's file belongs to the
            // library.
            if (IsNewItem && WorkingFile != null && File.Exists(WorkingFile))
                File.Delete(WorkingFile);
        }

        /// <summary>
        /// Checks the name (not empty, not too long, no forbidden characters, unique in the
        /// folder), saves the document and stores the item.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // The trimmed name is both checked and stored, so "  A  " becomes "A".
            string Name = TxtName.Text.Trim();
            string Message = null;
            // New item: the folder is the node itself. Existing item: ParentNode, or failing that
            // the node's parent.
            TreeNode Folder = IsNewItem ? CL_EditingNode : (ParentNode ?? CL_EditingNode.Parent);
            if (Name == "")
                Message = Strings.MsgBoxStr._CL_Warning_InputItemName;
            else if (Name.Length > Strings.ConstVariablesStr.ItemNameLength)
                Message = Strings.MsgBoxStr._CL_Error_ItemNameTooLong;
            else if (Name.IndexOfAny(Strings.ConstVariablesStr.ForbidChars) >= 0)
                Message = Strings.MsgBoxStr._CL_Error_ForbidCharacters;
            else if (IsNewItem ? ContentLibraryUtility.CheckRepeatName(Name, PRNodeType.Item, CL_EditingNode)
                               : ContentLibraryUtility.CheckRepeatRename(Name, InItemData.DataName, PRNodeType.Item, Folder))
                Message = Strings.MsgBoxStr._CL_ItemNameExists;
            if (Message != null)
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(Message, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                TxtName.Focus();
                return;
            }

            // Save then close, so the file on disk holds the edits before AddItem reads it or the
            // service handles it.
            EditorOfficeC.SaveFile(DocType.WordDocType);
            EditorOfficeC.CloseFile(WorkingFile, true);
            bool Saved = IsNewItem ? AddItem(Name) : UpdateItem(Name);
            if (Saved)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // The document was closed above, so it is reopened for further editing after a
                // failed save.
                EditorOfficeC.LoadOfficeDocument(WorkingFile, DocType.WordDocType, false, false);
            }
        }

        /// <summary>新条目: the service writes the saved document into the library.</summary>
        private bool AddItem(string Name)
        {
            ItemDataInfo Info = new ItemDataInfo();
            Info.DataName = Name;
            Info.Author = Username;
            // Created and modified times share one sortable timestamp string.
            Info.CreatedTime = Info.LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Info.Summary = TxtSummary.Text;
            ShareDataOperatorParam Param = new ShareDataOperatorParam();
            Param.OperateMode = ShareDataOperatorMode.AddItem;
            Param.CurrentItemDataInfo = Info;
            Param.ParentTreeNode = CL_EditingNode;
            Param.NewSummary = TxtSummary.Text;
            // The document travels as text; the temp file itself is deleted on close.
            Param.SelectXmlContent = File.ReadAllText(WorkingFile);
            if (!CallService(Param)) return false;
            // A success reply without a PRTreenode still counts as failure.
            ResultNode = Acs.Result as PRTreenode;
            if (ResultNode == null) return false;
            ResultNode.NodeType = PRNodeType.Item;
            // Index 1 is the item image in both image lists.
            ResultNode.ImageIndex = ResultNode.SelectedImageIndex = 1;
            // 内容库窗口: 条目直接加入树和列表
            if (CL_ListView != null)
            {
                CL_EditingNode.Nodes.Add(ResultNode);
                CL_EditingNode.Expand();
                ListViewItem Row;
                ContentLibraryUtility.CreateListViewItem(ResultNode, out Row);
                CL_ListView.AddItem(Row);
            }
            return true;
        }

        /// <summary>已有条目: a new name renames the item (and every reference to it); the comment and time are then stored.</summary>
        private bool UpdateItem(string Name)
        {
            // Starts as the given data and is replaced by the service reply after a rename.
            ItemDataInfo Info = InItemData;
            ShareDataOperatorParam Param = new ShareDataOperatorParam();
            // The comparison is exact, so a change of case only ("abc" to "Abc") still renames.
            if (Name != InItemData.DataName)
            {
                Param.OperateMode = ShareDataOperatorMode.UpdateNodeText;
                Param.CurrentNode = CL_EditingNode;
                Param.NewNodeText = Name;
                // The rename must succeed and return ItemDataInfo, or nothing further is stored.
                if (!CallService(Param) || !(Acs.Result is ItemDataInfo)) return false;
                Info = (ItemDataInfo)Acs.Result;
                // Later close or reload calls use the renamed file's path.
                WorkingFile = Info.DataPath;
                if (RootNode != null)
                    ContentLibraryUtility.ReNameAllRefNode(Info, ref RootNode);
                CL_EditingNode.Text = Name;
            }
            Info.LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Info.Summary = TxtSummary.Text;
            // The node carries the updated data before the EditItem request is sent.
            CL_EditingNode.Tag = Info;
            Param = new ShareDataOperatorParam();
            Param.OperateMode = ShareDataOperatorMode.EditItem;
            Param.CurrentNode = CL_EditingNode;
            Param.CurrentItemDataInfo = Info;
            Param.NewSummary = TxtSummary.Text;
            if (!CallService(Param)) return false;
            // The node's comment changes only after EditItem succeeds.
            CL_EditingNode.Summary = TxtSummary.Text;
            ResultNode = CL_EditingNode;
            return true;
        }

        /// <summary>
        /// Same request pattern as the search form, but sent with ActID.
        /// </summary>
        private bool CallService(ShareDataOperatorParam Param)
        {
            Acs = new ActionStruct();
            Acs.ActionID = ActID;
            Acs.Message = "";
            Acs.ActionState = State.Request;
            Acs.ParameterData = Param;
            new PRService().ParseService(ref Acs);
            return Acs.ActionState == State.Success;
        }
    }
}
