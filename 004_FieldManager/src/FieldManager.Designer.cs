namespace FieldManager
{
    public partial class FieldManager : System.Windows.Forms.Form
    {
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private DevComponents.DotNetBar.DockSite dockSite2;
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite5;
        private DevComponents.DotNetBar.DockSite dockSite6;
        private DevComponents.DotNetBar.DockSite dockSite7;
        private DevComponents.DotNetBar.DockSite dockSite8;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem btItemFile;
        private DevComponents.DotNetBar.Bar bar2;
        private DevComponents.DotNetBar.ButtonItem btnOpen;
        private DevComponents.DotNetBar.ButtonItem btnNewFolder;
        private DevComponents.DotNetBar.ButtonItem btnNewItem;
        private DevComponents.DotNetBar.ButtonItem btItemEdit;
        private DevComponents.DotNetBar.ButtonItem btItemHelp;
        private DevComponents.DotNetBar.ButtonItem btnConSearch;
        private DevComponents.DotNetBar.ButtonItem btnRename;
        private DevComponents.DotNetBar.ButtonItem btnCut;
        private DevComponents.DotNetBar.ButtonItem btnCopy;
        private DevComponents.DotNetBar.ButtonItem btnPaste;
        private DevComponents.DotNetBar.ButtonItem btItmNew;
        private DevComponents.DotNetBar.ButtonItem btItmFolder;
        private DevComponents.DotNetBar.ButtonItem btItmItem;
        private DevComponents.DotNetBar.ButtonItem btItmOpen;
        private DevComponents.DotNetBar.ButtonItem btItmConSearch;
        private DevComponents.DotNetBar.ButtonItem btItmDelete;
        private DevComponents.DotNetBar.ButtonItem btItmRename;
        private DevComponents.DotNetBar.ButtonItem btItmClose;
        private DevComponents.DotNetBar.ButtonItem btItmCut;
        private DevComponents.DotNetBar.ButtonItem btItmCopy;
        private DevComponents.DotNetBar.ButtonItem btItmPaste;
        private DevComponents.DotNetBar.ButtonItem btItmHelp;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private System.Windows.Forms.Timer timer1;
        private DevComponents.DotNetBar.ButtonItem btItemTools;
        private DevComponents.DotNetBar.ButtonItem btItembackup;
        private DevComponents.DotNetBar.ButtonItem btItemRestore;
        private DevComponents.DotNetBar.ButtonItem btItemPR;
        private DevComponents.DotNetBar.ButtonItem btItemAbout;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DataControlUtility.Controls.NavTreeView FieldTreeView;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DataControlUtility.Controls.ListViewEx FM_ListView;
        public System.Windows.Forms.ColumnHeader clHeaderName;
        public System.Windows.Forms.ColumnHeader clHCreateTime;
        public System.Windows.Forms.ColumnHeader clHModifytime;
        public System.Windows.Forms.ColumnHeader clHComment;
        private OfficeContainer.OfficeContainer FieldOfficeC;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.ButtonItem btItemPro;
        private DevComponents.DotNetBar.Bar StatusBar;
        private DevComponents.DotNetBar.LabelItem labelStatus;
        private DevComponents.DotNetBar.ButtonItem btnUp;
        private System.Windows.Forms.ImageList imageList2;
        private DevComponents.DotNetBar.ButtonItem btnBack;
        private DevComponents.DotNetBar.ButtonItem btnForward;
        private DevComponents.DotNetBar.ButtonItem btnFolders;
        private System.Windows.Forms.ImageList DragimageList;
        private System.Windows.Forms.Timer timer2;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        private DataStruct.ActionStruct Acs;
        private TreeNodeOperate NodeOperate;
        private DevComponents.DotNetBar.ButtonItem LVMenuItem1;
        private DevComponents.DotNetBar.ButtonItem LVMenuItem2;
        private DevComponents.DotNetBar.ButtonItem LVMenuItem0;
        private DevComponents.DotNetBar.ContextMenuBar LViewHeaderMenu;
        private DevComponents.DotNetBar.ContextMenuBar LViewBlankMenu;
        private DevComponents.DotNetBar.ContextMenuBar LViewItemMenu;
        private FieldManageChange fieldManageChange;
        private FieldManageOperator primaryOperator;
        private FieldManageOperator secondaryOperator;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
