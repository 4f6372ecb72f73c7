/*
 * Small shared utilities: path joining that tolerates an empty folder, elapsed time as hours,
 * minutes and seconds, a build date from the executable's file time, password encryption for the
 * settings file, and a machine-wide data folder created on demand.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace LansaTra.Helpers
{
    public static class Helper
    {
        //////////////////////////////////////////////////////////////////////
        public static string AppendPath(string sPath, string sFile)
        {
            // A null or empty folder returns the file name unchanged, and a rooted file name makes
            // Path.Combine ignore the folder.
            return string.IsNullOrEmpty(sPath) ? sFile : Path.Combine(sPath, sFile);
        }
        //////////////////////////////////////////////////////////////////////
        public static string ElapsedTime(Stopwatch sw)
        {
            TimeSpan ts = sw.Elapsed;
            // Using TotalHours keeps days from wrapping: 26 h 5 min 3 s gives 26:05:03.
            return string.Format("{0:00}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
        }
        //////////////////////////////////////////////////////////////////////
        // The time the executable was built, taken from its file.
        public static DateTime BuildDate
        {
            // This is the last write time of the assembly file, so copying or touching the file
            // changes it.
            get { return File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location); }
        }
        //////////////////////////////////////////////////////////////////////
        // Passwords are kept in the settings file encrypted. The same text always gives the same
        // cipher text, so an unchanged password leaves the file unchanged.
        private static SymmetricAlgorithm Cipher()
        {
            var aes = Aes.Create();
            // The key is the SHA-256 hash of a fixed text, 32 bytes, which gives AES-256. Aes
            // keeps its default CBC mode and PKCS7 padding.
            byte[] key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("LansaTra.Helpers.Password"));
            aes.Key = key;
            aes.IV = new byte[16];
            return aes;
        }
        public static string Encrypt(string sClear)
        {
            // Null or empty maps to empty, so a blank password stays blank in the file.
            if (string.IsNullOrEmpty(sClear))
                return string.Empty;
            using (SymmetricAlgorithm aes = Cipher())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(sClear);
                // The cipher text is stored as Base64 so it fits in an XML element.
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }
        public static string Decrypt(string sEncrypted)
        {
            if (string.IsNullOrEmpty(sEncrypted))
                return string.Empty;
            using (SymmetricAlgorithm aes = Cipher())
            {
                // Text that is not Base64, or was not produced by Encrypt, throws, and the
                // exception passes to whatever set Password.
                byte[] bytes = Convert.FromBase64String(sEncrypted);
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }
    }

    //////////////////////////////////////////////////////////////////////
    public class CommonApplicationData
    {
        public string ApplicationFolderPath { get; private set; }

        public CommonApplicationData(string sCompanyName, string sProductName)
        {
            // The folder is Company\Product under the machine-wide application data folder;
            // CreateDirectory does nothing when it already exists.
            ApplicationFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                sCompanyName, sProductName);
            Directory.CreateDirectory(ApplicationFolderPath);
        }
    }
}
