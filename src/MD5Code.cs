/*
 * Provides an MD5 file hash helper and a pair of reversible character transforms keyed by a step
 * value. The update check in SetNetPoint uses the hash to test a local installer against the
 * server's checksum.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace ADGoMaster
{
    public class MD5Code
    {
        public string GetMD5HashFromFile(string fileName)
        {
            try
            {
                FileStream file = new FileStream(fileName, FileMode.Open);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    // Each byte becomes two lowercase hex digits, giving a 32-character string.
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("GetMD5HashFromFile() fail,error:" + ex.Message);
            }
        }

        /// <summary>
        /// Each char is split into its low and high bytes. Each byte is XORed with the low byte of
        /// a counter that starts at the constant plus step and increases after every use. The two
        /// results are then swapped within the char.
        /// </summary>
        public string encrypt(string arg1, int step)
        {
            char[] array = arg1.ToCharArray();
            int num = 2031709749 + step;
            int i = 0;
            while (i < array.Length)
            {
                byte b = (byte)(array[i] & 255);
                byte b2 = (byte)(array[i] >> 8);
                byte lowPart = (byte)(b ^ num++);
                byte highPart = (byte)(b2 ^ num++);
                b2 = lowPart;
                b = highPart;
                array[i] = (char)(b2 << 8 | b);
                i++;
            }
            return string.Intern(new string(array));
        }
        /// <summary>
        /// XORs the high byte first to mirror the swap done by encrypt, so decrypt(encrypt(s, k),
        /// k) returns s for the same k.
        /// </summary>
        public string decrypt(string arg1, int step)
        {
            char[] array = arg1.ToCharArray();
            int num = 2031709749 + step;
            for (int i = 0; i < array.Length; i++)
            {
                byte b = (byte)(array[i] & 255);
                byte b2 = (byte)(array[i] >> 8);
                byte highPart = (byte)(b2 ^ num++);
                byte lowPart = (byte)(b ^ num++);
                b2 = lowPart;
                b = highPart;
                array[i] = (char)(b2 << 8 | b);
            }
            return string.Intern(new string(array));
        }
    }
}
