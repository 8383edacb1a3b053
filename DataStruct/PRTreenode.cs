/*
 * Extends the WinForms TreeNode with a node type, a path string used as the node's unique ID, and
 * a summary, and serializes those three alongside the TreeNode state. The protected constructor
 * and GetObjectData must agree on the keys "XPathString", "NodeType" and "Summary".
 */
using System;
using System.Text;
using System.Windows.Forms;

using DataStruct;
using System.Runtime.Serialization;
namespace DataStruct
{
    [Serializable]
    public class PRTreenode:TreeNode,ISerializable
    {
        /// <summary>
        /// 节点类型
        /// </summary>
        public PRNodeType NodeType;
        /// <summary>
        /// PRTreeNode的路径，节点的唯一ID
        /// </summary>
        public string XPathString = null;
        /// <summary>
        /// 共享资料的摘要
        /// </summary>
        public string Summary = null;

        /// <summary>
        /// Not written by GetObjectData, so a deserialized node has it as null.
        /// </summary>
        [NonSerialized]
        public object OSummary = null;

        private PRTreenode()
        { 
        }

        public PRTreenode(PRNodeType nodetype, string nodename, string xpathstr, string summary, object oitem)
        {
            // Only CategoryNode (image 0) and ItemNode (image 1) set Text and the images; any
            // other type leaves both at the TreeNode defaults.
            switch (nodetype)
            {
                case PRNodeType.CategoryNode:
                    Text = nodename;
                    ImageIndex = 0;
                    SelectedImageIndex = 0;
                    break;
                case PRNodeType.ItemNode:
                    Text = nodename;
                    ImageIndex = 1;
                    SelectedImageIndex = 1;
                    break;
            }
            NodeType = nodetype;
            XPathString = xpathstr;
            Summary = summary;
            Tag = oitem;
        }

        protected PRTreenode(SerializationInfo Info, StreamingContext Context) :base (Info,Context)
        {
            XPathString = Info.GetString("XPathString");
            NodeType = (PRNodeType)Info.GetValue("NodeType", typeof(PRNodeType));
            Summary = Info.GetString("Summary");
        }


        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("XPathString", XPathString);
            info.AddValue("NodeType", NodeType);
            info.AddValue("Summary", Summary);
            
            // Writes TreeNode's own fields, which the base deserialization constructor reads back.
            base.Serialize(info, context) ;
        }
    }



}
