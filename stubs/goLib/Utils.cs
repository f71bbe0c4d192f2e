// Stand-in for goLib, which no registry serves: the reversible encryption of text that protects
// the saved server passwords and the .gtx and goDownload.txt files (AES, Base64 text).
using System;
using System.Security.Cryptography;
using System.Text;

namespace goLib.Classes
{
    public static class Utils
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("goLib.Classes.Utils");

        private static SymmetricAlgorithm CreateAes()
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes("goTransfer", Salt, 1000))
            {
                aes.Key = key.GetBytes(32);
                aes.IV = key.GetBytes(16);
            }
            return aes;
        }

        public static string GetEncryptedString(string plain)
        {
            using (SymmetricAlgorithm aes = CreateAes())
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(plain);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string GetDecryptedString(string cipher)
        {
            using (SymmetricAlgorithm aes = CreateAes())
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(cipher.Trim());
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
