using System.IO;
using System.Reflection;

namespace SecuredWallet
{
	/// <summary>
	/// The program's globals, set up on first use.
	/// </summary>
	public class G
	{
		/// <summary>
		/// The encrypted wallet and its IV, in the folder of the running assembly.
		/// </summary>
		public static readonly string Store = AppFilePath("SecuredWallet.Store");
		public static readonly string StoreIv = AppFilePath("SecuredWallet.IV");

		public static readonly CardIcons icons = new CardIcons();
		public static readonly CardTemplates Templates = new CardTemplates();

		private static string AppFilePath(string fileName)
		{
			return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), fileName);
		}
	}
}
