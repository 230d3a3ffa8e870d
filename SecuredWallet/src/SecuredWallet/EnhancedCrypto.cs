/*
 * Encrypts and decrypts the wallet data under a pass phrase that must be set through Password
 * first; while it is empty every method returns an empty result or false. Store writes serialize a
 * DataSet or XmlDocument to UTF-8 XML and encrypt it with an IV, writing the ciphertext to G.Store
 * and the IV to G.StoreIv. Store reads decrypt with that IV when a valid IV file exists. The item
 * methods and the other-file methods encode text as UTF-16. Every call leaves its last plaintext
 * and ciphertext in shared fields, which CleanUp zeroes and which also clears the pass phrase.
 */
using System;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.Text;
using System.IO;
using Common;

namespace SecuredWallet
{
	public class EnhancedCrypto
	{
		private const string messageReadFailed = "Failed to read the data.";
		private const string titleReadFailed = "I/O error";
		private const string messageDecryptFailed = "Failed to decrypt the file.";
		private const string titleCryptoFailed = "Cryptographic exception";
		private const string messageEncryptFailed = "Failed to encrypt the file";
		private const string messageEncryptItemFailed = "Failed to encrypt the data Item";
		private const string messageDecryptItemFailed = "Failed to decrypt the data Item";
		
		/// <summary>
		/// Eight bytes, filled by reference during store encryption and from G.StoreIv on read; the
		/// IV file is used only when its size equals this length.
		/// </summary>
		private byte[]	IV;
		/// <summary>
		/// Last plaintext and ciphertext of any operation, shared by all methods until CleanUp
		/// zeroes them.
		/// </summary>
		private byte[]	decryptData;
		private byte[]	encryptData;
		private string	passPhrase;
        private string passPhraseItem;

        private UnicodeEncoding unicodeEncoding;
		
		public EnhancedCrypto()
		{
			IV = new byte[8];
			passPhrase = "";
			unicodeEncoding = new UnicodeEncoding();
		}
		
		public string Password {
			get { return passPhrase; }
			set { passPhrase = value; }
		}
		
		public string ItemPassword {
			// Joins with the current Password, so changing Password later does not change the
			// stored value.
			set { passPhraseItem = passPhrase + value; }
		}
		
		public void CleanUp()
		{
			// Overwrites the phrase with as many 'A' characters as it has, then empties it, so
			// later calls see an empty pass phrase until Password is set again.
			if(passPhrase.Length > 0)
			{
				StringBuilder sb = new StringBuilder(passPhrase.Length);	
				for(int i=0;i<passPhrase.Length;i++)
				{
					sb.Append('A');	
				}
				passPhrase = passPhrase.Replace(passPhrase, sb.ToString());
				passPhrase = passPhrase.Remove(0, passPhrase.Length);
			}
			if(decryptData != null) Array.Clear(decryptData, 0, decryptData.Length);
			if(encryptData != null) Array.Clear(encryptData, 0, encryptData.Length);
		}
		
