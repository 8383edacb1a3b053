/*
 * Drives the field manager form's command state and its rename and open flows. SelectTypeAndMenu
 * maps the selected tree node to a selection level, and MenuToolbarControl turns that level into
 * enabled states for paired menu items and toolbar buttons. Rename starts in btnRename_Click,
 * which opens label editing in the tree or list view. FieldTreeView_AfterLabelEdit then validates
 * the trimmed label, checks for duplicate names among siblings, and sends category renames through
 * a PRService request before it updates the node's text and Tag. Double-click or Enter on a list
 * row either opens a field in a modal FieldEditor and copies the result back into the row, or
 * moves into a folder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataStruct;
using PRApplicationlib;
using PRXMLClass;
using DataControlUtility;

namespace FieldManager
{
    public partial class FieldManager : Form
    {
        #region private Methods
        /// <summary>
        /// 工具栏和菜单的控件
        /// </summary>
        /// <param name="SelectLevel">
        /// 0-没有节点被选中
        /// 1-类别节点被选中
        /// 2-字段节点被选中
        /// 3-子类别被选中
        /// 4-子类别内的字段被选中
        /// 5-文件夹（类别与字段之间）被选中
        /// 6-空白处被选中
        /// </param>
        private void MenuToolbarControl(int SelectLevel)
        {
            // Each branch writes all ten command states, so nothing carries over from the previous
            // selection. Paired names such as btItmCut and btnCut keep the menu item and the
            // toolbar button in step, while Delete, New and the properties item exist only as menu
            // items. A SelectLevel outside 0 to 6 matches no branch and leaves every control as it
            // was.
            if (SelectLevel == 0)//没有被选中的选项
            {
                btItmCut.Enabled = btnCut.Enabled = false;
                btItmPaste.Enabled = btnPaste.Enabled = false;
                btItmCopy.Enabled = btnCopy.Enabled = false;
                btItmDelete.Enabled = false;
                btItmRename.Enabled = btnRename.Enabled = false;
                btItmOpen.Enabled = btnOpen.Enabled = false;
                btItemPro.Enabled = false;

                // With nothing selected, only New and New Folder stay usable, so a top-level
                // folder can still be created.
                btItmNew.Enabled = true;
                btItmFolder.Enabled = btnNewFolder.Enabled =true;
                btItmItem.Enabled = btnNewItem.Enabled = false;
            }
            else if (SelectLevel == 1)//类别节点被选中
            {
                //剪切
                btItmCut.Enabled = btnCut.Enabled = false;
                btItmCopy.Enabled = btnCopy.Enabled = false;
                // Paste is enabled only when a Copy or Cut is pending and OriginalNode still holds
                // the source node; for example, NodeOperate Cut with OriginalNode null keeps Paste
                // off. None and any other value also keep it off.
                switch (NodeOperate)
                {
                    case TreeNodeOperate.Copy:
                        if (OriginalNode != null)
                        {
                            btItmPaste.Enabled = btnPaste.Enabled = true;
                        }
                        else
                        {
                            btItmPaste.Enabled = btnPaste.Enabled = false;
                        }                        
                        break;
                    case TreeNodeOperate.Cut:
                        if (OriginalNode != null)
                        {
                            btItmPaste.Enabled = btnPaste.Enabled = true;
                        }
                        else
                        {
                            btItmPaste.Enabled = btnPaste.Enabled = false;
                        }        
                        break;
                    case TreeNodeOperate.None:
                        btItmPaste.Enabled = btnPaste.Enabled = false;
                        break;
                    default:
                        btItmPaste.Enabled = btnPaste.Enabled = false;
                        break;
                }
                btItmDelete.Enabled = true;
                btItmRename.Enabled = btnRename.Enabled = true;

                btItemPro.Enabled = false;

                btItmOpen.Enabled = btnOpen.Enabled = false;
                // A category node accepts new fields but not new folders at this level.
                btItmNew.Enabled = true;
                btItmFolder.Enabled = btnNewFolder.Enabled = false;
                btItmItem.Enabled = btnNewItem.Enabled = true;
            }
            else if (SelectLevel == 2)  //字段节点被选中
            {
                // Field nodes form the only level where Cut, Copy, Open and Properties are
                // enabled; Paste stays off here.
                btItmCut.Enabled = btnCut.Enabled = true;
                btItmPaste.Enabled = btnPaste.Enabled = false;
                btItmCopy.Enabled = btnCopy.Enabled = true;

                btItmDelete.Enabled = true;
                btItmRename.Enabled = btnRename.Enabled = true;

                btItemPro.Enabled = true;

                btItmOpen.Enabled = btnOpen.Enabled = true;
                btItmNew.Enabled = false;
                btItmFolder.Enabled = btnNewFolder.Enabled = false;
                btItmItem.Enabled = btnNewItem.Enabled = false;
            }
            else if (SelectLevel == 3)
            {
                // Level 3 allows only New and New Folder, which matches level 0.
                btItmCut.Enabled = btnCut.Enabled = false;
                btItmPaste.Enabled = btnPaste.Enabled = false;
                btItmCopy.Enabled = btnCopy.Enabled = false;

                btItmDelete.Enabled = false;
                btItmRename.Enabled = btnRename.Enabled = false;

                btItemPro.Enabled = false;

                btItmOpen.Enabled = btnOpen.Enabled = false;
                btItmNew.Enabled = true;
                btItmFolder.Enabled = btnNewFolder.Enabled = true;
                btItmItem.Enabled = btnNewItem.Enabled = false;
            }
            else if (SelectLevel == 4)
            {
                
                // Level 4 is set by the list view handlers after they move into a folder; it
                // allows only New and New Item.
                btItmCut.Enabled = btnCut.Enabled = false;
                btItmPaste.Enabled = btnPaste.Enabled = false;
                btItmCopy.Enabled = btnCopy.Enabled = false;

                btItmDelete.Enabled = false;
                btItmRename.Enabled = btnRename.Enabled = false;

                btItemPro.Enabled = false;

                btItmOpen.Enabled = btnOpen.Enabled = false;
                btItmNew.Enabled = true;
                btItmFolder.Enabled = btnNewFolder.Enabled = false;
                btItmItem.Enabled = btnNewItem.Enabled = true;
            }
            else if (SelectLevel == 5)
            {
                // Levels 5 and 6 disable every command listed here, including New.
                btItmCut.Enabled = btnCut.Enabled = false;
                btItmPaste.Enabled = btnPaste.Enabled = false;
                btItmCopy.Enabled = btnCopy.Enabled = false;

                btItmDelete.Enabled = false;
                btItmRename.Enabled = btnRename.Enabled = false;

                btItemPro.Enabled = false;

                btItmOpen.Enabled = btnOpen.Enabled = false;
                btItmNew.Enabled = false;
                btItmFolder.Enabled = btnNewFolder.Enabled = false;
                btItmItem.Enabled = btnNewItem.Enabled = false;
            }
            else if (SelectLevel == 6)//空白处
            {
                // SelectTypeAndMenu reaches this level when it is given no node.
                btItmCut.Enabled = btnCut.Enabled = false;
                btItmPaste.Enabled = btnPaste.Enabled = false;
                btItmCopy.Enabled = btnCopy.Enabled = false;

                btItmDelete.Enabled = false;
                btItmRename.Enabled = btnRename.Enabled = false;

                btItemPro.Enabled = false;

                btItmOpen.Enabled = btnOpen.Enabled = false;
                btItmNew.Enabled = false;
                btItmFolder.Enabled = btnNewFolder.Enabled = false;
                btItmItem.Enabled = btnNewItem.Enabled = false;
            }
        }

        /// <summary>
        /// 依照所选择的节点不同设定按钮的状态
        /// </summary>
        /// <param name="PRNode">需要设置按钮状态的树节点</param>
        private void SelectTypeAndMenu(PRTreenode PRNode)
        {
            // A null node means no node is selected and maps to level 6. Item nodes map to 2.
            // Folder nodes map to 0 at tree Level 0 (the root) and to 1 further down. A node of
            // any other type matches no branch and leaves the commands unchanged; levels 3, 4 and
            // 5 are never chosen here.
            if (PRNode != null)
            {
                if (PRNode.NodeType == PRNodeType.Item)      //判断是否为字段节点，并设置按钮状态
                {
                    MenuToolbarControl(2);
                }
                else if (PRNode.NodeType == PRNodeType.Folder)    //判断是否为文件夹节点，并设置按钮状态
                {
                    if (PRNode.Level == 0)
                    {
                        MenuToolbarControl(0);
                    }
                    else
                    {
                        MenuToolbarControl(1);
                    }
                }

            }
            else
            {
                MenuToolbarControl(6);  //空白处
            }
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            //如果是TreeView有焦点
            if (FieldTreeView.Focused == true)
            {
                // The root node cannot be renamed: a message is shown and no edit starts. Any
                // other selected node gets an edit session, and its result arrives in
                // FieldTreeView_AfterLabelEdit.
                if (FieldTreeView.SelectedNode.Level == 0)
                {
                    WinAPI.SetForegroundWindow((int)this.Handle);
                    PRMessageBox.Show(Strings.MsgBoxStr._FM_Error_LoadFieldmanagerTree,
                       Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else
                {
                    // LabelEdit must be true before TreeNode.BeginEdit can start an edit.
                    FieldTreeView.LabelEdit = true;
                    FieldTreeView.SelectedNode.BeginEdit();
                }
            }
            else if (FM_ListView.Focused == true)//如果是ListView有焦点
            {
                // In the list view only the focused row is edited; with no focused row the click
                // does nothing.
                if (FM_ListView.FocusedItem != null)
                {
                    FM_ListView.FocusedItem.BeginEdit();
                    FM_ListView.Refresh();
                }                
            }
        }

        /// <summary>
        /// Validates a finished tree label edit in a fixed order: root rollback, null label, blank
        /// after trimming, too long, forbidden characters, and then duplicate names for categories.
        /// Each rejection sets CancelEdit so the old text stays. Most rejections also show a
        /// message and call BeginEdit to reopen the editor for another try.
        /// </summary>
        private void FieldTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            TreeNode EditedNode = e.Node;   //获取编辑的节点

            //强制转换PRTreenode
            PRTreenode EditedPRTreeNode = e.Node as PRTreenode;     

            //共享数据结构的相关属性
            ShareDataOperatorParam InputPara
                = new ShareDataOperatorParam();  

            // Nodes that are not a PRTreenode skip every check and reach only the shortcut-key
            // step at the end.
            if (EditedPRTreeNode != null)   //如果这个节点为一个PRTreeNode
            {
                //判断是否为根节点
                if (!e.Node.Equals(FieldTreeView.Nodes[0]))  
                {
                    // WinForms passes a null Label when the edit was cancelled or the text was
                    // left unchanged; nothing is done then, and the node keeps its text.
                    if (e.Label != null)  //判断编辑的文本是否为空
                    {
                        // TrimStart(null).TrimEnd(null) removes whitespace from both ends, so a
                        // label of three spaces counts as empty and is rejected.
                        if (e.Label.TrimStart(null).TrimEnd(null) != ""
                            && e.Label.TrimStart(null).TrimEnd(null).Length > 0)    //判断被编辑的节点的str是否为空
                        {
                            //判断被编辑节点的长度
                            if (e.Label.TrimStart(null).TrimEnd(null).Length
                                > Strings.ConstVariablesStr.FolderNameLength)
                            {
                                // The length is measured after trimming; for example, "  Sales  "
                                // is checked as 5 characters against FolderNameLength. The same
                                // limit applies to field nodes renamed through this handler.
                                e.CancelEdit = true;
                                WinAPI.SetForegroundWindow((int)this.Handle);
                                PRMessageBox.Show(Strings.MsgBoxStr._CL_Error_FolderNameTooLong,
                                    Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                                e.Node.BeginEdit();
                            }
                            else
                            {
                                // IndexOfAny returns -1 only when none of the ForbidChars appears
                                // in the trimmed label.
                                if (e.Label.TrimStart(null).TrimEnd(null).IndexOfAny(
                                    Strings.ConstVariablesStr.ForbidChars) == -1)    //判断被编辑节点的名字中是否包含特殊字符
                                {
                                    e.Node.EndEdit(false);

                                    // Folder nodes are renamed through the shared-data service
                                    // here. Every other PRTreenode type is passed to
                                    // RenameItemTreeNode together with the root node.
                                    if (EditedPRTreeNode.NodeType 
                                        == PRNodeType.Folder)   //修改类别的名字得的情形
                                    {
                                        // CheckRepeatRename receives the trimmed new name, the
                                        // current text, the Folder type and the node's Parent. A
                                        // false result lets the rename go ahead; true is handled
                                        // as a duplicate name in the else branch.
                                        if (ContentLibraryUtility.CheckRepeatRename(e.Label.TrimStart(null).TrimEnd(null),
                                            EditedPRTreeNode.Text, 
                                            PRNodeType.Folder, 
                                            EditedPRTreeNode.Parent) == false)   //判断重命名是否出现重名
                                        {
                                            string NewNodeText = e.Label;//重新得到修改的文本

                                            // Tab characters are removed before trimming, so the
                                            // text sent to the service holds no tabs; for example,
                                            // "Sa\tles " becomes "Sales".
                                            if (NewNodeText.Contains("\t"))
                                            {
                                                NewNodeText = NewNodeText.Replace("\t", "");
                                            }

                                            InputPara.CurrentNode = EditedPRTreeNode;
                                            InputPara.NewNodeText =
                                                NewNodeText.TrimStart(null).TrimEnd(null);    //修改类别表节点
                                            InputPara.OperateMode =
                                                ShareDataOperatorMode.ChangeCategoryNodeText;//设置模式为修改类别节点
                                            // The request travels as an ActionStruct. ParseService
                                            // receives it by ref, and ActionState and Result are
                                            // read back from the same struct afterwards.
                                            Acs = new ActionStruct();
                                            Acs.ActionID = ActionID.ShareDataOperator;
                                            Acs.ActionState = State.Request;
                                            Acs.ParameterData = InputPara;
                                            Prs = new PRService();
                                            Prs.ParseService(ref Acs);   //传递参数

                                            // Only a Success state that carries a CategoryInfo
                                            // result updates the node. The returned CategoryInfo
                                            // replaces the node's Tag, so later operations see the
                                            // renamed category.
                                            if (Acs.ActionState == State.Success)
                                            {
                                                CategoryInfo ResultCategoryInfo =
                                                   Acs.Result as CategoryInfo;

                                                if (ResultCategoryInfo != null)
                                                {
                                                    //修改成功后，改变节点名
                                                    EditedNode.Text = e.Label.TrimStart(null).TrimEnd(null);
                                                    // CancelEdit is set after Text is assigned, which
                                                    // stops the tree view from writing the raw,
                                                    // untrimmed e.Label over the trimmed text just set.
                                                    e.CancelEdit = true;
                                                    e.Node.Tag = ResultCategoryInfo;
                                                }
                                            }
                                            else
                                            {
                                                // Any state other than Success cancels the edit, so
                                                // the node keeps its old name and no message is
                                                // shown.
                                                e.CancelEdit = true;
                                            }
                                        }
                                        else
                                        {
                                            // A duplicate name cancels the edit, shows the typed
                                            // label with a warning, and reopens the editor.
                                            e.CancelEdit = true;
                                            WinAPI.SetForegroundWindow((int)this.Handle);
                                            PRMessageBox.Show(e.Label +
                                               Strings.MsgBoxStr._CL_Warning_RenameRepeatName,
                                               Strings.MsgBoxStr.InformationTitleMsg,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Information);
                                            e.Node.BeginEdit();
                                            //重名返回
                                        }

                                    }
                                    else
                                    {
                                        //修改文件夹类节点的名字
                                        RenameItemTreeNode(e,
                                            e.Node,
                                            FieldTreeView.Nodes[0]);
                                    }

                                }
                                else//若输入的文字中包含特殊符号，则禁止输入
                                {
                                    // The rejected text is discarded and the editor is reopened so
                                    // a new name can be typed.
                                    e.CancelEdit = true;
                                    WinAPI.SetForegroundWindow((int)this.Handle);
                                    PRMessageBox.Show(Strings.MsgBoxStr._CL_Error_ForbidCharacters,
                                        Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                                    e.Node.BeginEdit();
                                }
                            }
                        }
                        else//如果字符串为空
                        {
                            // The message for a blank label depends on the Tag type: CategoryInfo
                            // gets the folder message and ItemDataInfo gets the field message. A
                            // Tag of any other type gets no message, but the editor is still
                            // reopened.
                            e.CancelEdit = true;

                            if (e.Node.Tag is CategoryInfo)
                            {
                                WinAPI.SetForegroundWindow((int)this.Handle);
                                PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_FolderNameNull,
                                    Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                            }
                            else if (e.Node.Tag is ItemDataInfo)
                            {
                                WinAPI.SetForegroundWindow((int)this.Handle);
                                PRMessageBox.Show(Strings.MsgBoxStr._FM_Warning_FieldNameNull,
                                    Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                            }

                            e.Node.BeginEdit();
                        }
                    }
                }
                else//根节点回滚
                {
                    // The root is never renamed here; cancelling restores its text.
                    e.CancelEdit = true;
                }
            }
            // Shortcut keys are re-enabled on every exit path that does not reopen the editor,
            // including the root rollback and the null label case.
            if (!e.Node.IsEditing)
                ISCManager.EnableShortCutKey();
        }

        #region 字段管理器  

        /// <summary>
        /// 增加ListView的显示
        /// </summary>
        /// <param name="NewName">增加的Name</param>
        /// <param name="e"></param>
        private void ReFillListView(string NewName, MouseEventArgs e)
        {
            // The row is looked up from the mouse coordinates in e, so e must come from the event
            // that hit the row being renamed. Only column 0 (the name) is rewritten.
            ListViewItem Selecteditem = this.FM_ListView.GetItemAt(e.X, e.Y);
            Selecteditem.SubItems[0].Text = NewName;
            this.FM_ListView.Refresh();
        }        
        #endregion


        #endregion

        #region ListView events
        private void FM_ListView_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void FM_ListView_MouseDoubleClick(object sender, MouseEventArgs e)  //打开字段
        {
            ListViewItem Selecteditem;
            PRTreenode SelectPRNode;
            // Only a left double-click on a row whose Tag is a PRTreenode does anything.
            if (e.Button == MouseButtons.Left)
            {
                Selecteditem = FM_ListView.GetItemAt(e.X, e.Y);
                if (Selecteditem != null)
                {
                    SelectPRNode = Selecteditem.Tag as PRTreenode;
                    if (SelectPRNode != null)
                    {
                        if (SelectPRNode.NodeType == PRNodeType.Item)  //字段
                        {
                            FieldEditor MyFieldEditor = new FieldEditor();
                            string[] ExistFieldNames
                                = new string[FM_ListView.Items.Count];

                            // The loop copies the Name of every row with a non-empty Name into the
                            // front of ExistFieldNames. For example, five rows of which three are
                            // named fill slots 0 to 2 and leave slots 3 and 4 null.
                            int k = 0;
                            foreach (ListViewItem item in FM_ListView.Items)
                            {
                                if (item.Name != "")//过滤序号
                                {
                                    ExistFieldNames[k] = item.Name;
                                    k++;     //遍历递增
                                }
                            }

                            //绑定事件，用于编辑完成后返回数据项的结构类型
                            MyFieldEditor.FieldEditedEvent +=
                                new FieldEditor.FieldEditValue(FieldEditfrm_FieldEditedEvent);

                            string Oldname = Selecteditem.SubItems[0].Text;         //获取名字

                            // The editor is given the current name, and IsNewField is set to false
                            // because this is an existing field. It also gets the list view for
                            // name checks, the office control, the node with its ItemDataInfo, and
                            // the tree root.
                            MyFieldEditor.OldFieldName = Oldname;       //传递参数的旧名字
                            MyFieldEditor.IsNewField = false;
                            MyFieldEditor.CL_ListView = FM_ListView;//判断名字是否存在的listview控件
                            MyFieldEditor.FMPROfficeC = FieldOfficeC;//word控件
                            MyFieldEditor.FM_EditingNode = SelectPRNode;//点击打开编辑的节点
                            MyFieldEditor.InItemData
                                = SelectPRNode.Tag as ItemDataInfo;//点击打开编辑的数据项信息
                            MyFieldEditor.RootNode
                                = FieldTreeView.Nodes[0];   //判断Node类型的根类型

                            WinAPI.SetForegroundWindow((int)this.Handle);
                            // ShowDialog blocks until the editor closes; the handler subscribed
                            // above can run while the editor is open.
                            MyFieldEditor.ShowDialog();

                            if (MyFieldEditor.DialogResult == DialogResult.OK)
                            {
                                // On OK the editor's ResultNode replaces the old node. Its
                                // ItemDataInfo fills columns 0 to 2 with the name, created time
                                // and last modified time, and the row's Tag points to the new
                                // node.
                                SelectPRNode = MyFieldEditor.ResultNode;

                                ItemDataInfo SelectedItemData = SelectPRNode.Tag as ItemDataInfo;
                                Selecteditem.SubItems[0].Text
                                    = SelectedItemData.DataName;
                                Selecteditem.SubItems[1].Text
                                    = SelectedItemData.CreatedTime;
                                Selecteditem.SubItems[2].Text
                                    = SelectedItemData.LastModifyTime;
                                Selecteditem.Tag = SelectPRNode;
                                FM_ListView.Refresh();
                            }
                        }
                        else if (SelectPRNode.NodeType == PRNodeType.Folder)
                        {
                            // SelectedNode is cleared first so that assigning the folder always
                            // counts as a change, and the tree raises its selection events even
                            // when that folder was already selected. The command state is then set
                            // to level 4.
                            this.FieldTreeView.SelectedNode = null;
                            this.FieldTreeView.SelectedNode = SelectPRNode;
                            this.FM_ListView.Refresh();
                            MenuToolbarControl(4);
                        }
                    }
                }
            }
        }

        //回车
        private void FM_ListView_KeyPress(object sender, KeyPressEventArgs e)
        {
            ListViewItem Selecteditem;
            PRTreenode SelectPRNode;
            // Enter on the focused row repeats the double-click behaviour, but it uses FocusedItem
            // instead of the row under the mouse.
            if (e.KeyChar == Strings.ConstVariablesStr.EnterR)
            {
                Selecteditem = FM_ListView.FocusedItem;
                if (Selecteditem != null)
                {
                    SelectPRNode = Selecteditem.Tag as PRTreenode;
                    if (SelectPRNode != null)
                    {
                        if (SelectPRNode.NodeType == PRNodeType.Item)  //字段
                        {
                            FieldEditor MyFieldEditor = new FieldEditor();
                            string[] ExistFieldNames
                                = new string[FM_ListView.Items.Count];     
                            // This collects the names the same way as the double-click handler,
                            // packing the non-empty Names at the front of the array.
                            int k = 0;
                            foreach (ListViewItem item in FM_ListView.Items)
                            {
                                if (item.Name != "")//过滤序号
                                {
                                    ExistFieldNames[k] = item.Name;
                                    k++;     //遍历递增
                                }
                            }

                            //绑定事件，用于编辑完成后返回数据项的结构类型
                            MyFieldEditor.FieldEditedEvent +=
                                new FieldEditor.FieldEditValue(FieldEditfrm_FieldEditedEvent);

                            string Oldname = Selecteditem.SubItems[0].Text;    //获取名字
                            MyFieldEditor.OldFieldName = Oldname;       //传递参数的旧名字
                            MyFieldEditor.IsNewField = false;
                            MyFieldEditor.CL_ListView = FM_ListView;    //判断名字是否存在的listview控件
                            MyFieldEditor.FMPROfficeC = FieldOfficeC;   //word控件
                            MyFieldEditor.FM_EditingNode = SelectPRNode;    //点击打开编辑的节点
                            MyFieldEditor.InItemData
                                = (SelectPRNode.Tag as ItemDataInfo);      //点击打开编辑的数据项信息
                            MyFieldEditor.RootNode
                                = FieldTreeView.Nodes[0];     //判断Node类型的根类型

                            WinAPI.SetForegroundWindow((int)this.Handle);
                            MyFieldEditor.ShowDialog();

                            if (MyFieldEditor.DialogResult == DialogResult.OK)
                            {
                                // As with double-click, the result node rewrites the row's three
                                // columns and its Tag.
                                SelectPRNode = MyFieldEditor.ResultNode;

                                ItemDataInfo SelectedItemData = SelectPRNode.Tag as ItemDataInfo;
                                Selecteditem.SubItems[0].Text
                                    = SelectedItemData.DataName;
                                Selecteditem.SubItems[1].Text
                                    = SelectedItemData.CreatedTime;
                                Selecteditem.SubItems[2].Text
                                    = SelectedItemData.LastModifyTime;
                                Selecteditem.Tag = SelectPRNode;
                                FM_ListView.Refresh();
                            }
                        }
                        else if (SelectPRNode.NodeType == PRNodeType.Folder)
                        {
                            // This moves into the folder the same way as the double-click handler:
                            // clear the selection, reselect the folder, then apply command level
                            // 4.
                            this.FieldTreeView.SelectedNode = null;
                            this.FieldTreeView.SelectedNode = SelectPRNode;
                            this.FM_ListView.Refresh();
                            MenuToolbarControl(4);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
