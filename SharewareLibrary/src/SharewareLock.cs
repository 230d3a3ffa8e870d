/*
 * Enforces a trial period for an application by keeping an encrypted expiry date under a per-user
 * registry key. The constructor checks a registration string and records its GUID under a second
 * registry key, so the same string can start a trial only once. On that first use it writes an
 * expiry of today plus the encoded day count. DemoDaysRemaining, Unlock and ExpireDemoPeriod all
 * read or overwrite the same teReg3/teReg4 pair through the static encrypt/decrypt helpers, which
 * use an ElGamal-style scheme over the prime _p.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace SharewareLibrary
{
    /// <summary>
    /// A class which can be used in to lock down a software application to a predefined number of days. 
    /// </summary>
    public class SharewareLock
    {
        /// <summary>
        /// Prime modulus for all modular arithmetic. Static initializers run in textual order, so
        /// _p must stay declared above _a and _beta, which are computed from it.
        /// </summary>
        private static readonly BigInteger _p = new BigInteger("11657876743897136993360631689404425501171001681764898837503544849112755468872338410396307564157737309979187383135190477837633809551213512480100979817967551", 10);
        private static readonly BigInteger _p1 = new BigInteger("9856972332185433241511652731852139573389673222748633611332431425588987232156541928733287612184600815541233654421567612186570219019553214877712109072111347", 10);
        private static readonly BigInteger _p2 = new BigInteger("3258945533321177121563061895007345620342256008788321240598707868476510245134048862236240618987789108903217723522090987870360121504219870530803166203981621", 10);
        private static readonly BigInteger _alpha = (BigInteger)202;
        /// <summary>
        /// Private exponent used by decrypt. It is derived from _p rather than stored, so any
        /// change to _p changes it and makes every stored value unreadable.
        /// </summary>
        private static readonly BigInteger _a = genA();
        /// <summary>
        /// Public value alpha^a mod p, which encrypt uses to mask the message.
        /// </summary>
        private static readonly BigInteger _beta = _alpha.modPow(_a, _p);

        /// <summary>
        /// Registry path "Software\Company\Product" under HKCU, set once by the constructor and
        /// shared by every instance member.
        /// </summary>
        private string _hkcuKey;

        /// <summary>
        /// _regY1 and _regY2 are a ciphertext pair (y1, y2) that the constructor passes to decrypt
        /// to get a second registry path.
        /// </summary>
        private static readonly string _regY1 = "ACDF456AD83A1B3C3AF1DF5268AF5459171D299855306B6778A2DC89BCCEF3D57BE5F44DB25E6A5E3BAA99AE5C9404DE40400C35F610BA365BC4AED94D43A75D";
        private static readonly string _regY2 = "6ED3B75D9F86FAA6ACF3A358326322FF6DEF7CCF79712425F3C18CCB4E047C383D92C12F3C7F7DA9679C31664791131F7E88FA58C6198EC9FE795157E5ED3105";

        public int DemoDaysRemaining
        {
            // Returns whole days until the stored expiry, or -1 when the data is missing,
            // unreadable or already marked expired.
            get
            {
                string y1;
                string y2;
                RegistryKey hkcu = null;
                int result = -1;
                DateTime expDate;

                try
                {
                    hkcu = 	 Registry.CurrentUser.OpenSubKey(_hkcuKey, false);
                    // teReg3 holds y2 and teReg4 holds y1. Every writer in the class keeps this
                    // crossed order.
                    y2 = hkcu.GetValue("teReg3").ToString();
                    y1 = hkcu.GetValue("teReg4").ToString();

                    expDate = DateTime.Parse(decrypt(y1, y2));

                    // For an expiry ten days ahead this gives 10. A past expiry gives a negative
                    // number, and an expiry of today gives 0, which still counts as valid.
                    result = expDate.Subtract(DateTime.Today).Days; //exp - date

                    // MinValue is the sentinel that ExpireDemoPeriod and the reset below write.
                    if (DateTime.MinValue == expDate)
                    {
                        result = -1;
                    }
                }
                catch
                {
                    // A missing key (OpenSubKey returns null), a missing value, or a date that
                    // fails to parse all land here.
                    result = -1;
                }
                finally
                {
                    // Runs even on failure, so any negative result rewrites the stored date as
                    // MinValue. Once expired, the lock stays expired.
                    hkcu = Registry.CurrentUser.CreateSubKey(_hkcuKey);

                    if (result < 0)
                    {
                        expDate = DateTime.MinValue;
                        encrypt(expDate.ToLongDateString(), out y1, out y2);

                        hkcu.SetValue("teReg3", y2);
                        hkcu.SetValue("teReg4", y1);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException unless the string has exactly three 'H' separators
        /// and its parts 0 and 2 decrypt to text starting with "dH".
        /// </summary>
        public SharewareLock(string RegistrationString, string HKCU_Company, string HKCU_Product)
        {
            _hkcuKey = "Software\\" + HKCU_Company + "\\" + HKCU_Product;

            if (RegistrationString == null || RegistrationString.Trim().Length == 0)
                throw new System.ArgumentOutOfRangeException(RegistrationString, "Malformed registration string.  Visit http://www.registration-vendor.example/WindowsDev/Registration to obtain a valid registration string");            
            
            //at least of right number of H chars
            int hCount = 0; //must be 3
            int i;
                        
            // The loop stops as soon as a fourth 'H' is seen, because the count has already
            // failed.
            for (i = 0; i < RegistrationString.Length; i++)
            {
                if (RegistrationString[i].CompareTo('H') == 0)
                    hCount++;

                if (hCount > 3)
                    break;
            }

            if (hCount != 3)
                throw new System.ArgumentOutOfRangeException(RegistrationString, "Malformed registration string.  Visit http://www.registration-vendor.example/WindowsDev/Registration to obtain a valid registration string");                            

            //break our string        
            char[] split_char = {'H'};
            // 'H' works as a separator because the parts are hex text, and hex digits never
            // include it.
            string[] split_data = RegistrationString.Split(split_char);
            string decrypted;

            try
            {
                // Parts 0 and 2 are the (y1, y2) ciphertext. Part 1 is only stored later, in
                // teReg1/teReg2.
                decrypted = decrypt(split_data[0], split_data[2]);
                if (decrypted.IndexOf("dH") != 0)
                    throw new System.ArgumentOutOfRangeException(RegistrationString, "Malformed registration string.  Visit http://www.registration-vendor.example/WindowsDev/Registration to obtain a valid registration string");    
            }
            catch
            {
                throw new System.ArgumentOutOfRangeException(RegistrationString, "Malformed registration string.  Visit http://www.registration-vendor.example/WindowsDev/Registration to obtain a valid registration string");    
            }

            // The plaintext reads "dH<days>H<guid>". A bad day count or GUID throws
            // FormatException here rather than the exception above.
            string[] regVals = decrypted.Split(split_char);
            //-regVals[0] should equal dH     - indicator
            //-regVals[1] should be int       - length of days expiration
            //-regVals[2] should be a guid    - guid
            int teDaysToExp = int.Parse(regVals[1]);
            Guid testGuid = new Guid(regVals[2]);
            Guid newGuid = System.Guid.Empty;
            DateTime dt = DateTime.Today;

            //create device serial         
            RegistryKey lmkSvc = Registry.CurrentUser.OpenSubKey(decrypt(_regY1, _regY2), true);
            // Throws NullReferenceException if the decrypted registry path does not exist, since
            // OpenSubKey then returns null.
            String[] lmKeys = lmkSvc.GetSubKeyNames();
            bool bFound = false;

            // Subkey names that do not parse as GUIDs become Guid.Empty, so they never match.
            foreach (string s in lmKeys)
            {
                try
                {
                    newGuid = new Guid(s);
                }
                catch
                {
                    newGuid = System.Guid.Empty;
                }
                if (newGuid.CompareTo(testGuid) == 0)
                    bFound = true;
            }
            
            // Records the GUID so that a later run with the same registration string finds it and
            // skips the trial setup.
            if (!bFound)
                lmkSvc.CreateSubKey(@"{" + testGuid.ToString() + @"}");

            if (!bFound)
            {
                //we don't blow the cache unless authorized to
                RegistryKey user_key = Registry.CurrentUser.OpenSubKey(_hkcuKey, true);

                // An existing product key is left untouched, so a new registration GUID cannot
                // extend a running trial.
                if (user_key == null)
                {        
                    user_key = Registry.CurrentUser.CreateSubKey(_hkcuKey);

                    //add the number of days that this application is valid
                    dt = dt.AddDays(teDaysToExp);

                    string encDT;
                    string encVal;

                    // encVal receives y1 and encDT receives y2, matching the teReg4/teReg3 layout
                    // read by DemoDaysRemaining.
                    encrypt(dt.ToLongDateString(), out encVal, out encDT);

                    //store the CurrentUser stuff                                        
                    user_key.SetValue("teReg1", split_data[0]);
                    user_key.SetValue("teReg2", split_data[1]);
                    user_key.SetValue("teReg3", encDT);
                    user_key.SetValue("teReg4", encVal);
                }
            }
        }

        /// <summary>
        /// Stores MaxValue as the expiry, so DemoDaysRemaining then reports millions of days.
        /// Throws if the product key does not exist yet.
        /// </summary>
        public void Unlock()
        {
            string y1;
            string y2;
            RegistryKey user_key = Registry.CurrentUser.OpenSubKey(_hkcuKey, true);

            DateTime dt = DateTime.MaxValue;

            encrypt(dt.ToLongDateString(), out y1, out y2);

            user_key.SetValue("teReg3", y2);
            user_key.SetValue("teReg4", y1);            
        }


        /// <summary>
        /// Stores the MinValue sentinel, so the next DemoDaysRemaining returns -1.
        /// </summary>
        public void ExpireDemoPeriod()
        {
            string y1;
            string y2;
            RegistryKey user_key = Registry.CurrentUser.OpenSubKey(_hkcuKey, true);

            DateTime dt = DateTime.MinValue;

            encrypt(dt.ToLongDateString(), out y1, out y2);

            user_key.SetValue("teReg3", y2);
            user_key.SetValue("teReg4", y1);
        }

        #region encrypt/decrypt with read
        /// <summary>
        /// Returns a value from 0 to int.MaxValue. Math.Abs throws OverflowException when the four
        /// random bytes form int.MinValue.
        /// </summary>
        public static int NextRandomInt()
        {
            RNGCryptoServiceProvider r = new RNGCryptoServiceProvider();
            Byte[] rVal = new Byte[4];

            r.GetBytes(rVal);
            return Math.Abs(BitConverter.ToInt32(rVal, 0));
        }

        /// <summary>
        /// Takes the ten decimal digits of _p that start at offset 11 and uses them as the private
        /// exponent.
        /// </summary>
        private static BigInteger genA()
        {
            BigInteger x = new BigInteger(_p.ToString().Substring(11, 10), 10);
            return new BigInteger(x);
        }

        /// <summary>
        /// Encodes the text as base-256 digits, least significant character first. Each character
        /// must be below 256, and the sum must stay below _p, or decrypt cannot return the text.
        /// </summary>
        private static void encrypt(string plainText, out string y1, out string y2)
        {
            BigInteger m = (BigInteger)0;
            BigInteger radix = (BigInteger)256;

            // For "ab", m = 97 + 98*256 = 25185.
            for (int i = 0; i < plainText.Length; i++)
            {
                BigInteger mod = radix.modPow((BigInteger)i, _p);
                BigInteger mult = mod * (BigInteger)(int)plainText[i];

                m = m + mult;
            }

            // A fresh k from 1 to 16777215 on each call, so the same text encrypts to different
            // pairs.
            int k = NextRandomInt() % 16777215 + 1;

            // y1 = alpha^k carries k. y2 = m*beta^k hides m behind a mask only the holder of _a
            // can remove.
            BigInteger y1b = _alpha.modPow((BigInteger)k, _p);
            BigInteger y2b = (m * _beta.modPow((BigInteger)k, _p)) % _p;

            y1 = y1b.ToHexString();
            y2 = y2b.ToHexString();
        }

        /// <summary>
        /// Inverts encrypt with y1^a = alpha^(a*k) = beta^k, then divides y2 by that mask modulo
        /// _p.
        /// </summary>
        private static string decrypt(string y1, string y2)
        {
            BigInteger y1b = new BigInteger(y1, 16);
            BigInteger y2b = new BigInteger(y2, 16);
            BigInteger s = y1b.modPow(_a, _p);
            BigInteger m_prime = (y2b * s.modInverse(_p)) % _p;
            
            string retVal = "";

            // Peels off base-256 digits until nothing remains, so a zero plaintext yields "" and
            // trailing '\0' characters are lost.
            while (m_prime > (BigInteger)0)
            {
                BigInteger r = m_prime % (BigInteger)256;
                m_prime = m_prime / (BigInteger)256;
                int ir = r.IntValue();
                retVal += ((char)ir).ToString();
            }

            return retVal;
        }

        #endregion encrypt/decrypt with read
    }
}
