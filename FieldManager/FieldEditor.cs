/*
 * Edits one field's name and text value in a modal dialog and saves the change through PRService
 * requests. Before showing the dialog, the caller sets IsNewField, FMPROfficeC and FM_EditingNode.
 * FM_EditingNode is the target folder for a new field, and the field's own node (or null) for an
 * existing one. Load fills the boxes from InItemData, looking the node up from the tree's root
 * when none was given. OK validates the name, then AddField or UpdateField sends the requests.
 * Only when they succeed does OK set IsSaved, raise FieldEditedEvent and close the dialog; the
 * save has by then set ResultNode and InItemData.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DataControlUtility;
using DataStruct;
using PRApplicationlib;

namespace FieldManager
{
    /// <summary>
    /// The field editor: the name and the value of one field of the open project. A new field (IsNewField) is
    /// added under the folder FM_EditingNode; an existing one (InItemData, shown by FM_EditingNode or found under
    /// RootNode) is renamed and its value rewritten. On OK, ResultNode is the field's node in the tree and
    /// FieldEditedEvent tells the windows showing the field its new name and value.
    /// </summary>
    public class FieldEditor : Form
    {
        public delegate void FieldEditValue(EditFieldValueArgs e);
        /// <summary>
        /// Raised once per successful OK, after the save, with the saved item, the value and the
        /// name; handlers run before the dialog closes.
        /// </summary>
        public event FieldEditValue FieldEditedEvent;

        public string OldFieldName = null;
        public bool IsNewField = false;
        public DataControlUtility.Controls.ListViewEx CL_ListView = null;
        public OfficeContainer.OfficeContainer FMPROfficeC = null;
        public PRTreenode FM_EditingNode = null;
        public ItemDataInfo InItemData = null;
        public TreeNode RootNode = null;
        /// <summary>
        /// Set by AddField and UpdateField; it is meaningful only when IsSaved is true.
        /// </summary>
        public PRTreenode ResultNode = null;
        /// <summary>
        /// True only after every check has passed and the save has succeeded.
        /// </summary>
        public bool IsSaved = false;

        private TextBox TxtName = new TextBox();
        private TextBox TxtValue = new TextBox();
        private Button BtnOK = new Button();
        private Button BtnCancel = new Button();

        public FieldEditor()
        {
            Label LabName = new Label { Text = "Name:", Location = new System.Drawing.Point(12, 15), AutoSize = true };
            Label LabValue = new Label { Text = "Value:", Location = new System.Drawing.Point(12, 45), AutoSize = true };
            TxtName.Name = "TxtName";
            TxtName.SetBounds(80, 12, 320, 20);
            // MaxLength stops typing past the limit; BtnOK_Click still checks the trimmed length
            // in case the text was set in code.
            TxtName.MaxLength = Strings.ConstVariablesStr.ItemNameLength;
            TxtValue.Name = "TxtValue";
            TxtValue.SetBounds(80, 42, 320, 150);
            TxtValue.Multiline = true;
            TxtValue.ScrollBars = ScrollBars.Vertical;
            BtnOK.Name = "BtnOK";
            BtnOK.SetBounds(224, 204, 85, 25);
            BtnOK.Text = Strings.UIStr.btnOKTxt;
            // BtnOK has no DialogResult of its own, so the dialog closes only when BtnOK_Click
            // sets one and stays open after a failed check.
            BtnOK.Click += new EventHandler(BtnOK_Click);
            BtnCancel.SetBounds(315, 204, 85, 25);
            BtnCancel.Text = Strings.UIStr.btnCancelTxt;
            // Cancel closes the dialog without saving and without raising FieldEditedEvent.
            BtnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { LabName, TxtName, LabValue, TxtValue, BtnOK, BtnCancel });
            AcceptButton = BtnOK;
            CancelButton = BtnCancel;
            ClientSize = new System.Drawing.Size(412, 241);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Field Editor";
            // The boxes are filled on Load, after the caller has set the public fields.
            Load += new EventHandler(FieldEditor_Load);
        }

        public void ShowDialogWith(string AUsername, string AOrganization, string AProductID)
        {
            ShowDialog();
        }

        private void FieldEditor_Load(object sender, EventArgs e)
        {
            // A new field starts with empty boxes; an existing one is filled only when InItemData
            // is set.
            if (!IsNewField && InItemData != null)
            {
                // RootNode is the tree's top node on screen: the field is looked for from the tree's root
                TreeNode Root = RootNode;
                while (Root != null && Root.Parent != null) Root = Root.Parent;
                // Without a node from the caller, the field is found by its DataID; if it is not
                // found, FM_EditingNode stays null and OK later fails with the edit-failed message
                // because there is no folder.
                if (FM_EditingNode == null) FM_EditingNode = FindFieldNode(Root, InItemData.DataID);
                // The node's text is preferred; DataName is used only when no node was found.
                TxtName.Text = FM_EditingNode != null ? FM_EditingNode.Text : InItemData.DataName;
                TxtValue.Text = InItemData.Summary;
            }
        }

        /// <summary>
        /// Searches depth first, each parent before its children, and returns the first node whose
        /// Tag is an ItemDataInfo with that DataID; a matching node that is not a PRTreenode ends
        /// the search with null.
        /// </summary>
        private static PRTreenode FindFieldNode(TreeNode Parent, string DataID)
        {
            if (Parent == null) return null;
            foreach (TreeNode Node in Parent.Nodes)
            {
                ItemDataInfo Item = Node.Tag as ItemDataInfo;
                if (Item != null && Item.DataID == DataID) return Node as PRTreenode;
                PRTreenode Found = FindFieldNode(Node, DataID);
                if (Found != null) return Found;
            }
            return null;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Only the name is trimmed; the value is saved exactly as typed.
            string Name = TxtName.Text.Trim();
            string Value = TxtValue.Text;
            string Message = null;
            // The folder the name must be unique in: FM_EditingNode itself for a new field, and
            // its parent for an existing one.
            TreeNode Folder = IsNewField ? FM_EditingNode : FM_EditingNode == null ? null : FM_EditingNode.Parent;
            // The checks run in this order and the first failure picks the message, so an empty
            // name is reported even when no folder is set.
            if (Name == "")
                Message = Strings.MsgBoxStr._FM_Warning_InputItemName;
            else if (Name.Length > Strings.ConstVariablesStr.ItemNameLength)
                Message = Strings.MsgBoxStr._FM_Error_ItemNameTooLong;
            else if (Name.IndexOfAny(Strings.ConstVariablesStr.ForbidChars) >= 0)
                Message = Strings.MsgBoxStr._CL_Error_ForbidCharacters;
            else if (Folder == null)
                Message = Strings.MsgBoxStr._CL_Error_EditFailed;
            else if (IsNewField ? ContentLibraryUtility.CheckRepeatName(Name, PRNodeType.Item, Folder)
                                : ContentLibraryUtility.CheckRepeatRename(Name, FM_EditingNode.Text, PRNodeType.Item, Folder))
                Message = Strings.MsgBoxStr._FM_Warning_AddRepeatItemNameInOneCategory;
            else if (!(IsNewField ? AddField(Name, Value) : UpdateField(Name, Value)))
                Message = Strings.MsgBoxStr._CL_Error_EditFailed;
            // Any failure keeps the dialog open with the boxes as typed, so the user can correct
            // them and press OK again.
            if (Message != null)
            {
                PRMessageBox.Show(Message, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IsSaved = true;
            if (FieldEditedEvent != null)
                FieldEditedEvent(new EditFieldValueArgs(true, InItemData, Value, null, Name));
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Adds the field under FM_EditingNode, in the tree and in the list that shows that folder.
        /// </summary>
        private bool AddField(string Name, string Value)
        {
            string Xml;
            // Without an Office container nothing is sent and the save fails.
            if (!TransferXML(Value, out Xml)) return false;
            ShareDataOperatorParam Param = new ShareDataOperatorParam();
            Param.OperateMode = ShareDataOperatorMode.InsertXMLData;
            Param.CurrentItemDataInfo = new ItemDataInfo();
            Param.CurrentItemDataInfo.DataName = Name;
            Param.CurrentItemDataInfo.Summary = Value;
            Param.CurrentItemDataInfo.Author = Environment.UserName;
            // Both times get the same local timestamp, precise to the second.
            Param.CurrentItemDataInfo.CreatedTime = Param.CurrentItemDataInfo.LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Param.ParentTreeNode = FM_EditingNode;
            Param.SelectXmlContent = Xml;
            Param.SelectTxtContent = Value;
            // PRService routes CommonITEM_CHANGE to the project's fields; InsertXMLData is not one
            // of the modes ShareDataRequest renames, so the service receives it as it is.
            ActionStruct Acs = Send(ActionID.CommonITEM_CHANGE, Param);
            ResultNode = Acs.Result as PRTreenode;
            // ResultNode can already be set when the request failed; the false return tells OK not
            // to use it.
            if (Acs.ActionState != State.ExecuteFinished || ResultNode == null) return false;
            // The returned node is attached to the tree here, under the folder being edited.
            FM_EditingNode.Nodes.Add(ResultNode);
            // The item is taken from the node's Tag, so the event reports the item the service
            // stored.
            InItemData = ResultNode.Tag as ItemDataInfo;
            if (CL_ListView != null)
            {
                ListViewItem Row;
                // A row is added only when a list showing this folder was given.
                ContentLibraryUtility.CreateListViewItem(ResultNode, out Row);
                CL_ListView.AddItem(Row);
            }
            return true;
        }

        /// <summary>
        /// Renames the field (its files follow) and writes its new value; every node showing it is updated.
        /// </summary>
        private bool UpdateField(string Name, string Value)
        {
            ShareDataOperatorParam Param;
            ActionStruct Acs;
            TreeNode Root = FM_EditingNode;
            while (Root.Parent != null) Root = Root.Parent;
            // The node's own Tag is preferred; InItemData is used when the Tag holds no
            // ItemDataInfo.
            ItemDataInfo Item = FM_EditingNode.Tag as ItemDataInfo ?? InItemData;
            // A name equal to the node's current text skips the rename request.
            if (Name != FM_EditingNode.Text)
            {
                Param = new ShareDataOperatorParam();
                Param.OperateMode = ShareDataOperatorMode.Rename;
                Param.CurrentNode = FM_EditingNode;
                Param.NewNodeText = Name;
                // DataAccess_Operate goes to the project's fields, and the Rename mode passes
                // through ShareDataRequest unchanged.
                Acs = Send(ActionID.DataAccess_Operate, Param);
                // The service must answer with the renamed ItemDataInfo, which then replaces the
                // node's Tag.
                if (Acs.ActionState != State.ExecuteFinished || !(Acs.Result is ItemDataInfo)) return false;
                Item = (ItemDataInfo)Acs.Result;
                FM_EditingNode.Tag = Item;
                ContentLibraryUtility.ReNameAllRefNode(Item, ref Root);
            }
            // With unchanged text no file is written, even after a rename.
            if (Value != Item.Summary)
            {
                string Xml;
                if (!TransferXML(Value, out Xml)) return false;
                // A preview holding the file open would show it unchanged: it lets it go first.
                FMPROfficeC.CloseFile(Item.DataPath, false);
                // The new XML overwrites the item file before the service is told; if the request
                // below fails, the file and Item already hold the new value, and false is returned
                // after any rename above has taken effect.
                File.WriteAllText(Item.DataPath, Xml);
                Item.Summary = Value;
                Item.LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Param = new ShareDataOperatorParam();
                Param.OperateMode = ShareDataOperatorMode.Normal_Configure;
                Param.CurrentItemDataInfo = Item;
                Param.CurrentNode = FM_EditingNode;
                Param.NewSummary = FM_EditingNode.Summary;
                // Tells the project's fields about Item's new summary and modify time.
                Acs = Send(ActionID.GeneralCommand_EditDataItemInDataDetail, Param);
                if (Acs.ActionState != State.ExecuteFinished) return false;
                FM_EditingNode.Tag = Item;
            }
            // After a rename, a value change or both, the edited node is the result, and
            // InItemData follows the current item.
            ResultNode = FM_EditingNode;
            InItemData = Item;
            return true;
        }

        /// <summary>
        /// The value as the document an item file holds, made by the Office container (false without one).
        /// </summary>
        private bool TransferXML(string Value, out string Xml)
        {
            // The out value must be assigned before the ref call; it stays empty when there is no
            // container.
            Xml = "";
            return FMPROfficeC != null && FMPROfficeC.TransferXML(Value, ref Xml);
        }

        /// <summary>
        /// A new PRService per request is enough, because the services and their state live in the
        /// shared PRService.OfficeServiceTmp.
        /// </summary>
        private static ActionStruct Send(ActionID ID, ShareDataOperatorParam Param)
        {
            ActionStruct Acs = new ActionStruct();
            Acs.ActionID = ID;
            // Message starts as an empty string, so a failure without the service's own PRErrorMsg
            // gets ParseService's ErMsg instead.
            Acs.Message = "";
            // ParseService overwrites this with ExecuteFinished or ExecuteError, and the callers
            // test for ExecuteFinished.
            Acs.ActionState = State.Executing;
            Acs.ParameterData = Param;
            new PRService().ParseService(ref Acs);
            return Acs;
        }
    }
}
