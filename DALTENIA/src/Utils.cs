using System.IO;

namespace DALTENIA
{
    /// <summary>
    /// goLib's encryption, for the stored passwords and the server files, and file name helpers.
    /// </summary>
    internal static class Utils
    {
        internal static string GetEncryptedString(string plain)
        {
            return goLib.Classes.Utils.GetEncryptedString(plain);
        }

        internal static string GetDecryptedString(string cipher)
        {
            return goLib.Classes.Utils.GetDecryptedString(cipher);
        }

        internal static string RemoveIllegalCharsForFileFolderName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c.ToString(), "");
            return name;
        }
    }
}
