using System.Collections;

namespace SecuredWallet
{
	/// <summary>
	/// One card template: its name, icon and items (TmplteItem) in order.
	/// </summary>
	public class CardTemplate
	{
		#region variables

		private string _templateName;
		private string _iconName = "Card_file";
		private bool _bDefTemplate = false;
		private ArrayList _itemList = new ArrayList();

		#endregion

		#region properties

		public string templateName
		{
			get { return _templateName; }
			set { _templateName = value; }
		}

		/// <summary>
		/// Card_file unless set.
		/// </summary>
		public string IconName
		{
			get { return _iconName; }
			set { _iconName = value; }
		}

		/// <summary>
		/// True for the built-in templates, which are never written to the template file.
		/// </summary>
		public bool bDefTemplate
		{
			get { return _bDefTemplate; }
			set { _bDefTemplate = value; }
		}

		public ArrayList ItemList
		{
			get { return _itemList; }
		}

		#endregion
	}

	/// <summary>
	/// One item of a card template.
	/// </summary>
	public class TmplteItem
	{
		#region variables

		private string _name;
		private string _order;
		private CardTemplates.enumItemTypes _itemType = CardTemplates.enumItemTypes.text;

		#endregion

		#region constructors

		public TmplteItem()
		{
		}

		public TmplteItem(string name, CardTemplates.enumItemTypes itemType)
		{
			_name = name;
			_itemType = itemType;
		}

		#endregion

		#region properties

		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string order
		{
			get { return _order; }
			set { _order = value; }
		}

		public CardTemplates.enumItemTypes itemType
		{
			get { return _itemType; }
			set { _itemType = value; }
		}

		#endregion
	}
}
