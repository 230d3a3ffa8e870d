using System;
using System.Globalization;

namespace SecuredWallet
{
	/// <summary>
	/// The program's strings (Strings.restext), looked up in the culture that Culture sets.
	/// </summary>
	public class ResourceManager : System.Resources.ResourceManager
	{
		private static ResourceManager _instance;
		private CultureInfo _culture;

		/// <summary>
		/// Raised after Culture has changed.
		/// </summary>
		public event EventHandler CultureChanged;

		private ResourceManager() : base("SecuredWallet.Strings", typeof(ResourceManager).Assembly)
		{
		}

		public static ResourceManager Instance
		{
			get
			{
				if (_instance == null)
					_instance = new ResourceManager();
				return _instance;
			}
		}

		/// <summary>
		/// Null follows the current UI culture.
		/// </summary>
		public CultureInfo Culture
		{
			get { return _culture; }
			set
			{
				_culture = value;
				if (CultureChanged != null)
					CultureChanged(this, EventArgs.Empty);
			}
		}

		public override string GetString(string name)
		{
			return GetString(name, _culture);
		}

		/// <summary>
		/// The string, or the key itself when there is none.
		/// </summary>
		public string MyGetString(string key)
		{
			string s = GetString(key);
			return s != null ? s : key;
		}
	}
}