		public string EncryptBase64Data(string data)
		{
			if(passPhrase.Length == 0) return "";
			// UTF-16 uses two bytes per character, so "ab" becomes 4 bytes before encryption.
			decryptData = unicodeEncoding.GetBytes(data);
			try
			{
				encryptData = Crypto.Encrypt(passPhrase, decryptData);
		    	return Convert.ToBase64String(encryptData, 0, encryptData.Length);
			}
			catch(SystemException)
			{
				MessageBox.Show(messageEncryptItemFailed, titleCryptoFailed, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return "";
			}
		}
		
		public string DecryptBase64Data(string data)
		{
			if(passPhrase.Length == 0 || data.Length == 0) return "";
			// This conversion is outside the try, so malformed Base64 throws to the caller instead
			// of showing the message.
			encryptData = Convert.FromBase64String(data);
			try
			{
				decryptData = Crypto.Decrypt(passPhrase, encryptData);
			}
			catch(SystemException)
			{
				MessageBox.Show(messageDecryptItemFailed, titleCryptoFailed, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return "";
			}
			return unicodeEncoding.GetString(decryptData, 0, decryptData.Length);
		}
		
		public bool WriteEncryptedDataToFile(DataSet dataSet)
		{
			FileStream fs = null;
			MemoryStream ms = new MemoryStream();
			XmlTextWriter xmltw = new XmlTextWriter(ms, Encoding.UTF8);
			// IgnoreSchema writes only the rows, with no schema.
			dataSet.WriteXml(xmltw, XmlWriteMode.IgnoreSchema);
			
			try
			{
				if(passPhrase.Length == 0) return false;
				// Shrinks the buffer to the written length so GetBuffer returns no trailing
				// padding; 300 bytes written into a 512-byte buffer yields exactly 300 bytes.
				ms.Capacity = (int)ms.Length;
				decryptData = ms.GetBuffer();
				try
				{
					encryptData = Crypto.Encrypt(passPhrase, decryptData, ref IV);
				}
				catch(SystemException)
				{
					MessageBox.Show(messageEncryptFailed, titleCryptoFailed, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return false;
				}
				// the old store goes only once the new one is encrypted
				if(File.Exists(G.Store))
					File.Delete(G.Store);
				// OpenWrite does not truncate, so without the delete a longer old store would keep
				// stale trailing bytes.
				fs = File.OpenWrite(G.Store);
				fs.Write(encryptData, 0, encryptData.Length); 
			}
			finally {if(fs != null) fs.Dispose();}
			// Reached only after the store was written, so a failed store write leaves the old IV
			// file in place; writing the same 8-byte length overwrites it fully.
			fs = File.OpenWrite(G.StoreIv);
			try
			{
				fs.Write(IV, 0, IV.Length);
			}
			finally{if(fs != null) fs.Dispose();}
			return true;
		}
		
		/// <summary>
		/// Same steps as WriteEncryptedDataToFile, except the input is an XmlDocument and a null
		/// document returns false.
		/// </summary>
		public bool WriteEncryptedXmlToFile(XmlDocument dom)
		{
			FileStream fs = null;
			if(dom == null)
			    return false;
			MemoryStream ms = new MemoryStream();
			XmlTextWriter xmltw = new XmlTextWriter(ms, Encoding.UTF8);
			dom.Save(xmltw);
			
			try
			{
				if(passPhrase.Length == 0) return false;
				ms.Capacity = (int)ms.Length;
				decryptData = ms.GetBuffer();
				try
				{
					encryptData = Crypto.Encrypt(passPhrase, decryptData, ref IV);
				}
				catch(SystemException)
				{
					MessageBox.Show(messageEncryptFailed, titleCryptoFailed, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return false;
				}
				// the old store goes only once the new one is encrypted
				if(File.Exists(G.Store))
					File.Delete(G.Store);
				fs = File.OpenWrite(G.Store);
				fs.Write(encryptData, 0, encryptData.Length); 
			}
			finally {if(fs != null) fs.Dispose();}
			fs = File.OpenWrite(G.StoreIv);
			try
			{
				fs.Write(IV, 0, IV.Length);
			}
			finally{if(fs != null) fs.Dispose();}
			return true;
		}
		
		public MemoryStream ReadEncryptedDataFromFile()
		{
			// Stays -1 when the IV file has the wrong size and becomes 0 when opening or reading
			// it throws; either value selects decryption without an IV.
			int ivRead= -1;
			MemoryStream ms = new MemoryStream();
			if(passPhrase.Length == 0) return ms;
			try
			{
				{
					FileStream fs;
					fs = File.OpenRead(G.StoreIv);
					try 
					{
						int fslength = (int)fs.Length;
						if(fslength == IV.Length)
						{
							ivRead = fs.Read(IV, 0 , IV.Length);
						}
					}
					finally{if(fs != null) fs.Dispose();}
				}
			}
			catch(System.IO.IOException)
			{
				// FileNotFoundException derives from IOException, so a missing IV file also lands
				// here.
				ivRead= 0;
			}
			{
				FileStream fs;
				// Exceptions from opening the store are not caught here and reach the caller.
				fs = File.OpenRead(G.Store);
				try
				{
					int fslength = (int)fs.Length;
					encryptData = new byte[fslength];
					int bytesRead = fs.Read(encryptData, 0 , fslength);
					if(bytesRead != fs.Length)
					{
						MessageBox.Show(messageReadFailed, titleReadFailed, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						// A short read, an empty pass phrase or a failed decryption all return an
						// empty stream at position 0.
						return ms;
					}
					try
					{
						if(ivRead == IV.Length)
					  		decryptData = Crypto.Decrypt(passPhrase, encryptData, IV);
						else
					  		decryptData = Crypto.Decrypt(passPhrase, encryptData);
					}
					catch(SystemException)
					{
						return ms;
					}
					ms.Write(decryptData, 0, decryptData.Length);
				}
				finally{if(fs != null) fs.Dispose();}
			}
			// Rewinds so the caller reads the decrypted XML from the start.
			ms.Position = 0;
			return ms;
		}
		
		/// <summary>
		/// Decrypts another file with its own pass phrase and no IV, and returns UTF-16 text; a
		/// missing file, open failure, short read or decryption failure all give "".
		/// </summary>
		public string ReadEncryptedDataFromFile(string FilePath, string OtherPassPhrase)
		{
			if(OtherPassPhrase.Length == 0) return "";
			if(File.Exists(FilePath) == false) return "";
			
			FileStream fs;
			try
			{
				fs = File.OpenRead(FilePath);
			}
			catch(SystemException)
			{
				return "";
			}
			
			using(fs)
			{
				int fslength = (int)fs.Length;
				encryptData = new byte[fslength];
				int bytesRead = fs.Read(encryptData, 0 , fslength);
				if(bytesRead != fs.Length)
				{
					MessageBox.Show(messageReadFailed, titleReadFailed, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return "";
				}
				try
				{
					decryptData = Crypto.Decrypt(OtherPassPhrase, encryptData);
				}
				catch(SystemException)
				{
					return "";
				}
				return unicodeEncoding.GetString(decryptData, 0, decryptData.Length);
			}
		}
		
		/// <summary>
		/// Encrypts UTF-16 text with the given pass phrase and no IV; null data or an empty pass
		/// phrase returns false before any file is touched.
		/// </summary>
		public bool WriteEncryptedFile(string FilePath, string OtherPassPhrase, string data)
		{
			FileStream fs = null;
			if (data == null)
			    return false;
				
			try
			{
				if(OtherPassPhrase.Length == 0) return false;
				try
				{
					decryptData = unicodeEncoding.GetBytes(data);
					encryptData = Crypto.Encrypt(OtherPassPhrase, decryptData);
				}
				catch(SystemException)
				{
					MessageBox.Show(messageEncryptFailed, titleCryptoFailed, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return false;
				}
				// the old file goes only once the new text is encrypted
				if(File.Exists(FilePath))
					File.Delete(FilePath);
				fs = File.OpenWrite(FilePath);
				fs.Write(encryptData, 0, encryptData.Length); 
			}
			finally {if(fs != null) fs.Dispose();}
			return true;
		}
	}
}
