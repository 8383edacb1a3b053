/*
 * Builds and maintains the form's DotNetBar navigation pane of data fields. A category tree loaded
 * from a service becomes one button and one panel per category node, and each panel holds a
 * DataGridViewX with rows for the field nodes. DD_LoadPRPane asks PRService for the tree and
 * checks item files through ContentLibraryUtility. It then clears the pane and rebuilds it through
 * the DD_InitNavigationPaneByTree overloads, which call DD_CreateButtonItem, DD_CreatePanePanel,
 * DD_CreateDGVRow and DD_CreateNavigationPane. The pane's Tag holds the loaded root node, and
 * DGVTmp, GlbNavMouseDownBtnItem and PRPaneMouseClickPoint record the last clicked button, grid
 * and point. Later edits find grid rows by the DataID of the ItemDataInfo reached through each
 * row's Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Controls;

using DataStruct;
using OfficeContainer;
using DataControlUtility;
using ContentLibrary;
using FieldManager;
using Microsoft.Win32;




namespace PowerReuseForOffice2007
{
    /// <summary>
    /// The PowerReuse.NET application form
    /// </summary>
    public partial class PowerReuseForm : System.Windows.Forms.Form
    {
        #region Methods in NavigationPane

        /// <summary>
        /// Init the PR Pane data from PR Library
        /// </summary>
        /// <returns></returns>
        private bool DD_LoadPRPane()
        {
            // Stays false unless the service reports Success with a non-null Result. It becomes
            // true even when the result is not a PRTreenode, because LoadPRDataSetting and the
            // assignment below sit outside the rebuild block.
            bool blnRes = false;

            #region Collect node information for each object

            // The empty root category node is the container the service is asked to fill. It is
            // set on the pane's Tag before the call, so the Tag still points to it if the load
            // fails.
            TreeNode PRRootNode = new PRTreenode(PRNodeType.CategoryNode, "RootNode", "", "", "");
            
            Object ParentInfo = PRRootNode;

            ShareDataOperatorParam PRSeviceParam = new ShareDataOperatorParam();

            // LoadToTreeNode mode, together with RootTreeNode, tells the service to load the
            // library into the given root node.
            PRSeviceParam.OperateMode = ShareDataOperatorMode.LoadToTreeNode;
            PRSeviceParam.RootTreeNode = ParentInfo as PRTreenode;
            this.PRNavigationPane.Tag = ParentInfo;

            #endregion
            // Acs and Prs are form fields, so the last request and service object stay reachable
            // after this method returns. ParseService takes Acs by ref and reports back through
            // ActionState and Result.
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.DD_LoadPRPane;
            Acs.Message = "";
            Acs.ActionState = State.Request;
            Acs.ParameterData = PRSeviceParam;

            Prs = new PRApplicationlib.PRService();
            Prs.ParseService(ref Acs);
            // Any state other than Success, or a null Result, leaves the pane as it was and
            // returns false.
            if (Acs.ActionState == State.Success)
            {
                if (Acs.Result != null)
                {
                    TreeNode ResultNode = Acs.Result as TreeNode;
                    TreeView Tree = new TreeView();
                    Tree.Nodes.Add(ResultNode);

                    this.PRNavigationPane.TitlePanel.Text = Strings.MsgBoxStr._PR_DataFields;

                    #region Rearrange PR NavigationPane

                    // The as cast yields null for a result that is not a PRTreenode, and then the
                    // whole rebuild below is skipped.
                    PRTreenode TempTreeNode = ResultNode as PRTreenode;

                    //Delete item from Hard disk
                    if (TempTreeNode != null)
                    {
                        List<TreeNode> Lst = null;
                        string ReturnMessage = null;
                        ActionID ItemID = ActionID.DD_LoadPRPane;

                        //Update data source
                        if (ContentLibraryUtility.CheckItemFile(ref ResultNode, ref Lst, ItemID, out ReturnMessage))
                        {
                            WinAPI.SetForegroundWindow((int)(this.Handle));

                            if (!string.IsNullOrEmpty(ReturnMessage))
                            PRMessageBox.Show(Strings.MsgBoxStr._Error_DeleteFieldFromhardDisk, Strings.MsgBoxStr.InformationTitleMsg,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        //Load Pane Again
                        for (int intIndex = this.PRNavigationPane.Controls.Count - 1; intIndex >= 0; intIndex--)
                        {
                            if (this.PRNavigationPane.Controls[intIndex] is NavigationPanePanel)
                            {
                                this.PRNavigationPane.Controls.RemoveAt(intIndex);
                            }
                        }

                        if (this.PRNavigationPane.Items.Count > 0)
                        {
                            // Buttons are also removed from the end, so the pane has no items
                            // before the rebuild adds new ones.
                            for (int i = this.PRNavigationPane.Items.Count - 1; i >= 0; i--)
                            {
                                this.PRNavigationPane.Items.RemoveAt(i);
                            }
                        }


                        // Uses the two-argument overload, which makes one button and panel per
                        // direct category child of the root and fills each grid only from that
                        // category's direct children.
                        DD_InitNavigationPaneByTree(ref TempTreeNode, ref PRNavigationPane);
                        this.PRNavigationPane.Tag = ResultNode;
                        // The navigation bar is laid out again after its items were replaced, so
                        // the new buttons show.
                        this.PRNavigationPane.NavigationBar.RecalcLayout();

                        // Focuses the first control of the selected panel, which is normally its
                        // grid, so keyboard input goes there.
                        if (this.PRNavigationPane != null && this.PRNavigationPane.SelectedPanel != null &&
                            this.PRNavigationPane.SelectedPanel.Controls.Count > 0)
                        {
                            this.PRNavigationPane.SelectedPanel.Controls[0].Focus();
                        }

                        //Check current tabitem. If it is from Login, then refresh the toolbar manually
                        if (this.PRTab.SelectedTab == this.DataTab)
                        {
                            //PR Pane
                            DD_MenuToolbarControl();
                        }
                        else
                        {
                            // Outside the data tab, the toolbar state follows the node selected in
                            // the library tree instead.
                            MenuToolbarControl(this.LibrarytreeView.SelectedNode as PRTreenode);
                        }
                    }
                    #endregion

                    LoadPRDataSetting();

                    blnRes = true;
                }
            }
            return blnRes;
        }

        /// <summary>
        /// Close the PR Pane
        /// </summary>
        /// <returns></returns>
        private bool DD_ClosePRPane()
        {
            // blnRes is never changed, so this method returns false in every case.
            bool blnRes = false;
            // Same clearing as in DD_LoadPRPane. The pane's Tag is not reset here, so it still
            // refers to the last loaded tree.
            for (int intIndex = this.PRNavigationPane.Controls.Count - 1; intIndex >= 0; intIndex--)
            {
                if (this.PRNavigationPane.Controls[intIndex] is NavigationPanePanel)
                {
                    this.PRNavigationPane.Controls.RemoveAt(intIndex);
                }
            }

            if (this.PRNavigationPane.Items.Count > 0)
            {
                for (int i = this.PRNavigationPane.Items.Count - 1; i >= 0; i--)
                {
                    this.PRNavigationPane.Items.RemoveAt(i);
                }
            }

            this.PRNavigationPane.TitlePanel.Text = Strings.MsgBoxStr._PR_DataFields;
            this.PRNavigationPane.NavigationBar.RecalcLayout();

            return blnRes;
        }

        /// <summary>
        /// Create PR Pane Layout by PR Library Contents
        /// </summary>
        /// <param name="PRNode"></param>
        /// <param name="TempButton"></param>
        /// <param name="PanePanel"></param>
        public void DD_InitNavigationPaneByTree(ref PRTreenode PRNode, ButtonItem TempButton, NavigationPanePanel PanePanel)
        {
            // DGV is set only when a field node adds a row, and it is reset to null for each
            // category, so a category never re-adds a grid.
            DataGridViewX DGV = null;

            // foreach casts every child to PRTreenode and throws on any other node type, while the
            // other overloads skip such children through an as cast.
            foreach (PRTreenode Node in PRNode.Nodes)
            {
                    if (Node.NodeType == PRNodeType.CategoryNode)
                    {
                        // A category node replaces the button and panel for itself and for the
                        // siblings that follow it. The recursion below receives them, so nested
                        // fields land in the grid of the nearest category above them.
                        TempButton = DD_CreateButtonItem(Node);
                        PanePanel = DD_CreatePanePanel(Node, -1, TempButton);
                        DGV = null;
                    }
                    else
                    {
                        // Non-category nodes add a row to the grid that DD_CreatePanePanel put
                        // first in the current panel. Without such a panel the row is dropped.
                        if (PanePanel != null && PanePanel.Controls.Count > 0)
                        {
                            DGV = PanePanel.Controls[0] as DataGridViewX;
                            DD_CreateDGVRow(Node, ref DGV);
                        }
                    }

                    #region Rearrange Pane, add the DataGridView to its child
                    // Runs for every node, field nodes included. For a field node it removes and
                    // adds again the current panel and button, which moves them to the end of the
                    // pane's collections.
                    DD_CreateNavigationPane(ref PRNavigationPane, TempButton, PanePanel);

                    if (Node.Nodes.Count > 0)
                    {
                        PRTreenode NextPRNode = Node;
                        DD_InitNavigationPaneByTree(ref NextPRNode, TempButton, PanePanel);
                    }

                    // DGV was taken from this panel's own Controls, so this passes back a grid the
                    // panel already holds.
                    if (DGV != null)
                    {
                        PanePanel.Controls.Add(DGV);
                    }
                    #endregion
            }
        }

        /// <summary>
        /// Create PR Pane Layout by PR Library Contents on the given pane
        /// </summary>
        /// <param name="PRNode"></param>
        /// <param name="TempButton"></param>
        /// <param name="PanePanel"></param>
        /// <param name="NavPane"></param>
        public void DD_InitNavigationPaneByTree(ref PRTreenode PRNode, ButtonItem TempButton, NavigationPanePanel PanePanel, ref NavigationPane NavPane)
        {
            // Works like the overload above but builds into the given pane. It handles only
            // CategoryNode and SingleLineNode, skips children that are not PRTreenode, and re-adds
            // the grid before recursing rather than after.
            DataGridViewX DGV = null;

                if (PRNode != null)
                {
                    for (int intIndex = 0; intIndex < PRNode.Nodes.Count; intIndex++)
                    {
                        PRTreenode Node = PRNode.Nodes[intIndex] as PRTreenode;
                        if (Node != null)
                        {
                            switch (Node.NodeType)
                            {
                                // A new category resets DGV, so the grid built inside the new
                                // panel is not added to it a second time.
                                case PRNodeType.CategoryNode:
                                    TempButton = DD_CreateButtonItem(Node);
                                    PanePanel = DD_CreatePanePanel(Node, -1, TempButton);
                                    DGV = null;
                                    break;
                                case PRNodeType.SingleLineNode:
                                    // The row goes to the current panel's first control. When no
                                    // panel with a control has been made yet, the field is
                                    // dropped.
                                    if (PanePanel != null && PanePanel.Controls.Count > 0)
                                    {
                                        DGV = PanePanel.Controls[0] as DataGridViewX;
                                        DD_CreateDGVRow(Node, ref DGV);
                                    }
                                    break;
                            }

                            // Other node types change nothing in the switch, and DGV keeps
                            // whatever value it last had.
                            DD_CreateNavigationPane(ref NavPane, TempButton, PanePanel);
                            if (DGV != null)
                            {
                                PanePanel.Controls.Add(DGV);
                            }

                            if (Node.Nodes.Count > 0)
                            {
                                PRTreenode NextPRNode = Node;
                                DD_InitNavigationPaneByTree(ref NextPRNode, TempButton, PanePanel, ref NavPane);
                            }
                        } // Node != null
                    }
                }
        }

        /// <summary>
        /// Create PR Pane Layout by PR Library Contents (This method is created of install only)
        /// </summary>
        /// <param name="PRNode"></param>
        /// <param name="NavPane"></param>
        public void DD_InitNavigationPaneByTree(ref PRTreenode PRNode, ref NavigationPane NavPane)
        {
            // Button and panel start as null and only category nodes set them, so this overload
            // expects categories as direct children of PRNode.
            ButtonItem TempButton = null;
            NavigationPanePanel PanePanel = null;

            DataGridViewX DGV = null;

            if (PRNode != null)
            {
                for (int intIndex = 0; intIndex < PRNode.Nodes.Count; intIndex++)
                {
                    PRTreenode Node = PRNode.Nodes[intIndex] as PRTreenode;
                    if (Node != null)
                    {
                        // Only category children become buttons. Their direct children become grid
                        // rows, and nothing deeper is walked, because this overload does not
                        // recurse.
                        if (Node.NodeType == PRNodeType.CategoryNode)
                        {

                            TempButton = DD_CreateButtonItem(Node);
                            
                            //By row is not avaliable reason is that a treeviewnode didnt clone the row info
                            DGV = new DataGridViewX(); 

                            //Use Contents not Text Title as its titile
                            DGV = DD_CreateDataGridViewTable(Node.Text, Node.Tag);
                            if (Node.Nodes.Count > 0)
                            {
                                for (int j = 0; j < Node.Nodes.Count; j++)
                                {
                                    if (DGV != null)
                                    {
                                        // This is a direct cast, so a child that is not a
                                        // PRTreenode throws InvalidCastException.
                                        PRTreenode NodeTreeNote = (PRTreenode)Node.Nodes[j];
                                        DD_CreateDGVRow(NodeTreeNote, ref DGV);
                                    }
                                }
                            }
                            // If no grid was built, PanePanel keeps the previous category's panel,
                            // or null for the first category, and that value is passed on below.
                            if (DGV != null)
                            {
                                PanePanel = DD_CreatePanePanel(Node, -1, TempButton, DGV);
                            }
                            DD_CreateNavigationPane(ref NavPane, TempButton, PanePanel);

                            // Runs after each category. The focus set for the last category is the
                            // one left in place.
                            if (NavPane != null && NavPane.SelectedPanel != null)
                            {
                                if (NavPane.SelectedPanel.Controls.Count > 0)
                                {
                                    NavPane.SelectedPanel.Controls[0].Focus();
                                }
                            }
                        }
                    }
                }
            }           
        }

        /// <summary>
        /// Add a PanePanel to the controls of PR Pane
        /// </summary>
        /// <param name="PRPane"></param>
        /// <param name="ButtonItm"></param>
        /// <param name="PanePanel"></param>
        private void DD_CreateNavigationPane(ref NavigationPane PRPane, BaseItem ButtonItm, Control PanePanel)
        {
            // Removing and then adding moves a panel or button that is already present to the end,
            // so neither collection ever holds it twice. For example, with panels A and B present,
            // a call with A leaves the order B, A.
            if (!PRPane.Controls.Contains(PanePanel))
            {
                PRPane.Controls.Add(PanePanel);
            }
            else
            {
                PRPane.Controls.Remove(PanePanel);
                PRPane.Controls.Add(PanePanel);
            }
            if (!PRPane.Items.Contains(ButtonItm))
            {
                PRPane.Items.Add(ButtonItm);
            }
            else
            {
                PRPane.Items.Remove(ButtonItm);
                PRPane.Items.Add(ButtonItm);
            }
            // Every call sets the same fixed layout, size and style on the whole pane, so these
            // values replace the designer settings each time a category is added.
            PRPane.Dock = DockStyle.Fill;
            PRPane.ItemPaddingBottom = 2;
            PRPane.ItemPaddingTop = 2;
            PRPane.Location = new Point(1, 1);
            PRPane.Name = "PRNavigationPane";
            PRPane.NavigationBarHeight = 137;
            PRPane.Padding = new Padding(1);
            PRPane.Size = new Size(254, 564);
            PRPane.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            PRPane.TabIndex = 0;
            // 
            // 
            // PRPane.TitlePanel
            // 
            PRPane.TitlePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            PRPane.TitlePanel.Dock = DockStyle.Top;
            PRPane.TitlePanel.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            PRPane.TitlePanel.Location = new Point(1, 1);
            PRPane.TitlePanel.Name = "Data Fields";
            PRPane.TitlePanel.Size = new Size(252, 24);
            PRPane.TitlePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            PRPane.TitlePanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            PRPane.TitlePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            PRPane.TitlePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            PRPane.TitlePanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            PRPane.TitlePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            PRPane.TitlePanel.Style.GradientAngle = 90;
            PRPane.TitlePanel.Style.MarginLeft = 4;
            PRPane.TitlePanel.TabIndex = 0;
            
            PRPane.ConfigureItemVisible = false;
            // Each call adds one more subscription to both events. The repeated LocalizeString
            // calls set the same values, and PRPane_ItemClick has an empty body.
            PRPane.NavigationBar.LocalizeString += new DevComponents.DotNetBar.DotNetBarManager.LocalizeStringEventHandler(NavigationBar_LocalizeString);
            PRPane.ConfigureItemVisible = true;
            

            PRPane.ItemClick += new EventHandler(PRPane_ItemClick);

        }
        /// <summary>
        /// Localize the strings of the PR Pane navigation bar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NavigationBar_LocalizeString(object sender, DevComponents.DotNetBar.LocalizeEventArgs e)
        {
            // Three navigation bar keys get texts from the application's string resources.
            if (e.Key == DevComponents.DotNetBar.LocalizationKeys.NavBarShowMoreButtons)
            {
                e.LocalizedValue = Strings.MsgBoxStr._PR_NavBarShowMoreButtons;
            }
            if (e.Key == DevComponents.DotNetBar.LocalizationKeys.NavBarShowFewerButtons)
            {
                e.LocalizedValue = Strings.MsgBoxStr._PR_NavBarShowFewerButtons;
            }
            if (e.Key == DevComponents.DotNetBar.LocalizationKeys.NavBarOptions)
            {
                e.LocalizedValue = Strings.MsgBoxStr._PR_NavBarOptions;
            }                    
            // Handled is set for every key, including keys not matched above, whose LocalizedValue
            // is left as the library supplied it.
            e.Handled = true;
        }

        /// <summary>
        /// Can not be used
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PRPane_ItemClick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Create a PanePanel obj with no datagridview(used for create treenode)
        /// </summary>
        /// <param name="Node"></param>
        /// <param name="TabIndex"></param>
        /// <param name="ParentItem"></param>
        /// <returns></returns>
        private NavigationPanePanel DD_CreatePanePanel(TreeNode Node, int TabIndex, ButtonItem ParentItem)
        {
            // Always adds a grid built from the node as the panel's first control. The tree-walk
            // overloads and DD_UpdatePRPane rely on this when they read Controls[0] as the grid.
            NavigationPanePanel TempPanel = new NavigationPanePanel();
                TempPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
                TempPanel.Dock = DockStyle.Fill;
                TempPanel.Location = new Point(1, 1);
                TempPanel.Text = Node.Text;
                TempPanel.ParentItem = ParentItem;
                TempPanel.Size = new Size(252, 562);
                TempPanel.Style.Alignment = StringAlignment.Center;
                TempPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
                TempPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
                TempPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                TempPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
                TempPanel.Style.GradientAngle = 90;

                //Create title- control "Desccription", and its datagridview
                TempPanel.Controls.Add(DD_CreateDataGridViewTable(Node.Text, Node));
                // A value of -1 keeps the default TabIndex, and every caller shown passes -1.
                if (TabIndex != -1)
                {
                    TempPanel.TabIndex = TabIndex;
                }
            return TempPanel;
        }

        /// <summary>
        /// Create a PanePanel obj with datagridview(used for install pr library)
        /// </summary>
        /// <param name="Node"></param>
        /// <param name="TabIndex"></param>
        /// <param name="ParentItem"></param>
        /// <returns></returns>
        private NavigationPanePanel DD_CreatePanePanel(TreeNode Node, int TabIndex, ButtonItem ParentItem, DataGridViewX DGV)
        {
            // Styled the same as the overload above but holds the grid it is given. With a null
            // grid the panel has no controls, and the Controls[0] lookups elsewhere then find
            // nothing.
            NavigationPanePanel TempPanel = new NavigationPanePanel();
                TempPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
                TempPanel.Dock = DockStyle.Fill;
                TempPanel.Location = new Point(1, 1);
                TempPanel.Text = Node.Text;
                TempPanel.ParentItem = ParentItem;
                TempPanel.Size = new Size(252, 562);
                TempPanel.Style.Alignment = StringAlignment.Center;
                TempPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
                TempPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
                TempPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                TempPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
                TempPanel.Style.GradientAngle = 90;
                if (DGV != null)
                {
                    TempPanel.Controls.Add(DGV);
                }
                if (TabIndex != -1)
                {
                    TempPanel.TabIndex = TabIndex;
                }
            return TempPanel;
        }
        
        /// <summary>
        /// Create Button
        /// </summary>
        /// <param name="BarName"></param>
        /// <returns></returns>
        private NavigationBar DD_CreateNavigationBar(string BarName)
        {
            NavigationBar Bar = null;
            // A null name yields a null bar. Otherwise the name is used for both Name and Text.
            if (BarName != null)
            {
                Bar = new NavigationBar();

                Bar.BackgroundStyle.BackColor1.Color = System.Drawing.SystemColors.Control;
                Bar.BackgroundStyle.Border = DevComponents.DotNetBar.eBorderType.Sunken;
                Bar.BackgroundStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;

                Bar.ItemPaddingBottom = 2;
                Bar.ItemPaddingTop = 2;                
                Bar.Name = BarName;                
                Bar.Size = new Size(75, 34);                
                Bar.TabIndex = 9;
                Bar.Text = BarName;                
            }
            return Bar;
        }

        /// <summary>
        /// Create a ButtonItem based on a treeview;s node
        /// </summary>
        /// <param name="Node"></param>
        /// <returns></returns>
        private ButtonItem DD_CreateButtonItem(TreeNode Node)
        {
            ButtonItem TempItem = null;
            // Returns null for a null node. Each new button starts checked and shares the "navBar"
            // option group with the others.
            if (Node != null)
            {
                TempItem = new ButtonItem();
                TempItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                TempItem.Checked = true;
                TempItem.ImagePaddingHorizontal = 8;
                TempItem.OptionGroup = "navBar";
                TempItem.Text = Node.Text;
                // Tag keeps the source node. DD_GetPRButtonItemByTreeNode later reads it to
                // compare category IDs.
                TempItem.Tag = Node;
                TempItem.MouseDown += new MouseEventHandler(TempItem_MouseDown);
                TempItem.Click += new EventHandler(DD_TempItem_Click);
                TempItem.MouseMove += new MouseEventHandler(TempItem_MouseMove);
            }
            return TempItem;
        }

        /// <summary>
        /// The mouse function of Item on event MouseMove.
        /// It is used be abandon currently
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TempItem_MouseMove(object sender, MouseEventArgs e)
        {
            ButtonItem CurButton = (ButtonItem)sender;

        }

        /// <summary>
        /// Highlight the clicked PR Pane item and focus its panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DD_TempItem_Click(object sender, EventArgs e)
        {
            // This is a hard cast, so a sender that is not a ButtonItem throws before the null
            // check. A checked button turns orange and an unchecked one turns blue.
            ButtonItem CurButton = (ButtonItem)sender;
            if (CurButton != null)
            {
                if (CurButton.Checked)
                {
                    CurButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
                }
                else
                {
                    CurButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;

                }

                //panel 
                NavigationPanePanel PanePanel = this.PRNavigationPane.GetPanel(CurButton);
                if (PanePanel != null && PanePanel.Controls.Count > 0)
                {
                    PanePanel.Controls[0].Focus();

                    DD_MenuToolbarControl();
                    DGVTmp = PanePanel.Controls[0] as DataGridViewX;
                }
            }
        }


        /// <summary>
        /// Get mouse function from PR pane item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TempItem_MouseDown(object sender, MouseEventArgs e)
        {
            // The as cast may give null, and that value is still stored on a right click.
            ButtonItem TempBtnItm = sender as ButtonItem;
            if (e.Button == MouseButtons.Right)
            {
                // The right-clicked button is stored before the menu opens. The point stored
                // afterwards uses the event's X and Y, not the screen cursor position used to
                // place the popup.
                GlbNavMouseDownBtnItem = TempBtnItm;
                RightMenuPopUp(sender, e);

                PRPaneMouseClickPoint = new Point(e.X, e.Y);
            }
        }

        /// <summary>
        /// Right menu popup form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RightMenuPopUp(object sender, MouseEventArgs e)
        {
            // The popup menu is created once on first use. Its style is set and it is registered
            // with the bar manager each time it is shown.
            if (NavPanePopupItem == null)
            {
                CreatePanePopupMenu();
            }

            NavPanePopupItem.Style = VersionControl.FormStyle;
            dotNetBarManager1.RegisterPopup(NavPanePopupItem);
            // Cursor.Position is in screen coordinates, which PopupMenu receives directly.
            int x = System.Windows.Forms.Cursor.Position.X;
            int y = System.Windows.Forms.Cursor.Position.Y;

            Point p = new Point(x, y);
            NavPanePopupItem.PopupMenu(p);
        }

        /// <summary>
        /// Update single line node info after filed edit form close
        /// </summary>
        /// <param name="e"></param>
        public void DD_FieldEditfrm_FieldEditedEvent(EditFieldValueArgs e)
        {
            string NewTxtValue = e.NewTxtValue;
            // The text is adjusted by ref before it is written to the grid, so the row shows the
            // processed value.
            ContentLibraryUtility.ReplaceEnterKey(ref NewTxtValue);
            ItemDataInfo ItemData = e.ItemData;
            DD_UpdatePRPane(ItemData, NewTxtValue, this.PRNavigationPane);            
        }

        /// <summary>
        /// Update PR pane info
        /// </summary>
        /// <param name="ItemData"></param>
        /// <param name="NewVaule"></param>
        /// <param name="NavPane"></param>
        private void DD_UpdatePRPane(ItemDataInfo ItemData, string NewVaule, NavigationPane NavPane)
        {
            // Needs at least one item and one control in the pane. Otherwise nothing is searched
            // and nothing changes.
            if (NavPane != null && ItemData != null && NavPane.Items.Count > 0 && NavPane.Controls.Count > 0)
            {
                NavigationPanePanel PanePanel = null;
                DataGridViewX DGVControl = null;

                for (int intIndex = 0; intIndex < NavPane.Controls.Count; intIndex++)
                {
                    PanePanel = NavPane.Controls[intIndex] as NavigationPanePanel;
                    if (PanePanel != null && PanePanel.Controls.Count > 0)
                    {
                        DGVControl = PanePanel.Controls[0] as DataGridViewX;
                        if (DGVControl != null && DGVControl.Rows.Count > 0)
                        {
                            // Searches the first-control grid of every panel. The break exits only
                            // the current grid's row loop, so if the same DataID appears in two
                            // categories, both rows are updated.
                            foreach (DataGridViewRow Row in DGVControl.Rows)
                            {
                                if (Row != null && Row.Tag != null)
                                {
                                    TreeNode CurNode = Row.Tag as TreeNode;
                                    if (CurNode != null && CurNode.Tag != null)
                                    {
                                        ItemDataInfo CurInfo = CurNode.Tag as ItemDataInfo;
                                        if (CurInfo != null && CurInfo.DataID == ItemData.DataID)
                                        {
                                            // Cell 0 gets the data name and cell 1 the new value,
                                            // which assumes each grid has at least two columns.
                                            Row.Cells[0].Value = ItemData.DataName;
                                            Row.Cells[1].Value = NewVaule;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get related PanePanel and ParentItem based on treeviewnode
        /// </summary>
        /// <param name="PRPanePanel"></param>
        /// <param name="ParentButtonItm"></param>
        private void DD_GetPRButtonItemByTreeNode(TreeNode Node, out NavigationPanePanel PRPanePanel, out ButtonItem ParentButtonItm)
        {
            // Both outputs start as null, so a node without a match, or without a Tag, returns
            // nulls.
            ParentButtonItm = null;
            PRPanePanel = null;
            if (Node != null && Node.Tag != null)
            {
                foreach (Control CurControl in this.PRNavigationPane.Controls)
                {
                    NavigationPanePanel TempPanel = CurControl as NavigationPanePanel;
                    if (TempPanel != null && TempPanel.ParentItem != null)
                    {
                        ButtonItem TempButton = TempPanel.ParentItem;
                        if (TempButton != null)
                        {
                            TreeNode CurPRNode = TempButton.Tag as TreeNode;
                            if (CurPRNode != null && CurPRNode.Tag != null)
                            {
                                CategoryInfo CurInfo = CurPRNode.Tag as CategoryInfo;
                                CategoryInfo TempInfo = Node.Tag as CategoryInfo;
                                // Matches on CategoryID between the CategoryInfo in the given
                                // node's Tag and the one in the button's node. The loop does not
                                // stop at a match, so if several panels match, the last one wins.
                                if (CurInfo != null && TempInfo != null && CurInfo.CategoryID == TempInfo.CategoryID)
                                {
                                    ParentButtonItm = TempButton;
                                    PRPanePanel = TempPanel;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
