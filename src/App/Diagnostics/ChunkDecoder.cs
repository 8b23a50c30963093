using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace App.Diagnostics
{
	internal sealed partial class BclForwarders
	{
		internal partial class ChunkDecoder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static string ComposeDigest(bool a, bool d, bool e, bool i)
			{
				// Stays null when the lookup reports this path disabled.
				string text = null;
				if (!StringResources.StringLookup.IsDisabled(296))
				{
					text = (string)GetEngineValueA(a, d, e, i);
					byte[] hashBytes = (byte[])ConvertToByteArray(text);
					// Reset before the checksum so state from an earlier call cannot change this
					// result.
					ResetProvider();
					byte[] checksumBytes = (byte[])ToByteArrayFromText(text);
					text = "";
					// Checksum digits come first and hash digits after, so swapping these loops
					// changes every identifier produced.
					for (int u = 0; u < checksumBytes.Length; u++)
					{
						text = (string)ConcatStrings(text, checksumBytes[u].ToString(StringResources.StringLookup.GetString(30896)));
					}
					for (int v = 0; v < hashBytes.Length; v++)
					{
						text = (string)ConcatStrings(text, hashBytes[v].ToString(StringResources.StringLookup.GetString(30904)));
					}
				}
				// Requires at least 20 characters here, or Substring throws
				// ArgumentOutOfRangeException; only the first 20 go into the result, so any later
				// digits are dropped.
				text = (string)SubstringOf(text, 0, 20);
				// Five 4-character groups alternate with four separator strings, e.g. 20 digits
				// "abcd efgh ijkl mnop qrst" become abcd, sep, efgh, sep, ijkl, sep, mnop, sep,
				// qrst.
				string[] parts = new string[9];
				parts[0] = (string)SubstringOf(text, 0, 4);
				parts[1] = StringResources.StringLookup.GetString(30912);
				parts[2] = (string)SubstringOf(text, 4, 4);
				parts[3] = StringResources.StringLookup.GetString(30918);
				parts[4] = (string)SubstringOf(text, 8, 4);
				parts[5] = StringResources.StringLookup.GetString(30924);
				parts[6] = (string)SubstringOf(text, 12, 4);
				parts[7] = StringResources.StringLookup.GetString(30930);
				parts[8] = (string)SubstringOf(text, 16, 4);
				return (string)JoinParts(parts);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static string ComposeDigestAlternate(bool a, bool d, bool e, bool i)
			{
				// Stays null when the lookup reports this path disabled.
				string text = null;
				if (!StringResources.StringLookup.IsDisabled(300))
				{
					text = (string)GetEngineValueB(a, d, e, i);
					byte[] hashBytes = (byte[])ConvertToByteArray(text);
					// Reset before the checksum so state from an earlier call cannot change this
					// result.
					ResetProvider();
					byte[] checksumBytes = (byte[])ToByteArrayFromText(text);
					text = "";
					for (int u = 0; u < checksumBytes.Length; u++)
					{
						text = (string)ConcatStrings(text, checksumBytes[u].ToString(StringResources.StringLookup.GetString(30936)));
					}
					for (int v = 0; v < hashBytes.Length; v++)
					{
						text = (string)ConcatStrings(text, hashBytes[v].ToString(StringResources.StringLookup.GetString(30944)));
					}
				}
				// Same 20-character rule and 4-group layout as ComposeDigest, with its own format
				// and separator strings.
				text = (string)SubstringOf(text, 0, 20);
				string[] parts = new string[9];
				parts[0] = (string)SubstringOf(text, 0, 4);
				parts[1] = StringResources.StringLookup.GetString(30952);
				parts[2] = (string)SubstringOf(text, 4, 4);
				parts[3] = StringResources.StringLookup.GetString(30958);
				parts[4] = (string)SubstringOf(text, 8, 4);
				parts[5] = StringResources.StringLookup.GetString(30964);
				parts[6] = (string)SubstringOf(text, 12, 4);
				parts[7] = StringResources.StringLookup.GetString(30970);
				parts[8] = (string)SubstringOf(text, 16, 4);
				return (string)JoinParts(parts);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static string ComposeDigestLegacy(bool a, bool d, bool e, bool i)
			{
				string text = null;
				// Same steps as ComposeDigest, but takes its source string from GetEngineValueE.
				if (!StringResources.StringLookup.IsDisabled(304))
				{
					text = (string)GetEngineValueE(a, d, e, i);
					byte[] hashBytes = (byte[])ConvertToByteArray(text);
					ResetProvider();
					byte[] checksumBytes = (byte[])ToByteArrayFromText(text);
					text = "";
					for (int u = 0; u < checksumBytes.Length; u++)
					{
						text = (string)ConcatStrings(text, checksumBytes[u].ToString(StringResources.StringLookup.GetString(30976)));
					}
					for (int v = 0; v < hashBytes.Length; v++)
					{
						text = (string)ConcatStrings(text, hashBytes[v].ToString(StringResources.StringLookup.GetString(30984)));
					}
				}
				// Needs at least 20 characters, or Substring throws ArgumentOutOfRangeException.
				text = (string)SubstringOf(text, 0, 20);
				string[] parts = new string[9];
				parts[0] = (string)SubstringOf(text, 0, 4);
				parts[1] = StringResources.StringLookup.GetString(30992);
				parts[2] = (string)SubstringOf(text, 4, 4);
				parts[3] = StringResources.StringLookup.GetString(30998);
				parts[4] = (string)SubstringOf(text, 8, 4);
				parts[5] = StringResources.StringLookup.GetString(31004);
				parts[6] = (string)SubstringOf(text, 12, 4);
				parts[7] = StringResources.StringLookup.GetString(31010);
				parts[8] = (string)SubstringOf(text, 16, 4);
				return (string)JoinParts(parts);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private ChunkDecoder()
			{
				// Runs the guard setup before the instance is registered.
				ResetCounters();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			static ChunkDecoder()
			{
				ResetCounters();
				// Empty means "not computed yet", so the first GetCachedDigest call builds the
				// value.
				CachedResult = "";
				IsInitialized = true;
				IsDecoded = true;
				IsVerified = true;
				IsReady = false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static string ColorToHex(Color a)
			{
				return (string)ConcatThreeStrings(a.R.ToString(StringResources.StringLookup.GetString(31016)), a.G.ToString(StringResources.StringLookup.GetString(31024)), a.B.ToString(StringResources.StringLookup.GetString(31032)));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static Color HexToColor(object a)
			{
				// Reads three 3-character groups from the first 9 characters, e.g. "255128000"
				// gives R 255, G 128, B 0. Shorter input throws ArgumentOutOfRangeException, and a
				// group above 255 throws OverflowException.
				return MakeColorFromRgb(ParseByte(SubstringOf(a, 0, 3)), ParseByte(SubstringOf(a, 3, 3)), ParseByte(SubstringOf(a, 6, 3)));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static void DrawIconOnGraphics(object a, object d)
			{
				DrawIconAt(d, a, 0, 0);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static string GetCachedDigest()
			{
				// Only a non-empty value counts as cached; an empty one is rebuilt on every call.
				if (GetStringLength(CachedResult) > 0)
				{
					return (string)CachedResult;
				}
				try
				{
					// Built with fixed flags, so every call in the process yields the same
					// identifier.
					string text = (string)ProduceVariantA(true, true, true, false);
					byte[] hashBytes = (byte[])ConvertToBytes(text);
					// Reset before the checksum so state from an earlier call cannot change the
					// cached value.
					ResetProvider();
					byte[] checksumBytes = (byte[])ToByteArrayFromText(text);
					text = "";
					for (int i = 0; i < checksumBytes.Length; i++)
					{
						text = (string)ConcatStrings(text, checksumBytes[i].ToString(StringResources.StringLookup.GetString(31040)));
					}
					for (int o = 0; o < hashBytes.Length; o++)
					{
						text = (string)ConcatStrings(text, hashBytes[o].ToString(StringResources.StringLookup.GetString(31048)));
					}
					// Needs at least 20 characters; a shorter string throws and ends in the
					// fallback below.
					text = (string)SubstringOf(text, 0, 20);
					string[] parts = new string[9];
					parts[0] = (string)SubstringOf(text, 0, 4);
					parts[1] = StringResources.StringLookup.GetString(31056);
					parts[2] = (string)SubstringOf(text, 4, 4);
					parts[3] = StringResources.StringLookup.GetString(31062);
					parts[4] = (string)SubstringOf(text, 8, 4);
					parts[5] = StringResources.StringLookup.GetString(31068);
					parts[6] = (string)SubstringOf(text, 12, 4);
					parts[7] = StringResources.StringLookup.GetString(31074);
					parts[8] = (string)SubstringOf(text, 16, 4);
					text = (string)JoinParts(parts);
					CachedResult = text;
				}
				catch
				{
					CachedResult = StringResources.StringLookup.GetString(31080);
				}
				return (string)CachedResult;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ProduceVariantA(bool a, bool d, bool e, bool i)
			{
				return BclForwarders.BuildOptionString(a, d, e, i);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConvertToBytes(object a)
			{
				return BclForwarders.ComputeHashBytes(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void ResetProvider()
			{
				BclForwarders.Crc32.Reset();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ToByteArrayFromText(object a)
			{
				return BclForwarders.Crc32.ComputeHashOfAscii(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatStrings(object a, object d)
			{
				return string.Concat((string)a, (string)d);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object SubstringOf(object a, int d, int e)
			{
				return ((string)a).Substring(d, e);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object JoinParts(object a)
			{
				return string.Concat((string[])a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool AlwaysTrue()
			{
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool AlwaysFalse()
			{
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetEngineValueA(bool a, bool d, bool e, bool i)
			{
				return BclForwarders.BuildOptionStringAlt(a, d, e, i);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetEngineValueB(bool a, bool d, bool e, bool i)
			{
				return BclForwarders.BuildLabel(a, d, e, i);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetEngineValueC(bool a, bool d, bool e, bool i)
			{
				return BclForwarders.BuildHashDigest(a, d, e, i);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetEngineValueD(bool a, bool d, bool e, bool i)
			{
				return BclForwarders.BuildChecksum(a, d, e, i);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConvertToByteArray(object a)
			{
				return BclForwarders.ComputeHashAndWipe(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetEngineValueE(bool a, bool d, bool e, bool i)
			{
				return BclForwarders.BuildIdentifierString(a, d, e, i);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void ResetCounters()
			{
				RuntimeGuards.GuardChecks.Initialize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatThreeStrings(object a, object d, object e)
			{
				return string.Concat((string)a, (string)d, (string)e);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static byte ParseByte(object a)
			{
				// Accepts decimal digits only; values outside 0 to 255 throw OverflowException.
				return Convert.ToByte((string)a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static Color MakeColorFromRgb(int a, int d, int e)
			{
				return Color.FromArgb(a, d, e);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void DrawIconAt(object a, object d, int e, int i)
			{
				((Graphics)a).DrawIcon((Icon)d, e, i);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int GetStringLength(object a)
			{
				return ((string)a).Length;
			}
		}

		internal partial class CipherTransform : RSA
		{
			/// <summary>
			/// Mode selector values; only 1 and 2 are defined.
			/// </summary>
			private const int ModeStandard = 1;

			private const int ModeExtended = 2;

			private static object DigestPrefixLong = new byte[18] { 0x30, 0x20, 0x30, 0x0C, 0x06, 0x08, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x02, 0x00, 0x05, 0x00, 0x04, 0x10 };

			private static object DigestPrefixShort = new byte[15] { 0x30, 0x21, 0x30, 0x09, 0x06, 0x05, 0x2B, 0x0E, 0x03, 0x02, 0x1A, 0x05, 0x00, 0x04, 0x14 };

			/// <summary>
			/// Key size in bytes, not bits.
			/// </summary>
			private int KeySizeBytes;

			/// <summary>
			/// P, Q, the two CRT exponents and the coefficient together with the private exponent
			/// make up the private key; the modulus and public exponent alone are enough to verify.
			/// </summary>
			private object PrimeP;

			private object PrimeQ;

			private object ExponentP;

			private object ExponentQ;

			private object Coefficient;

			private object PrivateExponent;

			private object Modulus;

			private object PublicExponent;
		}
	}
}
