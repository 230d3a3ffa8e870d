/*
 * A lazily loaded icon: the first read of icon or ImageListIndex calls LoadIcon, which derives an
 * embedded resource name from the file name and loads a 32x32 icon. Only a successful load marks
 * the icon loaded and raises CardIconsIconAdded, so a listener can record its image-list position.
 * A failed load is retried on every later read.
 */
using System;
using System.Drawing;

namespace SecuredWallet
{
	public class CardIcon
	{
		string _iconName="";
		string _fileName="";
		int _ImageListIndex = 0;
		bool _iconLoaded=false;
		Icon _icon=null;
		bool _restricted=false;
		bool _cardIconType=false;

		public delegate void IconAddedEventDelegate(CardIcon sender);
		public event IconAddedEventDelegate CardIconsIconAdded;

		public CardIcon()
		{
			
		}

		public CardIcon(string name, string filename)
		{
			_iconName = name;
			_fileName = filename;
		}

		public CardIcon(string name, string filename, bool restricted)
		{
			_restricted = restricted;
			_iconName = name;
			_fileName = filename;
		}

		public CardIcon(string name, string filename, bool restricted, bool cardIconType)
		{
			_restricted = restricted;
			_iconName = name;
			_fileName = filename;
			_cardIconType = cardIconType;
		}

		public string iconName
		{
			set { _iconName = value; }
			get { return _iconName; }
		}

		public string fileName
		{
			set { _fileName = value; }
			get { return _fileName; }
		}

		public int ImageListIndex 
		{
			set { _ImageListIndex = value; }
			get 
			{
				if (_iconLoaded == false)
				{
					// Read only for its side effect: loading raises the event whose handler may
					// set the index before it is returned.
					Icon i = this.icon;
				}
				return _ImageListIndex;
			}
		}

		public Icon icon
		{
			set { _icon = value; }
			get 
			{ 
				if (!_iconLoaded)
				{						
					if (LoadIcon())
					{
						// Set before raising the event, so a handler that reads icon gets the
						// loaded icon without loading it again or re-raising the event.
						_iconLoaded = true;
						if (CardIconsIconAdded != null)
							CardIconsIconAdded(this);
					}
				}
				
				return _icon; 
			}
		}

		public bool LoadIcon()
		{
			// attempt to load it as a resource
			int pos = fileName.IndexOf(@".ICO",System.StringComparison.OrdinalIgnoreCase);
			if(pos != -1){
				// Example: "My Card (Gold).ico" becomes "My_Card__Gold_".
				string resourceName = fileName.Substring(0,pos);
				resourceName=resourceName.Replace(' ', '_');
				resourceName=resourceName.Replace('(', '_');
				resourceName=resourceName.Replace(')', '_');
				resourceName=resourceName.Replace('-', '_');
				Icon resourceIcon = ResourceHelper.LoadEmbeddedIcon(resourceName, new Size(32,32));
				
				if(resourceIcon != null){
					icon = resourceIcon;
					return true;
				}
			}
			// Also reached when the file name has no ".ico" part, leaving the icon null.
			return false;
		}

		public bool restricted
		{
			get {return _restricted;}
		}

		public bool cardIconType
		{
			set { _cardIconType = value; }
			get { return _cardIconType; }
		}


	}
}
