using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace CalvaNo
{
    /// <summary>
    /// Stores one string in a file as TripleDES ciphertext and reads it back, with the same key and
    /// IV on both sides.
    /// </summary>
    class DataReadWrite
    {
        /// <summary>
        /// TripleDES accepts only 16- or 24-byte keys, so the ASCII length of this string must stay
        /// one of those.
        /// </summary>
        public static byte[] key = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_24_BYTES");
        
        /// <summary>
        /// TripleDES works on 8-byte blocks, so the IV must be 8 bytes long.
        /// </summary>
        private static byte[] iv = { 0, 0, 0, 0, 0, 0, 0, 0 };
        public static string ReadData(string filePath)
        {
            FileInfo mLicenseInfoFile = new FileInfo(filePath);
            if (!mLicenseInfoFile.Exists)
                return string.Empty;

            //Create Read Filestream..
            FileStream mFileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                
            //Prepare Key Objects..
            TripleDES mCryptoProvider = new TripleDESCryptoServiceProvider();
            
            //Initial Crypto Stream and other Stream Holders...
            CryptoStream mCryptoReadStream = new CryptoStream(mFileStream, mCryptoProvider.CreateDecryptor(key, iv), CryptoStreamMode.Read);
            StringBuilder mStrBuilder = new StringBuilder();
            
            //Revert all the Operations which we had performed in the WriteData...
            for (int i = 0; i < mFileStream.Length; i++)
            {
                int readChar = mCryptoReadStream.ReadByte();
                if (readChar == '\0') break;
                mStrBuilder.Append(Convert.ToChar(readChar));
            }
            
            //Close the Write and Read Operations...
            mCryptoReadStream.Close();
            mFileStream.Close();
            return mStrBuilder.ToString();
        }

        public static void WriteData(string filePath, string data)
        {
            //Create Write Filestream..
            FileStream mFileStream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write);
            
            //Key Objects...
            TripleDES mCryptoProvider = new TripleDESCryptoServiceProvider();
            
            //Create Cypto Write Stream..
            CryptoStream mCryptoStream = new CryptoStream(mFileStream, mCryptoProvider.CreateEncryptor(key, iv), CryptoStreamMode.Write);
            
            //Prepare Data to write into Byte Array in order to append it later..
            byte[] bytewrittenFile = Encoding.ASCII.GetBytes(data);
            // Non-ASCII characters become '?', and a '\0' inside the data would cut the text short
            // when it is read back.
            mCryptoStream.Write(bytewrittenFile, 0, bytewrittenFile.Length);
            
            //Terminating character for proper disposal of data while reading later...
            mCryptoStream.WriteByte(Convert.ToByte('\0'));

            //Close the Write and Read Operations..
            mCryptoStream.Close();
            // Closing the crypto stream first writes the padded final block; only then is the file
            // stream closed.
            mFileStream.Close();
        }

        /// <summary>
        /// Keeps the file and replaces its content with three spaces.
        /// </summary>
        public static void DeleteData(string filePath)
        {
            if (File.Exists(filePath))
                File.WriteAllText(filePath, "   ");
        }

    }
}
