using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace App.Diagnostics
{
    internal sealed partial class BclForwarders
    {
        /// <summary>
        /// Builds the plain-text identifier from up to four machine values. Each selected value is
        /// appended, with a looked-up separator between values. The combination and order of the
        /// values must match what issued licences were built from.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BuildLabel(bool a, bool d, bool e, bool i)
        {
            string Now = null;
            // When this flag is set, the first two values are skipped and the seventh value is
            // always appended, whatever e is.
            bool appendSeventh = StringResources.StringLookup.IsFlagSet(252);

            if (!appendSeventh)
            {
                Now = "";
                if (a)
                {
                    // This assignment replaces the empty start rather than appending to it. So
                    // when a is true, the text begins with the first value alone.
                    Now = (string)GetFirstSetting();
                }
                if (d)
                {
                    // A separator is only written once some text exists. This keeps the result
                    // from starting with a separator. For example, with a false, d true, e true
                    // and i false, the result is sixth, separator, seventh.
                    if (ChunkDecoder.GetStringLength(Now) > 0)
                    {
                        Now += StringResources.StringLookup.GetString(27434);
                    }
                    Now += GetSixthSetting();
                }
                appendSeventh = e;
            }

            // If the flag path skipped initialisation, Now is still null here. C# string
            // concatenation treats null as empty, so the += below still yields a string.
            if (appendSeventh)
            {
                if (ChunkDecoder.GetStringLength(Now) > 0)
                {
                    Now += StringResources.StringLookup.GetString(27440);
                }
                Now += GetSeventhSetting();
            }

            if (i)
            {
                if (ChunkDecoder.GetStringLength(Now) > 0)
                {
                    Now += StringResources.StringLookup.GetString(27446);
                }
                Now += GetFifthSetting();
            }

            return Now;
        }

        /// <summary>
        /// Same layout as BuildLabel, but it uses its own flag and separators, and the eighth value
        /// replaces the fifth as the last piece.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BuildExtendedLabel(bool a, bool d, bool e, bool i)
        {
            string Now = null;
            bool appendSeventh = StringResources.StringLookup.IsFlagSet(256);

            if (!appendSeventh)
            {
                Now = "";
                if (a)
                {
                    Now = (string)GetFirstSetting();
                }
                if (d)
                {
                    if (ChunkDecoder.GetStringLength(Now) > 0)
                    {
                        Now += StringResources.StringLookup.GetString(27452);
                    }
                    Now += GetSixthSetting();
                }
                appendSeventh = e;
            }

            if (appendSeventh)
            {
                if (ChunkDecoder.GetStringLength(Now) > 0)
                {
                    Now += StringResources.StringLookup.GetString(27458);
                }
                Now += GetSeventhSetting();
            }

            if (i)
            {
                if (ChunkDecoder.GetStringLength(Now) > 0)
                {
                    Now += StringResources.StringLookup.GetString(27464);
                }
                Now += GetEighthSetting();
            }

            return Now;
        }

        /// <summary>
        /// Builds a hashed identifier. Every selected value is hashed with MD5 over its UTF-16LE
        /// bytes, and two fixed bytes of the 16-byte digest are kept, each formatted with a
        /// looked-up format and followed by a separator. Changing the encoding, the byte indices,
        /// the formats or the step order changes every result and stops it matching issued
        /// licences.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BuildHashDigest(bool a, bool d, bool e, bool i)
        {
            string Now = null;
            MD5 md5 = null;
            byte[] seventhHash = null;
            bool appendSeventh = StringResources.StringLookup.IsFlagSet(260);

            if (!appendSeventh)
            {
                Now = "";
                // This is set before the provider is created, because the provider is constructed
                // with the current setting.
                SetUseMachineKeyStore(true);
                md5 = new MD5CryptoServiceProvider();

                if (a)
                {
                    byte[] firstHash = md5.ComputeHash(Encoding.Unicode.GetBytes((string)GetFirstSetting()));
                    Now += firstHash[3].ToString(StringResources.StringLookup.GetString(27470));
                    Now = Now + firstHash[11].ToString(StringResources.StringLookup.GetString(27478)) + StringResources.StringLookup.GetString(27486);
                }
                else
                {
                    // When a is false, a fixed looked-up text stands in for the first value, so
                    // later steps always have a non-empty base.
                    Now = StringResources.StringLookup.GetString(27492);
                }

                if (d)
                {
                    byte[] sixthHash = md5.ComputeHash(Encoding.Unicode.GetBytes((string)GetSixthSetting()));
                    Now += sixthHash[3].ToString(StringResources.StringLookup.GetString(27506));
                    Now = Now + sixthHash[11].ToString(StringResources.StringLookup.GetString(27514)) + StringResources.StringLookup.GetString(27522);
                }
                else
                {
                    // For unselected values, the running text so far is hashed instead. Each later
                    // piece therefore depends on every earlier one, and the steps cannot be
                    // reordered.
                    byte[] partialHash = md5.ComputeHash(Encoding.Unicode.GetBytes(Now));
                    // Different byte positions (15 and 7 here, 2 and 14 and 1 and 9 below) are
                    // used for each fallback. This keeps fallback pieces distinct from value
                    // pieces, which use positions 3 and 11.
                    Now += partialHash[15].ToString(StringResources.StringLookup.GetString(27528));
                    Now = Now + partialHash[7].ToString(StringResources.StringLookup.GetString(27536)) + StringResources.StringLookup.GetString(27544);
                }

                if (e)
                {
                    // The seventh value's digest is only computed here. Its two bytes are appended
                    // in the shared block below, so that block must stay after the d step.
                    seventhHash = md5.ComputeHash(Encoding.Unicode.GetBytes((string)GetSeventhSetting()));
                    appendSeventh = true;
                }
                else
                {
                    byte[] runningHash = md5.ComputeHash(Encoding.Unicode.GetBytes(Now));
                    Now += runningHash[2].ToString(StringResources.StringLookup.GetString(27572));
                    Now = Now + runningHash[14].ToString(StringResources.StringLookup.GetString(27580)) + StringResources.StringLookup.GetString(27588);
                }
            }

            if (appendSeventh)
            {
                Now += seventhHash[3].ToString(StringResources.StringLookup.GetString(27550));
                Now = Now + seventhHash[11].ToString(StringResources.StringLookup.GetString(27558)) + StringResources.StringLookup.GetString(27566);
            }

            if (i)
            {
                // Only this method uses the ninth value for the last selectable piece.
                byte[] ninthHash = md5.ComputeHash(Encoding.Unicode.GetBytes((string)GetNinthSetting()));
                Now += ninthHash[3].ToString(StringResources.StringLookup.GetString(27594));
                Now = Now + ninthHash[11].ToString(StringResources.StringLookup.GetString(27602)) + StringResources.StringLookup.GetString(27610);
            }
            else
            {
                byte[] textHash = md5.ComputeHash(Encoding.Unicode.GetBytes(Now));
                Now += textHash[1].ToString(StringResources.StringLookup.GetString(27616));
                Now = Now + textHash[9].ToString(StringResources.StringLookup.GetString(27624)) + StringResources.StringLookup.GetString(27632);
            }

            // A closing pair of bytes is taken from the digest of the whole text. Any change
            // earlier in the string therefore also changes this tail, and no separator follows it.
            byte[] finalHash = md5.ComputeHash(Encoding.Unicode.GetBytes(Now));
            Now += finalHash[1].ToString(StringResources.StringLookup.GetString(27638));
            Now += finalHash[9].ToString(StringResources.StringLookup.GetString(27646));
            return Now;
        }

        /// <summary>
        /// Same scheme as BuildHashDigest, with its own flag, formats and separators. The tenth
        /// value serves as the last selectable piece.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BuildChecksum(bool a, bool d, bool e, bool i)
        {
            string Now = null;
            MD5 md5 = null;
            byte[] seventhHash = null;
            bool appendSeventh = StringResources.StringLookup.IsFlagSet(264);

            if (!appendSeventh)
            {
                Now = "";
                SetUseMachineKeyStore(true);
                md5 = new MD5CryptoServiceProvider();

                if (a)
                {
                    byte[] firstHash = md5.ComputeHash(Encoding.Unicode.GetBytes((string)GetFirstSetting()));
                    Now += firstHash[3].ToString(StringResources.StringLookup.GetString(27654));
                    Now = Now + firstHash[11].ToString(StringResources.StringLookup.GetString(27662)) + StringResources.StringLookup.GetString(27670);
                }
                else
                {
                    Now = StringResources.StringLookup.GetString(27676);
                }

                if (d)
                {
                    byte[] sixthHash = md5.ComputeHash(Encoding.Unicode.GetBytes((string)GetSixthSetting()));
                    Now += sixthHash[3].ToString(StringResources.StringLookup.GetString(27690));
                    Now = Now + sixthHash[11].ToString(StringResources.StringLookup.GetString(27698)) + StringResources.StringLookup.GetString(27706);
                }
                else
                {
                    byte[] partialHash = md5.ComputeHash(Encoding.Unicode.GetBytes(Now));
                    Now += partialHash[15].ToString(StringResources.StringLookup.GetString(27712));
                    Now = Now + partialHash[7].ToString(StringResources.StringLookup.GetString(27720)) + StringResources.StringLookup.GetString(27728);
                }

                if (e)
                {
                    seventhHash = md5.ComputeHash(Encoding.Unicode.GetBytes((string)GetSeventhSetting()));
                    appendSeventh = true;
                }
                else
                {
                    byte[] runningHash = md5.ComputeHash(Encoding.Unicode.GetBytes(Now));
                    Now += runningHash[2].ToString(StringResources.StringLookup.GetString(27756));
                    Now = Now + runningHash[14].ToString(StringResources.StringLookup.GetString(27764)) + StringResources.StringLookup.GetString(27772);
                }
            }

            if (appendSeventh)
            {
                Now += seventhHash[3].ToString(StringResources.StringLookup.GetString(27734));
                Now = Now + seventhHash[11].ToString(StringResources.StringLookup.GetString(27742)) + StringResources.StringLookup.GetString(27750);
            }

            if (i)
            {
                // The tenth value takes the place that the ninth value has in BuildHashDigest. The
                // byte positions used are the same in both methods.
                byte[] tenthHash = md5.ComputeHash(Encoding.Unicode.GetBytes((string)GetTenthSetting()));
                Now += tenthHash[3].ToString(StringResources.StringLookup.GetString(27778));
                Now = Now + tenthHash[11].ToString(StringResources.StringLookup.GetString(27786)) + StringResources.StringLookup.GetString(27794);
            }
            else
            {
                byte[] textHash = md5.ComputeHash(Encoding.Unicode.GetBytes(Now));
                Now += textHash[1].ToString(StringResources.StringLookup.GetString(27800));
                Now = Now + textHash[9].ToString(StringResources.StringLookup.GetString(27808)) + StringResources.StringLookup.GetString(27816);
            }

            // The closing pair of bytes covers the entire text built so far. It must stay the last
            // step in the method.
            byte[] finalHash = md5.ComputeHash(Encoding.Unicode.GetBytes(Now));
            Now += finalHash[1].ToString(StringResources.StringLookup.GetString(27822));
            Now += finalHash[9].ToString(StringResources.StringLookup.GetString(27830));
            return Now;
        }
    }
}
