/*
 * Reads files or in-memory data and runs them through Rijndael in CBC mode to encrypt or decrypt.
 * The key and IV come from four strings that the constructor loads from a string table. Most
 * methods take a boolean that chooses between two key/IV pairs: DataString with KeyString, or
 * FallbackDataString with IvString. The file helpers read a whole file into a byte array and hand
 * it to DecryptStream, which encrypts, or to DecryptMemoryStream, which decrypts. Every transform
 * method except DecryptMemoryStream catches its own exceptions, shows a message box and returns a
 * one-byte array instead of throwing.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace App.Diagnostics
{
    internal sealed partial class BclForwarders
    {
        static object cachedFirstValue;
        static bool cachedValue1Loaded;

        static object cachedSecondValue;
        static bool cachedValue2Loaded;

        static object cachedAdapterValue;
        static bool adapterValueLoaded;

        static object cachedTextValue;
        static bool cachedValue4Loaded;

        static object cachedValue5;
        static bool cachedValue5Loaded;

        static object cachedValue6;
        static bool cachedValue6Loaded;

        static object cachedValue7;
        static bool cachedValue7Loaded;

        static object cachedValue8;
        static bool cachedValue8Loaded;

        static object cachedValue9;
        static bool cachedValue9Loaded;

        static object cachedValue10;
        static bool cachedValue10Loaded;

        static object cachedValue11;
        static bool cachedValue11Loaded;

        static object cachedValue12;
        static bool cachedValue12Loaded;

        static object cachedValue13;
        static bool cachedValue13Loaded;

        /// <summary>
        /// DataString and FallbackDataString supply the key bytes and KeyString and IvString supply
        /// the IV bytes. Each char becomes one byte through Convert.ToByte, so a char above 255
        /// throws OverflowException. Key strings must be 16, 24 or 32 chars long, and IV strings
        /// must be 16 chars to match the default 128-bit block.
        /// </summary>
        string DataString, FallbackDataString, KeyString, IvString;

        /// <summary>
        /// Returns early unless the first looked-up string has exactly 12 characters; otherwise it
        /// appends a second lookup to the local text.
        /// </summary>
        internal void ValidateKey()
        {
            String text;
            text = StringResources.StringLookup.GetString(26104);
            if (text.Length != 12)
            {
                return;
            }
            text = text + StringResources.StringLookup.GetString(26156);
        }

        /// <summary>
        /// CipherTransform.InitializeStatics runs before the four lookups, and the transform
        /// methods read these fields, so an instance must be constructed before any of them is
        /// used.
        /// </summary>
        public BclForwarders()
        {
            CipherTransform.InitializeStatics();
            DataString = StringResources.StringLookup.GetString(26162);
            KeyString = StringResources.StringLookup.GetString(26230);
            FallbackDataString = StringResources.StringLookup.GetString(26266);
            IvString = StringResources.StringLookup.GetString(26334);
        }

        /// <summary>
        /// Reads the whole file with one Read call, copies the bytes into a MemoryStream and
        /// returns DecryptStream's result. That call encrypts, using the pair chosen by d.
        /// </summary>
        public byte[] LoadDecryptedFile(string a, bool d)
        {//以字节方式读取文件
            FileStream e;
            byte[] i;
            e = new FileStream(a, FileMode.Open, FileAccess.Read, FileShare.Read);
            i = new byte[e.Length];
            e.Read(i, 0, i.Length);
            MemoryStream o;
            o = new MemoryStream();
            o.Write(i, 0, i.Length);
            e.Close();

            return DecryptStream(o, d);
        }

        /// <summary>
        /// Encodes a as UTF-16, two bytes per char, so "ab" becomes 4 bytes. It then encrypts them
        /// with the second key/IV pair and writes the result to path d, overwriting any existing
        /// file.
        /// </summary>
        public void ExtractDecryptedResource(String a, String d)
        {//以字节方式写文件
            byte[] e;
            MemoryStream i;
            byte[] o;
            FileStream s;
            e = Encoding.Unicode.GetBytes(a);
            i = new MemoryStream();
            i.Write(e, 0, e.Length);
            o = DecryptStream(i, true);
            // GetDirectoryName returns an empty string for a bare file name, so no directory is
            // created and the file is written relative to the current directory.
            string directory = Path.GetDirectoryName(d);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            s = new FileStream(d, FileMode.Create, FileAccess.ReadWrite);
            s.Write(o, 0, o.Length);
            s.Close();
        }

        /// <summary>
        /// Does the reverse of ExtractDecryptedResource: it decrypts the file with the second pair
        /// and decodes the result as UTF-16. A wrong key or damaged file throws, because
        /// DecryptMemoryStream rethrows its exceptions.
        /// </summary>
        public string ReadEncryptedText(string a)
        {//以字节方式读文件变为字符串
            FileStream d;
            d = new FileStream(a, FileMode.Open, FileAccess.Read);
            byte[] e;
            e = new byte[d.Length];
            d.Read(e, 0, e.Length);
            d.Close();
            MemoryStream i;
            i = new MemoryStream();
            i.Write(e, 0, e.Length);
            byte[] o;
            o = DecryptMemoryStream(i, true);
            return Encoding.Unicode.GetString(o, 0, o.Length);
        }

        /// <summary>
        /// Passes d as both IV and key to EncryptBytes, so d must be exactly 16 bytes to be valid
        /// in both roles.
        /// </summary>
        public byte[] DecryptFileWithKey(string a, byte[] d)
        {//以字节方式读取文件并用指定密钥处理
            FileStream e;
            byte[] i;
            e = new FileStream(a, FileMode.Open, FileAccess.Read, FileShare.Read);
            i = new byte[e.Length];
            e.Read(i, 0, i.Length);
            e.Close();
            return EncryptBytes(i, d, d);
        }

        /// <summary>
        /// Encrypts despite its name. It uses the default PKCS7 padding, so the output is the next
        /// multiple of 16 above the input length: 20 bytes become 32, and 16 bytes also become 32.
        /// </summary>
        public byte[] DecryptStream(MemoryStream a, bool d)
        {// 加密
            // step is never changed, so the error message always reports 0.
            int step = 0;
            try
            {
                string k = DataString;
                string n = KeyString;
                if (d)
                {
                    k = FallbackDataString;
                    n = IvString;
                }
                byte[] e = new byte[k.Length];
                for (int i = 0; i < k.Length; i++)
                    e[i] = Convert.ToByte(k[i]);
                byte[] o = new byte[n.Length];
                for (int i = 0; i < n.Length; i++)
                    o[i] = Convert.ToByte(n[i]);
                RijndaelManaged s = new RijndaelManaged();
                s.Mode = CipherMode.CBC;
                ICryptoTransform t = s.CreateEncryptor(e, o);
                MemoryStream u = new MemoryStream();
                CryptoStream v = new CryptoStream(u, t, CryptoStreamMode.Write);
                byte[] w = a.ToArray();
                v.Write(w, 0, w.Length);
                // FlushFinalBlock writes the padded last block; reading u before this call would
                // miss up to 16 bytes.
                v.FlushFinalBlock();
                byte[] x = u.ToArray();
                u.Close();
                v.Close();
                return x;

            }
            catch (Exception ex)
            {
                // Exceptions from MessageBox itself are swallowed so the sentinel is still
                // returned.
                try
                {
                    MessageBox.Show(string.Concat(StringResources.StringLookup.GetString(26370), step.ToString(), StringResources.StringLookup.GetString(26408), ex.ToString()));
                }
                catch { }
                // The sentinel is one zero byte, a length no real ciphertext can have because
                // output is always a multiple of 16.
                return new byte[1];
            }
        }

        /// <summary>
        /// CreateEncryptor receives o first, so the third argument e is the key and the second
        /// argument d is the IV.
        /// </summary>
        public byte[] EncryptBytes(byte[] a, byte[] d, byte[] e)
        {// 加密
            int step = 0;
            try
            {
                byte[] i = d;
                byte[] o = e;
                RijndaelManaged s = new RijndaelManaged();
                s.Mode = CipherMode.CBC;
                ICryptoTransform t = s.CreateEncryptor(o, i);
                MemoryStream u = new MemoryStream();
                CryptoStream v = new CryptoStream(u, t, CryptoStreamMode.Write);
                byte[] w = a;
                v.Write(w, 0, w.Length);
                v.FlushFinalBlock();
                byte[] x = u.ToArray();
                u.Close();
                v.Close();
                return x;

            }
            catch (Exception ex)
            {
                try
                {
                    MessageBox.Show(string.Concat(StringResources.StringLookup.GetString(26414), step.ToString(), StringResources.StringLookup.GetString(26452), ex.ToString()));
                }
                catch { }
                return new byte[1];
            }
        }

        /// <summary>
        /// Does the same as DecryptStream but takes the plaintext bytes directly; it also encrypts.
        /// </summary>
        public byte[] DecryptBytes(byte[] a, bool d)
        {// 带参数加密
            int step = 0;
            try
            {
                string k = DataString;
                string n = KeyString;
                if (d)
                {
                    k = FallbackDataString;
                    n = IvString;
                }
                byte[] e = new byte[k.Length];
                for (int i = 0; i < k.Length; i++)
                    e[i] = Convert.ToByte(k[i]);
                byte[] o = new byte[n.Length];
                for (int i = 0; i < n.Length; i++)
                    o[i] = Convert.ToByte(n[i]);
                RijndaelManaged s = new RijndaelManaged();
                s.Mode = CipherMode.CBC;
                ICryptoTransform t = s.CreateEncryptor(e, o);
                MemoryStream u = new MemoryStream();
                CryptoStream v = new CryptoStream(u, t, CryptoStreamMode.Write);
                byte[] w = a;
                v.Write(w, 0, w.Length);
                v.FlushFinalBlock();
                byte[] x = u.ToArray();
                u.Close();
                v.Close();
                return x;

            }
            catch (Exception ex)
            {
                try
                {
                    MessageBox.Show(string.Concat(StringResources.StringLookup.GetString(26458), step.ToString(), StringResources.StringLookup.GetString(26496), ex.ToString()));
                }
                catch { }
                return new byte[1];
            }
        }


        /// <summary>
        /// The key comes from the caller in d, while the IV comes from KeyString, or from IvString
        /// when e is true. The data is encrypted, not decrypted.
        /// </summary>
        public byte[] DecryptStreamWithKey(MemoryStream a, byte[] d, bool e)
        {// 使用指定密钥加密
            // i is never changed, so the error message always reports 0.
            int i = 0;
            try
            {
                String o;
                o = KeyString;
                if (e)
                    o = IvString;
                byte[] s = d;
                byte[] u = new byte[o.Length];
                for (int n = 0; n < o.Length; n++)
                    u[n] = Convert.ToByte(o[n]);
                RijndaelManaged v = new RijndaelManaged();
                v.Mode = CipherMode.CBC;
                ICryptoTransform w = v.CreateEncryptor(s, u);
                MemoryStream x = new MemoryStream();
                CryptoStream y = new CryptoStream(x, w, CryptoStreamMode.Write);
                byte[] z = a.ToArray();
                y.Write(z, 0, z.Length);
                y.FlushFinalBlock();
                byte[] aa = x.ToArray();
                x.Close();
                y.Close();
                return aa;

            }
            catch (Exception ex)
            {
                try
                {
                    MessageBox.Show(string.Concat(StringResources.StringLookup.GetString(26502), i.ToString(), StringResources.StringLookup.GetString(26540), ex.ToString()));
                }
                catch { }
                return new byte[1];

            }

        }

        /// <summary>
        /// Unlike LoadDecryptedFile, this passes the file bytes to DecryptMemoryStream, so it
        /// actually decrypts.
        /// </summary>
        public byte[] ReadAndDecryptFile(string a, bool d)
        {// 读取文件并解密
            FileStream e;
            byte[] i;
            e = new FileStream(a, FileMode.Open, FileAccess.Read, FileShare.Read);

            i = new byte[e.Length];
            e.Read(i, 0, i.Length);
            e.Close();
            MemoryStream o;
            o = new MemoryStream();
            o.Write(i, 0, i.Length);
            return DecryptMemoryStream(o, d);
        }


        /// <summary>
        /// Selects the key and IV exactly as DecryptStream and DecryptBytes do for the same flag,
        /// so it reverses their output.
        /// </summary>
        public byte[] DecryptMemoryStream(MemoryStream a, bool d)
        {// AES解密
            try
            {
                String e;
                String i;
                byte[] o;
                int s;
                byte[] t;
                int u;
                RijndaelManaged v;
                ICryptoTransform w;
                MemoryStream x;
                CryptoStream y;
                byte[] z, ab;
                e = DataString;
                i = KeyString;
                if (d)
                {
                    e = FallbackDataString;
                    i = IvString;
                }
                o = new byte[e.Length];
                for (s = 0; s < e.Length; s++)
                    o[s] = Convert.ToByte(e[s]);
                t = new byte[i.Length];
                for (u = 0; u < i.Length; u++)
                    t[u] = Convert.ToByte(i[u]);
                v = new RijndaelManaged();
                v.Mode = CipherMode.CBC;
                // CreateDecryptor with the same key and IV turns the CBC transform around; a
                // mismatched pair usually surfaces as a padding error at FlushFinalBlock.
                w = v.CreateDecryptor(o, t);
                x = new MemoryStream();
                y = new CryptoStream(x, w, CryptoStreamMode.Write);
                z = a.ToArray();
                y.Write(z, 0, z.Length);
                // Padding is checked here, so a wrong key or data whose length is not a multiple
                // of 16 throws CryptographicException at this point.
                y.FlushFinalBlock();
                ab = x.ToArray();
                x.Close();
                y.Close();
                return ab;
            }
            catch
            {
                // Rethrowing with a bare throw keeps the original stack trace; callers must handle
                // failures themselves, unlike with the sentinel-returning methods.
                throw;
            }
        }
    }
}
