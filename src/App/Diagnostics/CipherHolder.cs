using System.Security.Cryptography;

namespace App.Diagnostics
{
    internal sealed partial class BclForwarders
    {
        /// <summary>
        /// PKCS#1 v1.5 signature layouts. Each digest's value is the last byte of its algorithm's
        /// identifier: for Md2, Md4 and Md5 that is the byte at index 13 of the long DigestInfo
        /// prefix, which VerifyDecodedSignature compares with the scheme.
        /// </summary>
        internal enum PaddingScheme
        {
            None = 0,
            Md2 = 2,
            Md4 = 4,
            Md5 = 5,
            Sha1 = 26
        }

        internal sealed partial class CipherHolder
        {
            public CipherTransform GetCipher()
            {
                return (CipherTransform)cachedCipher;
            }

            public void SetCipher(CipherTransform cipher)
            {
                cachedCipher = cipher;
            }

            internal static void LoadFromXml(object cipher, object xml)
            {
                ((RSA)cipher).FromXmlString((string)xml);
            }

            internal static object ExportToXml(object cipher, bool includePrivateParameters)
            {
                return ((RSA)cipher).ToXmlString(includePrivateParameters);
            }

            internal static object TrimString(object text)
            {
                return ((string)text).Trim();
            }
        }
    }
}
