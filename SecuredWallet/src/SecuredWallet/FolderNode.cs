/*
 * Wraps a tree-view node whose Tag holds the folder's XmlNode, and caches the folder's Name and
 * Icon attributes, which it reads through TVtoXml. Assigning a tree node reloads the XML
 * reference, both cached strings and the root-level flag. Setting the icon or folder name passes
 * the new value to TVtoXml for the XML node first and then updates the cache.
 */
using System.Windows.Forms;
using System.Xml;

namespace SecuredWallet 
{
    //--------------------------------------------------
    public class FolderNode 
    {
        /// <summary>
        /// Kept only when the assigned tree node passes TVtoXml.IsFolderNode; otherwise it is null.
        /// </summary>
        TreeNode _treeNode = null;
        XmlNode _xmlNode = null;
        /// <summary>
        /// These cached attribute copies are refreshed only when a tree node is assigned.
        /// </summary>
        string _iconName = null;
        string _folderName = "";
        /// <summary>
        /// True when TVtoXml.IsXmlWallet recognizes the folder's XML node.
        /// </summary>
        bool _bRootLevel = false;

        //----------------------------------------------
        public FolderNode() {}

        //----------------------------------------------
        public FolderNode(TreeNode tn) { SetTreeNode(tn); }

        //----------------------------------------------
        void SetTreeNode(TreeNode tn)
        {
            if (TVtoXml.IsFolderNode(tn))
            {
                _treeNode = tn;
                // The folder's XML element is read from the tree node's Tag.
                _xmlNode = (XmlNode)tn.Tag;
                _folderName = TVtoXml.GetAttribute(_xmlNode, "Name");
                _iconName = TVtoXml.GetAttribute(_xmlNode, "Icon");

                _bRootLevel = TVtoXml.IsXmlWallet(_xmlNode);
            }
            else
            {
                // A node that is not a folder clears the references and cached strings.
                _treeNode = null; 
                _xmlNode = null;
                _folderName = "";
                _iconName = "";
            }
        }

        //----------------------------------------------------
        private void CloneFolder(ref XmlNode xmlCloned, XmlNode src)
        {
            if (src != null && src.HasChildNodes)
            {
                XmlNodeList xmlc = src.ChildNodes;
                
                for (int i = 0; i < xmlc.Count; ++i)
                {
                    XmlNode xmlSrc = xmlc[i];                    
                    if (TVtoXml.IsXmlFolder(xmlSrc))
                    {
                    }
                    else if (TVtoXml.IsXmlCard(xmlSrc))
                    {
                    }
                }
            }
        }

        //-----------------------------------------------------
        public TreeNode treeNode
        {
            // Assigning goes through SetTreeNode, so the XML node and cached values are reloaded
            // as well.
            set { SetTreeNode(value); }
            get { return _treeNode; }
        }

        //-----------------------------------------------------
        public XmlNode xmlNode
        {
            get { return _xmlNode; }
            // This replaces only the reference, and the cached names are not re-read.
            set { _xmlNode = value; }
        }

        //-----------------------------------------------------
        public string iconName
        {
            get { return _iconName; }
            set 
            {
                // The XML is updated before the cache and passed by ref, so TVtoXml may replace
                // the reference.
                TVtoXml.UpdateXmlNode(ref _xmlNode, "Icon", value);
                _iconName = value; 
            }
        }

        //-----------------------------------------------------
        public string FolderName
        {
            get { return _folderName; }
            set 
            {
                TVtoXml.UpdateXmlNodeValue(ref _xmlNode, value);
                _folderName = value; 
            }
        }

        //------------------------------------------------------
        public bool bRootLevel
        {
            get { return _bRootLevel; }
            set { _bRootLevel = value; }
        }
    }
}
