using System.Collections;
using System.Xml;

namespace SecuredWallet
{
	/// <summary>
	/// One Item element of a card: &lt;Item Name=".." Value=".." ItemType="text|Password"/&gt;.
	/// </summary>
	public class ItemNode
	{
		#region variables

		private XmlNode _xmlNode = null;
		private string _name;
		private string _value;
		private CardTemplates.enumItemTypes _itemType = CardTemplates.enumItemTypes.text;

		#endregion

		#region constructors

		public ItemNode(XmlNode xn)
		{
			_xmlNode = xn;
			_name = TVtoXml.GetAttribute(xn, "Name");
			_value = TVtoXml.GetAttribute(xn, "Value");
			if (TVtoXml.GetAttribute(xn, "ItemType") == CardTemplates.enumItemTypes.Password.ToString())
				_itemType = CardTemplates.enumItemTypes.Password;
		}

		public ItemNode(string name, string value, CardTemplates.enumItemTypes type)
		{
			_name = name;
			_value = value;
			_itemType = type;
		}

		#endregion

		#region properties

		public string name
		{
			get { return _name; }
		}

		/// <summary>
		/// Setting it writes the new value back to the Item element.
		/// </summary>
		public string value
		{
			get { return _value; }
			set
			{
				if (_xmlNode != null)
					TVtoXml.UpdateXmlNode(ref _xmlNode, "Value", value);
				_value = value;
			}
		}

		public CardTemplates.enumItemTypes itemType
		{
			get { return _itemType; }
		}

		#endregion
	}

	/// <summary>
	/// The items of one Card element, in document order; none for null.
	/// </summary>
	public class CardItems : ArrayList
	{
		public CardItems(XmlNode card)
		{
			if (card == null)
				return;
			foreach (XmlNode xn in card.ChildNodes)
				Add(new ItemNode(xn));
		}
	}
}
