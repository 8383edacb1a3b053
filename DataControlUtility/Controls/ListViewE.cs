/*
 * Extends a DotNetBar list view so it starts in Details view, exposes its own column header
 * collection built around the control, finds list items that belong to a tree node, and turns
 * right-click notifications into an event. FindItemWithTreeNode expects each list item's Tag to
 * hold a TreeNode whose own Tag is a CategoryInfo or ItemDataInfo, and matches on category ID or
 * data ID. WndProc catches WM_NOTIFY, reads the NMHDR header from LParam and raises
 * ColumnHeaderRightClick before the base class handles the message.
 */
using DataStruct;
using PRApplicationlib;
using System;
using System.Windows.Forms;

namespace DataControlUtility.Controls
{
    /// <summary>
    /// バーチャルリストビューのカスタムコントロール
    /// </summary>
    public class ListViewE : DevComponents.DotNetBar.Controls.ListViewEx
    {
        #region -- 列ヘッダーコレクション －－
        /// <summary>
        /// 列ヘッダーコレクション
        /// </summary>
        public ColumnHeaderCollectionEx Columns
        {
            // This hides the inherited Columns, so code holding the control as ListViewE gets the
            // collection built in the constructor, while a base-typed reference still reaches the
            // inherited one.
            get
            {
                // 列コレクションのリストを返す
                return this.columnHeadersEx;
            }
        }
        // 列ヘッダーコレクション
        private ColumnHeaderCollectionEx columnHeadersEx = null;
        #endregion

        #region -- コンストラクタ --
        /// <summary>
        /// すべてのフィールドを初期化
        /// </summary>
        public ListViewE()
        {
            // 列ヘッダーコレクションのインスタンス生成
            this.columnHeadersEx = new ColumnHeaderCollectionEx(this);
            // 初期値設定
            this.View = View.Details;
        }
        #endregion

        #region -- コンテキストメニューポップアップイベント --
        // メニュー表示直前処理
        private void ContextMenuPopup(Object sender, EventArgs e)
        {
        }
        #endregion

        //============ コントロールイベント ============
        #region -- アイテム検索 --
        /// <summary>
        /// ノードに関連したアイテムを返す
        /// </summary>
        /// <param name="FindNode">対象ノード</param>
        /// <returns>対象アイテム</returns>
        public System.Windows.Forms.ListViewItem FindItemWithTreeNode(TreeNode FindNode)
        {
            // アイテムが見つからない場合はnull
            ListViewItem itemHit = null;
            // A null node or a node without a Tag skips both searches and returns null; a Tag of
            // any other type also returns null.
            if (FindNode != null && FindNode.Tag != null)
            {

                // 指定ノードのカテゴリ情報の場合
                if (FindNode.Tag is CategoryInfo)
                {
                    CategoryInfo CategoryArgs = FindNode.Tag as CategoryInfo;
                    if (CategoryArgs != null)
                    {
                        // 当リストビューのアイテム分繰り返す
                        foreach (ListViewItem itemNode in this.Items)
                        {
                            if (itemNode != null)
                            {
                                // Items whose Tag is not a TreeNode, or whose node Tag is not a
                                // CategoryInfo, are skipped without error.
                                TreeNode treeNode = itemNode.Tag as TreeNode;
                                if (treeNode != null)
                                { 
                                    CategoryInfo CategoryMine = treeNode.Tag as CategoryInfo;
                                    if (CategoryMine != null)
                                    {
                                        // カテゴリIDが一致すれば取得
                                        if (CategoryMine.CategoryID == CategoryArgs.CategoryID)
                                        {
                                            // The loop does not stop on a match, so if several
                                            // items share the category ID, the last one in Items
                                            // is returned.
                                            itemHit = itemNode;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // 指定ノードのアイテム情報の場合
                else if (FindNode.Tag is ItemDataInfo)
                {
                    ItemDataInfo ItemArgs = FindNode.Tag as ItemDataInfo;
                    if (ItemArgs != null)
                    {
                        // 当リストビューのアイテム分繰り返す
                        foreach (ListViewItem itemNode in this.Items)
                        {
                            if (itemNode != null)
                            {
                                TreeNode treeNode = itemNode.Tag as TreeNode;
                                if (treeNode != null)
                                {
                                    ItemDataInfo ItemMine = treeNode.Tag as ItemDataInfo;
                                    if (ItemMine != null)
                                    {
                                        // アイテムIDが一致すれば取得
                                        if (ItemMine.DataID == ItemArgs.DataID)
                                        {
                                            // As with categories, the last item with an equal
                                            // DataID is the one returned.
                                            itemHit = itemNode;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // ヒットしたアイテム（見つからない場合はnull）を返す
            return itemHit;
        }
        #endregion

        #region -- 右クリックイベント --
        /// <summary>
        /// 右クリックされた場合の処理
        /// </summary>
        // 公開先イベントをデリゲートで宣言する
        public delegate void PREventHandler(object sender, EventArgs e);
        // 公開先イベントを宣言する
        public event PREventHandler ColumnHeaderRightClick;

        private const int WM_NOTIFY = 0x4E;        // 0x4E は NOTIFY メッセージのコード
        private const int NM_FIRST = 0;            // 最初のメッセージ
        /// <summary>
        /// NM_FIRST is 0, so this works out to -5, the common-control right-click code that is
        /// compared against NMHDR.code.
        /// </summary>
        private const int NM_RCLICK = NM_FIRST - 5; // 右クリックメッセージ

        // 右クリック時はWndProcがメッセージを受け取るので、これを拾ってイベントを発行させる。
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case ListViewE.WM_NOTIFY:
                    // This reads the notification header that LParam points to, which works
                    // because every WM_NOTIFY carries an NMHDR at the start of its data.
                    ListViewE.NMHDR tNMH = (ListViewE.NMHDR)m.GetLParam(typeof(ListViewE.NMHDR));
                    switch (tNMH.code)
                    {
                        case NM_RCLICK:
                            // The event is raised for any NM_RCLICK notification that reaches this
                            // control, and the empty EventArgs carry no click position or column.
                            if (ColumnHeaderRightClick != null) ColumnHeaderRightClick(this, new EventArgs());
                            m.Result = (System.IntPtr)0;
                            break;
                    }
                    break;
            }
            // Every message, including a handled right-click, still goes to the base
            // implementation, so the list view keeps its normal behavior.
            base.WndProc(ref m);
        }

        /// <summary>
        /// The field order and sizes must match the Win32 NMHDR header (window handle, id, code) so
        /// that GetLParam reads code at the right offset.
        /// </summary>
        private struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
        }
        #endregion
    }
}
