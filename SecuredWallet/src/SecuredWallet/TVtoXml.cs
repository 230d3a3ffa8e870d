using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace SecuredWallet
{
	/// <summary>
	/// Helpers between the wallet's TreeView and its XML document:
	/// &lt;Wallet Name=".." Icon=".."&gt; &lt;Folder ..&gt; .. &lt;/Folder&gt; &lt;Card Name=".." Icon=".." CurrentNode=".."&gt;
	/// &lt;Item Name=".." Value=".." ItemType="text|Password"/&gt; &lt;/Card&gt; &lt;/Wallet&gt;.
	/// Each tree node's Tag is its element.
	/// </summary>
	public class TVtoXml
	{
		#region variables

		public const string WalletNodeName = "Wallet";
		public const string FolderNodeName = "Folder";
		public const string CardNodeName = "Card";
		public const string ItemNodeName = "Item";

		// there is always a document, so cards can be made before a wallet is opened
		private static XmlDocument _xmlDoc = new XmlDocument();

		#endregion

		#region wallet document

		public static XmlDocument xmlDoc
		{
			get { return _xmlDoc; }
		}

		/// <summary>
		/// Starts a new wallet document holding only its root.
		/// </summary>
		public static void NewWallet(string name, string iconName)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement(WalletNodeName);
			root.SetAttribute("Name", name);
			root.SetAttribute("Icon", iconName);
			doc.AppendChild(root);
			_xmlDoc = doc;
		}

		/// <summary>
		/// Loads a wallet document; false, and the old document kept, when the stream holds none.
		/// </summary>
		public static bool LoadWallet(Stream stream)
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(stream);
			}
			catch (XmlException)
			{
				return false;
			}
			if (!IsXmlWallet(doc.DocumentElement))
				return false;
			_xmlDoc = doc;
			return true;
		}

		#endregion

		#region node types

		public static bool IsXmlWallet(XmlNode xn)
		{
			return xn != null && xn.NodeType == XmlNodeType.Element && xn.Name == WalletNodeName;
		}

		public static bool IsXmlFolder(XmlNode xn)
		{
			return xn != null && xn.NodeType == XmlNodeType.Element && xn.Name == FolderNodeName;
		}

		public static bool IsXmlCard(XmlNode xn)
		{
			return xn != null && xn.NodeType == XmlNodeType.Element && xn.Name == CardNodeName;
		}

		/// <summary>
		/// The wallet root counts as a folder.
		/// </summary>
		public static bool IsFolderNode(TreeNode tn)
		{
			return tn != null && (IsXmlWallet(tn.Tag as XmlNode) || IsXmlFolder(tn.Tag as XmlNode));
		}

		public static bool IsCardNode(TreeNode tn)
		{
			return tn != null && IsXmlCard(tn.Tag as XmlNode);
		}

		#endregion

		#region attributes and elements

		/// <summary>
		/// The attribute's value, "" when it is absent.
		/// </summary>
		public static string GetAttribute(XmlNode xn, string name)
		{
			XmlAttribute attr = (xn == null || xn.Attributes == null) ? null : xn.Attributes[name];
			return attr == null ? "" : attr.Value;
		}

		public static void UpdateXmlNode(ref XmlNode xn, string attribute, string value)
		{
			((XmlElement)xn).SetAttribute(attribute, value);
		}

		/// <summary>
		/// Sets the name of a card or folder.
		/// </summary>
		public static void UpdateXmlNodeValue(ref XmlNode xn, string value)
		{
			UpdateXmlNode(ref xn, "Name", value);
		}

		/// <summary>
		/// A new Card element of the wallet document, not yet placed in it.
		/// </summary>
		public static XmlNode NewCard(string name, string iconName)
		{
			XmlElement card = _xmlDoc.CreateElement(CardNodeName);
			card.SetAttribute("Name", name);
			card.SetAttribute("Icon", iconName);
			return card;
		}

		public static void AddItem(ref XmlNode card, ItemNode item)
		{
			XmlElement xe = card.OwnerDocument.CreateElement(ItemNodeName);
			xe.SetAttribute("Name", item.name);
			xe.SetAttribute("Value", item.value);
			xe.SetAttribute("ItemType", item.itemType.ToString());
			card.AppendChild(xe);
		}

		#endregion

		#region tree view

		/// <summary>
		/// Shows the wallet document in the tree, its root expanded.
		/// </summary>
		public static void FillTreeView(TreeView tv)
		{
			tv.BeginUpdate();
			tv.Nodes.Clear();
			tv.ImageList = G.icons.imageList;
			TreeNode root = NewTreeNode(_xmlDoc.DocumentElement);
			tv.Nodes.Add(root);
			root.Expand();
			tv.EndUpdate();
		}

		/// <summary>
		/// Places the card in the parent folder's element and its node under the parent node.
		/// </summary>
		public static TreeNode AddCardNode(TreeNode parent, XmlNode card)
		{
			((XmlNode)parent.Tag).AppendChild(card);
			TreeNode tn = NewTreeNode(card);
			parent.Nodes.Add(tn);
			return tn;
		}

		private static TreeNode NewTreeNode(XmlNode xn)
		{
			TreeNode tn = new TreeNode(GetAttribute(xn, "Name"));
			tn.Tag = xn;
			tn.ImageIndex = tn.SelectedImageIndex = G.icons.GetCardIcon(GetAttribute(xn, "Icon")).ImageListIndex;
			foreach (XmlNode child in xn.ChildNodes)
			{
				if (IsXmlFolder(child) || IsXmlCard(child))
					tn.Nodes.Add(NewTreeNode(child));
			}
			return tn;
		}

		#endregion
	}
}
