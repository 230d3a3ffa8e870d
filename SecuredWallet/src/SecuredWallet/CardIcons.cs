using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SecuredWallet
{
	/// <summary>
	/// One CardIcon per icon name, made on first use, and the ImageList of the icons loaded so far.
	/// </summary>
	public class CardIcons
	{
		private Hashtable _cardIcons = new Hashtable();
		private ImageList _imageList = new ImageList();

		public ImageList imageList
		{
			get { return _imageList; }
		}

		public CardIcon GetCardIcon(string name)
		{
			CardIcon ci = (CardIcon)_cardIcons[name];
			if (ci == null)
			{
				ci = new CardIcon(name, name + ".ico");
				ci.CardIconsIconAdded += new CardIcon.IconAddedEventDelegate(CardIconsIconAdded);
				_cardIcons[name] = ci;
			}
			return ci;
		}

		/// <summary>
		/// The icon, or null when the resources hold none of that name.
		/// </summary>
		public Icon GetIconByName(string name)
		{
			return GetCardIcon(name).icon;
		}

		private void CardIconsIconAdded(CardIcon sender)
		{
			_imageList.Images.Add(sender.icon);
			sender.ImageListIndex = _imageList.Images.Count - 1;
		}
	}
}
