/*
 * Turns a string into a self-contained Base64 token and back. Encrypt draws a fresh salt and IV,
 * derives the key through CreateKey and prefixes both to the ciphertext. Decrypt slices the salt
 * and IV off again, so it can rebuild the same key from the passphrase alone. With throwException
 * false, any failure shows a message box and returns an empty string, which callers can't tell
 * apart by value from a decrypted empty plaintext.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace GarleNix
{
    /// <summary>
    /// Kriptiranje stringa lozinkom: Rijndael (256-bitni ključ i blok, CBC, PKCS7), ključ iz lozinke
    /// preko Rfc2898DeriveBytes (1000 iteracija). Rezultat je Base64 od sol (32) + IV (32) + šifrat.
    /// </summary>
    internal static class StringChiper
    {
        /// <summary>
        /// Keysize / 8 = 32 bytes sets the key length and also the salt and IV lengths, matching
        /// the 256-bit block set in CreateKey. Changing it changes the token layout, and tokens
        /// already stored would no longer decrypt.
        /// </summary>
        private const int Keysize = 256;
        private const int DerivationIterations = 1000;

        public static string Encrypt(string plainText, string passPhrase, bool throwException)
        {
            try
            {
                byte[] salt = RandomBytes();
                byte[] iv = RandomBytes();
                byte[] plain = Encoding.UTF8.GetBytes(plainText);
                using (RijndaelManaged symmetricKey = CreateKey(passPhrase, salt))
                using (ICryptoTransform encryptor = symmetricKey.CreateEncryptor(symmetricKey.Key, iv))
                {
                    // With a 32-byte block, PKCS7 pads a 5-byte plaintext to 32 bytes and a
                    // 32-byte one to 64. A 5-byte input thus yields 32 + 32 + 32 = 96 bytes, which
                    // Base64 turns into 128 characters.
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    return Convert.ToBase64String(salt.Concat(iv).Concat(cipher).ToArray());
                }
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw;
                MessageBox.Show(ex.Message, "Error! - GarleNix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }
        }

        public static string Decrypt(string cipherText, string passPhrase, bool throwException)
        {
            try
            {
                byte[] all = Convert.FromBase64String(cipherText);
                // The slices mirror Encrypt's layout: bytes 0 to 31 are the salt, 32 to 63 the IV,
                // and the rest the ciphertext. A token shorter than 64 bytes leaves a short IV,
                // which CreateDecryptor rejects, so it ends in the catch.
                byte[] salt = all.Take(Keysize / 8).ToArray();
                byte[] iv = all.Skip(Keysize / 8).Take(Keysize / 8).ToArray();
                byte[] cipher = all.Skip(Keysize / 8 * 2).ToArray();
                using (RijndaelManaged symmetricKey = CreateKey(passPhrase, salt))
                using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor(symmetricKey.Key, iv))
                {
                    // A wrong passphrase derives a different key, and the last decrypted block
                    // then typically fails the PKCS7 padding check and throws, although a garbled
                    // result can occasionally slip through.
                    byte[] plain = decryptor.TransformFinalBlock(cipher, 0, cipher.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw;
                MessageBox.Show(ex.Message, "Error! - GarleNix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }
        }

        private static RijndaelManaged CreateKey(string passPhrase, byte[] salt)
        {
            // The same passphrase and salt always give the same 32 key bytes, which is what lets
            // Decrypt reproduce the key; this constructor derives with HMAC-SHA1. The deriver is
            // disposed here, while the returned RijndaelManaged belongs to the caller's using
            // block.
            using (Rfc2898DeriveBytes password = new Rfc2898DeriveBytes(passPhrase, salt, DerivationIterations))
            {
                return new RijndaelManaged
                {
                    BlockSize = 256,
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    Key = password.GetBytes(Keysize / 8)
                };
            }
        }

        private static byte[] RandomBytes()
        {
            byte[] bytes = new byte[Keysize / 8];
            // Each call fills a new array from the cryptographic RNG, so salt and IV differ on
            // every Encrypt and the same plaintext gives a different token each time.
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
                rng.GetBytes(bytes);
            return bytes;
        }
    }
}
