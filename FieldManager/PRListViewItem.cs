/*
 * List view item that carries a node type, an XPath string and a tagged object.
 */
using System.Windows.Forms;
using DataStruct;

namespace FieldManager
{
    public class PRListViewItem : ListViewItem
    {
        public PRNodeType NodeType;
        public string XPathString = null;

        public PRListViewItem() : base()
        {
            return;
        }

        public PRListViewItem(string[] Items)
            : base(Items)
        {
            return;
        }

        /// <summary>
        /// Only Directory and View set the caption and icon: Directory uses image 1 and View uses
        /// image 0 of the owning list's image list. Any other type leaves Text empty and ImageIndex
        /// at its default, but still stores the XPath and Tag.
        /// </summary>
        public PRListViewItem(PRNodeType nodetype, string nodename, string xpathstr, object oitem)
            : base()
        {
            switch (nodetype)
            {
                case PRNodeType.Directory:
                    this.Text = nodename;
                    this.ImageIndex = 1;
                    break;
                case PRNodeType.View:
                    this.Text = nodename;
                    this.ImageIndex = 0;
                    break;
            }
            this.XPathString = xpathstr;
            this.Tag = oitem;

        }
    }
}
