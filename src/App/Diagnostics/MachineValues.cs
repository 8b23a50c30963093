using System;
using System.Security.Cryptography;
using System.Text;

namespace App.Diagnostics
{
    internal sealed partial class BclForwarders
    {
        // The machine values that the labels and digests are built from. The first, sixth and
        // seventh are the three WMI values and the fifth the machine name (GetTextValue); the
        // eighth, ninth and tenth (the adapter's hardware address, the disk serial and the
        // processor count) are read once and kept, like the WMI values.
        internal static object GetFirstSetting()
        {
            return GetFirstValue();
        }

        internal static object GetFifthSetting()
        {
            return GetTextValue();
        }

        internal static object GetSixthSetting()
        {
            return GetSecondValue();
        }

        internal static object GetSeventhSetting()
        {
            return GetAdapterValue();
        }

        internal static object GetEighthSetting()
        {
            return ReadOnce(ref cachedValue8, ref cachedValue8Loaded, AdapterInfoReader.GetMacAddress);
        }

        internal static object GetNinthSetting()
        {
            return ReadOnce(ref cachedValue9, ref cachedValue9Loaded, ArrayListFactory.ReadDiskSerial);
        }

        internal static object GetTenthSetting()
        {
            return ReadOnce(ref cachedValue10, ref cachedValue10Loaded, () => Environment.ProcessorCount.ToString());
        }

        private static object ReadOnce(ref object value, ref bool loaded, Func<string> read)
        {
            if (!loaded)
            {
                loaded = true;
                value = read();
            }
            return value;
        }

        internal static object InvokeFirstHelper()
        {
            return Environment.MachineName;
        }

        internal static char IntToChar(int value)
        {
            return Convert.ToChar(value);
        }

        internal static void SetUseMachineKeyStore(bool value)
        {
            RSACryptoServiceProvider.UseMachineKeyStore = value;
        }

        // The texts the ChunkDecoder digests start from: the extended label and the two hashed
        // identifiers.
        internal static string BuildOptionString(bool a, bool d, bool e, bool i)
        {
            return BuildExtendedLabel(a, d, e, i);
        }

        internal static string BuildOptionStringAlt(bool a, bool d, bool e, bool i)
        {
            return BuildHashDigest(a, d, e, i);
        }

        internal static string BuildIdentifierString(bool a, bool d, bool e, bool i)
        {
            return BuildChecksum(a, d, e, i);
        }

        /// <summary>
        /// MD5 over the text's UTF-16LE bytes, as the hashed identifiers use.
        /// </summary>
        internal static object ComputeHashBytes(object text)
        {
            return new MD5CryptoServiceProvider().ComputeHash(Encoding.Unicode.GetBytes((string)text));
        }

        /// <summary>
        /// The same digest; the provider is cleared once it is taken.
        /// </summary>
        internal static object ComputeHashAndWipe(object text)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] hash = md5.ComputeHash(Encoding.Unicode.GetBytes((string)text));
            md5.Clear();
            return hash;
        }

        /// <summary>
        /// CRC-32 (the IEEE polynomial) over ASCII text. The register runs on across calls until
        /// Reset starts it afresh; the result is its complement, low byte first.
        /// </summary>
        internal static class Crc32
        {
            private static uint register = uint.MaxValue;

            internal static void Reset()
            {
                register = uint.MaxValue;
            }

            internal static object ComputeHashOfAscii(object text)
            {
                foreach (byte value in Encoding.ASCII.GetBytes((string)text))
                {
                    register ^= value;
                    for (int bit = 0; bit < 8; bit++)
                    {
                        register = (register & 1) != 0 ? (register >> 1) ^ 0xEDB88320u : register >> 1;
                    }
                }
                return BitConverter.GetBytes(~register);
            }
        }

        internal partial class ChunkDecoder
        {
            // CachedResult holds GetCachedDigest's identifier once built; the flags are set by the
            // static constructor.
            private static object CachedResult;
            private static bool IsInitialized;
            private static bool IsDecoded;
            private static bool IsVerified;
            private static bool IsReady;
        }
    }
}
