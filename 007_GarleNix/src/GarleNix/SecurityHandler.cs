using System.Security.Cryptography;
using System.Windows.Forms;

namespace GarleNix
{
    public static class SecurityHandler
    {
        /* ENCRYPTION / DECRYPTION */
        /// <summary>
        /// Encrypt string
        /// </summary>
        /// <param name="plainText">Text to be encrypted</param>
        /// <param name="passphrase">Password to encrypt with</param>
        public static string EncryptString(string plainText, string passphrase)
        {
            string tmpStr = string.Empty;

            tmpStr = StringChiper.Encrypt(plainText, passphrase, false);

            return tmpStr;
        }

        /// <summary>
        /// Encrypt string
        /// </summary>
        /// <param name="plainText">Text to be encrypted</param>
        /// <param name="passphrase">Password to encrypt with</param>
        /// <param name="throwException">Whether to rethrow exceptions instead of showing a message box</param>
        public static string EncryptString(string plainText, string passphrase, bool throwException)
        {
            string tmpStr = string.Empty;

            tmpStr = StringChiper.Encrypt(plainText, passphrase, throwException);

            return tmpStr;
        }

        /// <summary>
        /// Decrypt string
        /// </summary>
        /// <param name="encryptedText">Text to be decrypted</param>
        /// <param name="passphrase">Password that was original used to encrypt text</param>
        public static string DecryptString(string encryptedText, string passphrase)
        {
            string tmpStr = string.Empty;

            tmpStr = StringChiper.Decrypt(encryptedText, passphrase, false);

            return tmpStr;
        }

        /// <summary>
        /// Decrypt string
        /// </summary>
        /// <param name="encryptedText">Text to be decrypted</param>
        /// <param name="passphrase">Password that was original used to encrypt text</param>
        /// <param name="throwException">Whether to rethrow exceptions instead of showing a message box</param>
        public static string DecryptString(string encryptedText, string passphrase, bool throwException)
        {
            string tmpStr = string.Empty;

            tmpStr = StringChiper.Decrypt(encryptedText, passphrase, throwException);

            return tmpStr;
        }

        /* RE-ENCRYPT / RE-DECRYPT */
        /// <summary>
        /// Re-encrypt string
        /// </summary>
        /// <param name="encryptedText">Encrypted text</param>
        /// <param name="oldPassphrase">Old passphrase that was used to encrypt</param>
        /// <param name="newPassphrase">New passphrase that you want to encrypt with</param>
        public static string RecryptString(string encryptedText, string oldPassphrase, string newPassphrase)
        {
            string tmpStr = string.Empty;

            tmpStr = StringChiper.Decrypt(encryptedText, oldPassphrase, false);
            tmpStr = StringChiper.Encrypt(tmpStr, newPassphrase, false);

            return tmpStr;
        }

        /// <summary>
        /// Re-encrypt string
        /// </summary>
        /// <param name="encryptedText">Encrypted text</param>
        /// <param name="oldPassphrase">Old passphrase that was used to encrypt</param>
        /// <param name="newPassphrase">New passphrase that you want to encrypt with</param>
        /// <param name="throwException">Whether to rethrow exceptions instead of showing a message box</param>
        public static string RecryptString(string encryptedText, string oldPassphrase, string newPassphrase, bool throwException)
        {
            string tmpStr = string.Empty;

            tmpStr = StringChiper.Decrypt(encryptedText, oldPassphrase, throwException);
            tmpStr = StringChiper.Encrypt(tmpStr, newPassphrase, throwException);

            return tmpStr;
        }
    }
}
