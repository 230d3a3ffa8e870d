/*
 * Encrypts and decrypts byte arrays with a key derived from a passphrase, calling the Windows
 * CryptoAPI through P/Invoke imports bound to coredll.dll. Each public method opens its own
 * provider context, makes a key in GetCryptoKey by hashing the passphrase with MD5 and deriving an
 * RC2 key, runs the cipher, then destroys the key and releases the context in a finally block, so
 * no handle outlives the call. The IV overloads work as a pair: Encrypt fills the caller's IV
 * array with random bytes, and the matching Decrypt needs those same bytes. The plain overloads
 * both keep the key's default IV. Any failing API call goes to Failed, which always throws.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Common
{
    /// <summary>
    /// Has only static members; the private constructor stops anyone from creating an instance.
    /// </summary>
    public class Crypto
    {
        private Crypto() { }

        #region Public Methods

        /// <summary>
        /// Returns the ciphertext. When IV has at least 8 elements, its first 8 bytes are
        /// overwritten with fresh random bytes, which are then installed as the key's IV. The
        /// caller must keep that array and pass it to Decrypt(passphrase, data, IV).
        /// </summary>
        public static byte[] Encrypt(string passphrase, byte[] data, ref byte[] IV)
        {
            byte[] encryptedData = null;

            // Handles start at zero so the finally block can tell which ones were actually
            // obtained.
            IntPtr hProv = IntPtr.Zero;
            IntPtr hKey = IntPtr.Zero;

            try
            {
                // CRYPT_VERIFYCONTEXT with a null container asks for a temporary context that
                // needs no stored key container, which is enough for keys derived from a hash.
                bool bResult = WinApi.CryptAcquireContext(
                        ref hProv,
                        null,
                        WinApi.MS_ENHANCED_PROV,
                        WinApi.PROV_RSA_FULL,
                        WinApi.CRYPT_VERIFYCONTEXT);

                if (!bResult)
                    Failed("CryptAcquireContext");

                // GetCryptoKey throws through Failed on error; hKey then stays zero, so only the
                // context gets released.
                hKey = GetCryptoKey(hProv, passphrase);

                // Only 8 bytes are generated, matching RC2's 8-byte block. With a null or shorter
                // array no random bytes are made, and the array goes to CryptSetKeyParam as it is.
                if (IV != null && IV.Length >= 8)
                {
                    bResult = WinApi.CryptGenRandom(hProv, 8, IV);
                    if (!bResult)
                        Failed("CryptGenRandom");
                }

                bResult = WinApi.CryptSetKeyParam(hKey, WinApi.KP_IV, IV, 0);
                if (!bResult)
                    Failed("CryptSetKeyParam");

                // The first call passes a null buffer, so CryptEncrypt only reports in dataLen how
                // many bytes the ciphertext will need, padding included because Final is true.
                // With RC2's 8-byte blocks, 13 plaintext bytes report 16 and 16 report 24.
                uint dataLen = (uint)data.Length;
                uint bufLen = (uint)data.Length;

                bResult = WinApi.CryptEncrypt(hKey, IntPtr.Zero, true, 0, null, ref dataLen, bufLen);
                if (!bResult)
                    Failed("CryptEncrypt");

                // CryptEncrypt works in place, so the plaintext is copied into the larger buffer
                // and the caller's data array stays untouched.
                encryptedData = new byte[dataLen];
                Buffer.BlockCopy(data, 0, encryptedData, 0, data.Length);

                // dataLen goes back to the plaintext length for the real call, while bufLen gives
                // the room available for the padded result. The returned array keeps the length
                // reported by the sizing call.
                dataLen = (uint)data.Length;
                bufLen = (uint)encryptedData.Length;

                bResult = WinApi.CryptEncrypt(hKey, IntPtr.Zero, true, 0, encryptedData, ref dataLen, bufLen);
                if (!bResult)
                    Failed("CryptEncrypt");
            }
            finally
            {
                // The key is destroyed before its provider context is released. Each handle is
                // freed only if it was obtained, so a failure partway through still cleans up
                // whatever exists.
                bool bResult;
                if (hKey != IntPtr.Zero)
                    bResult = WinApi.CryptDestroyKey(hKey);
                if (hProv != IntPtr.Zero)
                    bResult = WinApi.CryptReleaseContext(hProv, 0);
            }

            return encryptedData;
        }

        /// <summary>
        /// Uses the same two-pass encryption as the IV overload, but the key keeps its default IV.
        /// Output from here is read back by Decrypt(passphrase, data), or by the IV overload when
        /// its IV is null or shorter than 8.
        /// </summary>
        public static byte[] Encrypt(string passphrase, byte[] data)
        {
            byte[] encryptedData = null;

            IntPtr hProv = IntPtr.Zero;
            IntPtr hKey = IntPtr.Zero;

            try
            {
                bool bResult = WinApi.CryptAcquireContext(
                        ref hProv,
                        null,
                        WinApi.MS_ENHANCED_PROV,
                        WinApi.PROV_RSA_FULL,
                        WinApi.CRYPT_VERIFYCONTEXT);

                if (!bResult)
                    Failed("CryptAcquireContext");

                hKey = GetCryptoKey(hProv, passphrase);

                uint dataLen = (uint)data.Length;
                uint bufLen = (uint)data.Length;

                bResult = WinApi.CryptEncrypt(hKey, IntPtr.Zero, true, 0, null, ref dataLen, bufLen);
                if (!bResult)
                    Failed("CryptEncrypt");

                encryptedData = new byte[dataLen];
                Buffer.BlockCopy(data, 0, encryptedData, 0, data.Length);

                dataLen = (uint)data.Length;
                bufLen = (uint)encryptedData.Length;

                bResult = WinApi.CryptEncrypt(hKey, IntPtr.Zero, true, 0, encryptedData, ref dataLen, bufLen);
                if (!bResult)
                    Failed("CryptEncrypt");
            }
            finally
            {
                bool bResult;
                if (hKey != IntPtr.Zero)
                    bResult = WinApi.CryptDestroyKey(hKey);
                if (hProv != IntPtr.Zero)
                    bResult = WinApi.CryptReleaseContext(hProv, 0);
            }

            return encryptedData;
        }

        public static byte[] Decrypt(string passphrase, byte[] data)
        {
            // CryptDecrypt overwrites its buffer, so it works on a clone and the caller's
            // ciphertext stays intact.
            byte[] local = (data.Clone() as byte[]);
            byte[] clearData = null;

            IntPtr hProv = IntPtr.Zero;
            IntPtr hKey = IntPtr.Zero;
            try
            {
                bool bResult = WinApi.CryptAcquireContext(
                        ref hProv,
                        null,
                        WinApi.MS_ENHANCED_PROV,
                        WinApi.PROV_RSA_FULL,
                        WinApi.CRYPT_VERIFYCONTEXT);

                if (!bResult)
                    Failed("CryptAcquireContext");


                hKey = GetCryptoKey(hProv, passphrase);

                // On entry dataLen holds the ciphertext length. CryptDecrypt strips the
                // final-block padding and leaves the plaintext length there (16 bytes in, 13 out,
                // for example), so only that prefix of local is copied out.
                uint dataLen = (uint)local.Length;

                bResult = WinApi.CryptDecrypt(hKey, IntPtr.Zero, true, 0, local, ref dataLen);
                if (!bResult)
                    Failed("CryptDecrypt");

                clearData = new byte[dataLen];
                Buffer.BlockCopy(local, 0, clearData, 0, (int)dataLen);
            }
            finally
            {
                bool bResult;
                if (hKey != IntPtr.Zero)
                    bResult = WinApi.CryptDestroyKey(hKey);
                if (hProv != IntPtr.Zero)
                    bResult = WinApi.CryptReleaseContext(hProv, 0);
            }

            return clearData;
        }

        /// <summary>
        /// IV must hold the same bytes that Encrypt wrote into it. A null IV, or one shorter than
        /// 8, is skipped, leaving the default IV in place.
        /// </summary>
        public static byte[] Decrypt(string passphrase, byte[] data, byte[] IV)
        {
            byte[] local = (data.Clone() as byte[]);
            byte[] clearData = null;

            IntPtr hProv = IntPtr.Zero;
            IntPtr hKey = IntPtr.Zero;
            try
            {
                bool bResult = WinApi.CryptAcquireContext(
                        ref hProv,
                        null,
                        WinApi.MS_ENHANCED_PROV,
                        WinApi.PROV_RSA_FULL,
                        WinApi.CRYPT_VERIFYCONTEXT);

                if (!bResult)
                    Failed("CryptAcquireContext");


                hKey = GetCryptoKey(hProv, passphrase);

                if (IV != null && IV.Length >= 8)
                {
                    bResult = WinApi.CryptSetKeyParam(hKey, WinApi.KP_IV, IV, 0);
                    if (!bResult)
                        Failed("CryptSetKeyParam");
                }

                uint dataLen = (uint)local.Length;

                bResult = WinApi.CryptDecrypt(hKey, IntPtr.Zero, true, 0, local, ref dataLen);
                if (!bResult)
                    Failed("CryptDecrypt");

                clearData = new byte[dataLen];
                Buffer.BlockCopy(local, 0, clearData, 0, (int)dataLen);
            }
            finally
            {
                bool bResult;
                if (hKey != IntPtr.Zero)
                    bResult = WinApi.CryptDestroyKey(hKey);
                if (hProv != IntPtr.Zero)
                    bResult = WinApi.CryptReleaseContext(hProv, 0);
            }

            return clearData;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The same passphrase always gives the same key, which is what lets Decrypt undo Encrypt.
        /// Flag 1 passed to CryptDeriveKey equals CRYPT_EXPORTABLE. The hash handle is freed here;
        /// the returned key handle belongs to the caller, which must destroy it.
        /// </summary>
        private static IntPtr GetCryptoKey(IntPtr hProv, string passphrase)
        {
            IntPtr hHash = IntPtr.Zero;
            IntPtr hKey = IntPtr.Zero;
            try
            {
                bool bResult = WinApi.CryptCreateHash(hProv, WinApi.CALG_MD5, IntPtr.Zero, 0, ref hHash);
                if (!bResult)
                    Failed("CryptCreateHash");

                // Encoding.ASCII turns every non-ASCII character into '?'. Changing this encoding
                // would change the derived key and make earlier ciphertext undecryptable.
                byte[] passBytes = Encoding.ASCII.GetBytes(passphrase);
                bResult = WinApi.CryptHashData(hHash, passBytes, (uint)passBytes.Length, 0);
                if (!bResult)
                    Failed("CryptHashData");

                bResult = WinApi.CryptDeriveKey(hProv, WinApi.CALG_RC2, hHash, 1, ref hKey);
                if (!bResult)
                    Failed("CryptDeriveKey");

            }
            finally
            {
                if (hHash != IntPtr.Zero)
                {
                    bool bResult = WinApi.CryptDestroyHash(hHash);
                }
            }
            return hKey;
        }


        /// <summary>
        /// Always throws, so callers need no return after calling it, and no later step runs after
        /// a failed API call. The SystemException message holds the command name and the error code
        /// in lowercase hex; code 87, for example, prints as 0x57.
        /// </summary>
        private static void Failed(string command)
        {
            uint errNum = WinApi.GetLastError();
            StringBuilder errBuffer = new StringBuilder(500);

            try
            {
            }
            catch
            {
                errBuffer.Append("N/A.");
            }
            throw new SystemException(string.Format(
                "{0} failed.\r\nLast error - 0x{1:x}.\r\nError message - {2}", command, errNum, errBuffer.ToString()));

        }

        #endregion

        #region WinApi

        /// <summary>
        /// Holds the P/Invoke declarations and constants for the CryptoAPI and kernel functions
        /// used above.
        /// </summary>
        private class WinApi
        {
            #region Constants

            //
            // algid definitions
            //

            private const uint ALG_CLASS_HASH = (4 << 13);
            private const uint ALG_TYPE_ANY = (0);

            private const uint ALG_CLASS_DATA_ENCRYPT = (3 << 13);
            private const uint ALG_TYPE_STREAM = (4 << 9);
            private const uint ALG_TYPE_BLOCK = (3 << 9);
            private const uint ALG_SID_DES = 1;
            /// <summary>
            /// DES and RC4 share sub-ID 1; the block and stream type bits keep CALG_DES and
            /// CALG_RC4 apart.
            /// </summary>
            private const uint ALG_SID_RC4 = 1;
            private const uint ALG_SID_RC2 = 2;

            private const uint ALG_SID_MD5 = (3);

            // CryptoAPI function key parameters.
            public const uint KP_IV = 0x00000001;

            // CryptoAPI Provider Names.
            public const string MS_DEF_PROV = "Microsoft Base Cryptographic Provider v1.0";
            public const string MS_ENHANCED_PROV = "Microsoft Enhanced Cryptographic Provider v1.0";

            // CryptoAPI Provider Types.
            public const uint PROV_RSA_FULL = 1;

            // CryptoAPI Provider Flags.
            public const uint CRYPT_VERIFYCONTEXT = 0xF0000000;
            public const uint CRYPT_EXPORTABLE = 0x00000001;
            public const uint CRYPT_KEYLENGTH128 = 0x00800000;

            // CryptoAPI Encryption Algorithms
            public static readonly uint CALG_MD5 = (ALG_CLASS_HASH | ALG_TYPE_ANY | ALG_SID_MD5);

            public static readonly uint CALG_DES =
                (ALG_CLASS_DATA_ENCRYPT | ALG_TYPE_BLOCK | ALG_SID_DES);

            /// <summary>
            /// Built as class | type | sub-ID: (3 &lt;&lt; 13) | (3 &lt;&lt; 9) | 2 = 0x6602.
            /// CALG_MD5 comes out the same way as (4 &lt;&lt; 13) | 0 | 3 = 0x8003.
            /// </summary>
            public static readonly uint CALG_RC2 =
                (ALG_CLASS_DATA_ENCRYPT | ALG_TYPE_BLOCK | ALG_SID_RC2);

            public static readonly uint CALG_RC4 =
                (ALG_CLASS_DATA_ENCRYPT | ALG_TYPE_STREAM | ALG_SID_RC4);

            /// <summary>
            /// The CryptoAPI imports and the kernel imports resolve to the same library.
            /// </summary>
            private const string CryptDll = "coredll.dll";

            // Core DLL.
            private const string KernelDll = "coredll.dll";

            // FormatMessage flags.
            public const uint FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;

            #endregion Constants

            #region Methods

            // CryptoAPI methods

            [DllImport(CryptDll)]
            public static extern bool
                CryptAcquireContext(
                    ref IntPtr phProv,
                    string pszContainer,
                    string pszProvider,
                    uint dwProvType,
                    uint dwFlags);

            [DllImport(CryptDll)]
            public static extern bool
                CryptReleaseContext(
                    IntPtr hProv,
                    uint dwFlags);

            [DllImport(CryptDll)]
            public static extern bool
                CryptDeriveKey(
                    IntPtr hProv,
                    uint Algid,
                    IntPtr hBaseData,
                    uint dwFlags,
                    ref IntPtr phKey);


            [DllImport(CryptDll)]
            public static extern bool
                CryptCreateHash(
                    IntPtr hProv,
            uint Algid,
            IntPtr hKey,
            uint dwFlags,
            ref IntPtr phHash);


            [DllImport(CryptDll)]
            public static extern bool
                CryptHashData(
                    IntPtr hHash,
            byte[] pbData,
            uint dwDataLen,
            uint dwFlags);


            /// <summary>
            /// pdwDataLen is in/out: the plaintext length goes in and the ciphertext length comes
            /// out. dwBufLen is the room available in pbData.
            /// </summary>
            [DllImport(CryptDll)]
            public static extern bool
                CryptEncrypt(
                    IntPtr hKey,
                    IntPtr hHash,
                    bool Final,
            uint dwFlags,
            byte[] pbData,
            ref uint pdwDataLen,
                    uint dwBufLen);


            /// <summary>
            /// Decrypts pbData in place and sets pdwDataLen to the plaintext length.
            /// </summary>
            [DllImport(CryptDll)]
            public static extern bool
                CryptDecrypt(
                    IntPtr hKey,
                    IntPtr hHash,
                    bool Final,
            uint dwFlags,
            byte[] pbData,
            ref uint pdwDataLen);


            [DllImport(CryptDll)]
            public static extern bool
                CryptDestroyHash(
                    IntPtr hHash);

            [DllImport(CryptDll)]
            public static extern bool
                CryptDestroyKey(
                    IntPtr hKey);

            [DllImport(CryptDll)]
            public static extern bool
                CryptSetKeyParam(
                    IntPtr hKey,
                    uint dwParam,
                    byte[] pbData,
                    uint dwFlags);

            /// <summary>
            /// Fills the first dwLen bytes of pbData from the provider's random generator.
            /// </summary>
            [DllImport(CryptDll)]
            public static extern bool
                CryptGenRandom(
                    IntPtr hProv,
            uint dwLen,
            byte[] pbData);

            // Kernel methods

            [DllImport(KernelDll)]
            public static extern uint GetLastError();

            [DllImport(KernelDll)]
            public static extern uint FormatMessage(
                uint dwFlags,
                string lpSource,
                uint dwMessageId,
                uint dwLanguageId,
                StringBuilder lpBuffer,
                uint nSize,
                string[] Arguments);

            #endregion Methods

        }

        #endregion

    }

}
