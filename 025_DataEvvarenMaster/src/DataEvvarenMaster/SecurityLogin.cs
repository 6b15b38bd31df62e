/*
 * Builds and checks a master-login token. The plaintext is "true" followed by the user id,
 * encrypted by SecurityHandler under the static key k3y. GetEncryptedValue issues the token, and
 * CheckIfMasterLogin decrypts a token and compares it with the expected plaintext, so both calls
 * must use the same key.
 */
using GarleNix;
using System.Security.Cryptography;

namespace DataEvvarenMaster
{
    public class SecurityLogin
    {
        static public string k3y = "<encryption-key>";
        /// <summary>
        /// Example: for korisnikId "123" the token must decrypt to exactly "true123". An empty id,
        /// a mismatch or any exception from decryption all return false.
        /// </summary>
        static public bool CheckIfMasterLogin(string cryptedData,string korisnikId)
        {
            try
            {
                if (korisnikId == "") return false;
                string userData = "true" + korisnikId;
                var kriptirano = SecurityHandler.EncryptString(userData, k3y, true);
                var dekriptirano = SecurityHandler.DecryptString(cryptedData, k3y, true);
                if (dekriptirano == userData)
                {
                    return true;
                }
                return false; 
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns "" for an empty id or when encryption throws, so callers get "" rather than an
        /// exception.
        /// </summary>
        static public string GetEncryptedValue(string korisnikID)
        {
            try
            {
                if (korisnikID == "") return "";
                string userData = "true" + korisnikID;
                var kriptirano = SecurityHandler.EncryptString(userData, k3y, true);
                return kriptirano;
            }
            catch
            {
                return "";
            }
        }
    }
}
