/*
 * Links one wallet card's TreeView node to the XmlNode stored in that node's Tag, and caches the
 * card's name, icon and item list read from the XML. Both node setters check their input through
 * TVtoXml; a node that isn't a card clears the cached state instead of throwing. The icon,
 * current-node and name setters write to the XML first and cache afterwards.
 * CreateCardFromTemplate builds a new card element from a named template and wraps it.
 */
using System.Windows.Forms;
using System.Xml;

namespace SecuredWallet
{
    public class CardNode
    {
        #region variables

        /// <summary>
        /// Set only when the tree node passes TVtoXml.IsCardNode; that node's Tag then supplies
        /// _xmlNode.
        /// </summary>
        private TreeNode _treeNode = null;
        private XmlNode _xmlNode = null;
        private string  _iconName;
        /// <summary>
        /// Filled only through the currentNode setter; SetXmlNode doesn't read it from the XML.
        /// </summary>
        private string  _currentNode;
        private string _CardName;
        private CardItems _items = null;

        #endregion

        #region constructors

        public CardNode ()
        {
        }
        public CardNode(TreeNode tn)
        {
            SetTreeNode(tn);
        }
        public CardNode(XmlNode xn)
        {
            SetXmlNode(xn); 
        }
        #endregion

        #region accessors

        /// <summary>
        /// A valid tree node also loads the XML from its Tag through SetXmlNode, so both nodes and
        /// the cached fields change together.
        /// </summary>
        private void SetTreeNode(TreeNode tn)
        {
            if (TVtoXml.IsCardNode(tn))
            {
                _treeNode = tn;
                SetXmlNode((XmlNode)tn.Tag);
            }
            else
            {
                _treeNode = null;
                _xmlNode = null;
                _CardName = "";
                _iconName = ""; 
            }
        }

        /// <summary>
        /// Name and Icon are read from attributes of the card element, and a new CardItems is built
        /// from the same node.
        /// </summary>
        private void SetXmlNode(XmlNode xn)
        {
            if (TVtoXml.IsXmlCard(xn))
            {
                _xmlNode = xn;
                _CardName = TVtoXml.GetAttribute(_xmlNode, "Name");
                _iconName = TVtoXml.GetAttribute(_xmlNode, "Icon");
                _items = new CardItems(_xmlNode);
            }
            else
            {
                _xmlNode = null;
                _CardName = "";
                _iconName = "";
                _items = null;
            }
        }

        /// <summary>
        /// Create a copy of my xml node
        /// </summary>
        /// <returns></returns>
        public XmlNode CloneMyXmlNode()
        {
            // Builds a fresh card element from the cached name and icon, then re-adds each child
            // wrapped in an ItemNode, so the copy is separate from the original XML. With no XML,
            // or no children, the result is an empty card.
            XmlNode newCard = TVtoXml.NewCard(_CardName, _iconName);
            if (_xmlNode != null && _xmlNode.HasChildNodes)
            {
                XmlNodeList xnl = _xmlNode.ChildNodes; 
                for (int i = 0; i < xnl.Count; i++)
                {
                    XmlNode xn = _xmlNode.ChildNodes[i];
                    ItemNode item = new ItemNode(xn);
                    TVtoXml.AddItem(ref newCard, item); 
                }
            }
            return newCard;
        }

        #endregion

        #region properties

        public TreeNode treeNode
        {
            get { return _treeNode; }
            set { SetTreeNode(value); }
        }

        public XmlNode xmlNode
        {
            get { return _xmlNode; }
            set { SetXmlNode(value); }
        }

        /// <summary>
        /// Call this after items change in the XML, because _items is otherwise rebuilt only when
        /// the XML node is assigned.
        /// </summary>
        public void RefreshCardItems()
        {
            _items = new CardItems(_xmlNode);
        }

        public string iconName
        {
            get { return _iconName; }
            set
            {
                // The XML attribute is updated before the cached field changes.
                TVtoXml.UpdateXmlNode(ref _xmlNode, "Icon", value);
                _iconName = value;
            }
        }

        public string currentNode
        {
            get { return _currentNode; }
            set
            {
                TVtoXml.UpdateXmlNode(ref _xmlNode, "CurrentNode", value);
                _currentNode = value;
            }
        }

        public string CardName
        {
            get { return _CardName; }
            set
            {
                TVtoXml.UpdateXmlNodeValue(ref _xmlNode, value);
                _CardName = value;
            }
        }

        public CardItems items
        {
            get { return _items; }
        }
        #endregion

        #region Create Card

        /// <summary>
        /// Shows a message and returns null when no template has that name. Otherwise the card
        /// starts with the icon "Add", and each template item is added in order as an ItemNode with
        /// its name, type and an empty second argument.
        /// </summary>
        public static CardNode CreateCardFromTemplate(string sTemplateName, string sCardName)
        {
            CardTemplate ct = G.Templates.GetTemplate(sTemplateName);
            if (ct == null)
            {
                MessageBox.Show("Card Template could't be loaded.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return null;
            }
            // create card xmlNode
            XmlNode newCard = TVtoXml.NewCard(sCardName, "Add");
            for (int n = 0; n < ct.ItemList.Count; n++)
            {
                // add in the items
                TmplteItem ti = (TmplteItem)ct.ItemList[n];
                ItemNode iItem = new ItemNode(ti.name, "", ti.itemType);
                TVtoXml.AddItem(ref newCard, iItem);
            }
            // create card node
            return new CardNode(newCard);
        }

        #endregion

    }
}
