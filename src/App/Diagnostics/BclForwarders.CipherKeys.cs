/*
 * Implements raw RSA and PKCS#1 v1.5 block formatting on top of the RSA base class, with all key
 * material held as BigNumber fields. ImportParameters must run before any operation, because
 * ApplyPublicKey and ApplyPrivateKey both exponentiate modulo PrimeP and reject a missing key.
 * PadForEncryption builds a random-padded block and hands it to ApplyPublicKey, while
 * UnpadDecryption runs ApplyPrivateKey and strips that padding. EncryptWithPaddingScheme builds a
 * 0xFF-padded digest block and applies the private key, producing a signature; the name-based
 * wrappers first resolve a scheme through ResolvePaddingScheme.
 */
using System;
using System.Security.Cryptography;

namespace App.Diagnostics
{
    internal sealed partial class BclForwarders
	{
		internal partial class CipherTransform : RSA
		{
			/// <summary>
			/// With no size given the block length is 128 bytes, which is a 1024-bit modulus.
			/// </summary>
			public CipherTransform()
			{
				InitializeStatics();
				KeySizeBytes = 128;
			}

			/// <summary>
			/// keySize is in bits and is divided down to bytes, for example 2048 gives 256; a size
			/// that is not a multiple of 8 is truncated, so 1020 gives 127.
			/// </summary>
			public CipherTransform(int keySize)
			{
				InitializeStatics();
				KeySizeBytes = keySize / 8;
			}

			/// <summary>
			/// Each component is stored in the field the code assigns, not the one its name
			/// suggests: PrimeP takes the modulus, PrimeQ the public exponent and PublicExponent
			/// takes D. Private components that are absent stay null, which ApplyPrivateKey later
			/// checks.
			/// </summary>
			public override void ImportParameters(RSAParameters parameters)
			{
				PrimeP = new BigNumber(parameters.Modulus);
				PrimeQ = new BigNumber(parameters.Exponent);
				ExponentP = ((!ReferenceEqual(parameters.P, null)) ? new BigNumber(parameters.P) : null);
				ExponentQ = ((!ReferenceEqual(parameters.Q, null)) ? new BigNumber(parameters.Q) : null);
				Coefficient = ((!ReferenceEqual(parameters.DP, null)) ? new BigNumber(parameters.DP) : null);
				PrivateExponent = ((!ReferenceEqual(parameters.DQ, null)) ? new BigNumber(parameters.DQ) : null);
				Modulus = ((!ReferenceEqual(parameters.InverseQ, null)) ? new BigNumber(parameters.InverseQ) : null);
				PublicExponent = ((!ReferenceEqual(parameters.D, null)) ? new BigNumber(parameters.D) : null);
			}

			/// <summary>
			/// Reverses the field mapping used by ImportParameters, so an import followed by an
			/// export returns the same components.
			/// </summary>
			public override RSAParameters ExportParameters(bool includePrivateParameters)
			{
				RSAParameters result = default(RSAParameters);
				result.Modulus = (byte[])GetBigNumberBytes(PrimeP);
				result.Exponent = (byte[])GetBigNumberBytes(PrimeQ);
				if (includePrivateParameters)
				{
					result.P = (byte[])GetBigNumberBytes(ExponentP);
					result.Q = (byte[])GetBigNumberBytes(ExponentQ);
					result.DP = (byte[])GetBigNumberBytes(Coefficient);
					result.DQ = (byte[])GetBigNumberBytes(PrivateExponent);
					result.InverseQ = (byte[])GetBigNumberBytes(Modulus);
					result.D = (byte[])GetBigNumberBytes(PublicExponent);
				}
				return result;
			}

			/// <summary>
			/// Computes data^PrimeQ mod PrimeP. The input must be exactly one block long and
			/// numerically below the modulus, and the result is brought back to the block length by
			/// PadToLength.
			/// </summary>
			public byte[] ApplyPublicKey(byte[] data)
			{
				if (data.Length != KeySizeBytes)
				{
					throw new ArgumentException(StringResources.StringLookup.GetString(31224));
				}
				if (ReferenceEqual(PrimeP, null))
				{
					throw new ArgumentException(StringResources.StringLookup.GetString(31296));
				}
				BigNumber number = new BigNumber(data);
				if (IsGreaterOrEqual(number, PrimeP))
				{
					throw new ArgumentException(StringResources.StringLookup.GetString(31322));
				}
				number = (BigNumber)ModularPow(number, PrimeQ, PrimeP);
				byte[] result = (byte[])GetBigNumberBytes(number);
				return PadToLength(result, KeySizeBytes);
			}

			/// <summary>
			/// Same as ApplyPublicKey, but the exponent is the D value held in PublicExponent, so a
			/// key imported without D is rejected here.
			/// </summary>
			public byte[] ApplyPrivateKey(byte[] data)
			{
				if (data.Length != KeySizeBytes)
				{
					throw new ArgumentException(StringResources.StringLookup.GetString(31368));
				}
				if (ReferenceEqual(PublicExponent, null))
				{
					throw new ArgumentException(StringResources.StringLookup.GetString(31440));
				}
				BigNumber number = new BigNumber(data);
				if (IsGreaterOrEqual(number, PrimeP))
				{
					throw new ArgumentException(StringResources.StringLookup.GetString(31482));
				}
				number = (BigNumber)ModularPow(number, PublicExponent, PrimeP);
				byte[] result = (byte[])GetBigNumberBytes(number);
				return PadToLength(result, KeySizeBytes);
			}

			/// <summary>
			/// Checks that P times Q equals the modulus and that e times d is 1 modulo (P-1)(Q-1),
			/// using the fields that ImportParameters filled.
			/// </summary>
			public bool IsKeyValid()
			{
				BigNumber product = (BigNumber)MultiplyNumbers(ExponentP, ExponentQ);
				if (NotEquals(product, PrimeP))
				{
					return false;
				}
				BigNumber firstMinusOne = (BigNumber)SubtractNumbers(ExponentP, FromInt(1));
				BigNumber secondMinusOne = (BigNumber)SubtractNumbers(ExponentQ, FromInt(1));
				BigNumber phi = (BigNumber)MultiplyNumbers(firstMinusOne, secondMinusOne);
				BigNumber remainder = (BigNumber)Remainder(MultiplyNumbers(PrimeQ, PublicExponent), phi);
				if (NotEqualsUInt(remainder, 1u))
				{
					return false;
				}
				return true;
			}

			public byte[] PadForEncryption(byte[] data, bool useOaep)
			{
				if (useOaep)
				{
					throw new ArgumentException(StringResources.StringLookup.GetString(31528));
				}
				int dataLength = data.Length;
				// Three bytes are reserved for the 00 02 header and the 00 separator. For a
				// 128-byte block and 100 bytes of data, this leaves 25 padding bytes; fewer than 8
				// is rejected.
				int paddingLength = KeySizeBytes - 3 - dataLength;
				if (paddingLength < 8)
				{
					throw new ArgumentException(StringResources.StringLookup.GetString(31598));
				}
				byte[] block = new byte[KeySizeBytes];
				block[0] = 0;
				block[1] = 2;
				byte[] padding = new byte[paddingLength];
				RNGCryptoServiceProvider random = new RNGCryptoServiceProvider();
				FillRandomBytes(random, padding);
				random.Dispose();
				// The padding must contain no zero, because the first zero marks the end of the
				// padding. A zero random byte is replaced by the low byte of its position. At
				// positions 0, 256 and so on that low byte is itself 0, so those positions are
				// forced to 1.
				for (int index = 0; index < paddingLength; index++)
				{
					if (padding[index] == 0)
					{
						padding[index] = (byte)index;
					}
					if ((byte)index == 0)
					{
						padding[index] = 1;
					}
				}
				CopyArray(padding, 0, block, 2, paddingLength);
				block[paddingLength + 2] = 0;
				CopyArray(data, 0, block, paddingLength + 3, dataLength);
				return ApplyPublicKey(block);
			}

			public byte[] UnpadDecryption(byte[] data, bool useOaep)
			{
				if (useOaep)
				{
					throw new ArgumentException(StringResources.StringLookup.GetString(31630));
				}
				// Decrypts, then requires the 00 02 header and scans from offset 2 for the first
				// zero separator; the message is everything after it.
				byte[] decrypted = ApplyPrivateKey(data);
				if (decrypted[0] != 0 || decrypted[1] != 2)
				{
					throw new ArgumentException(StringResources.StringLookup.GetString(31700));
				}
				int length = decrypted.Length;
				int index = 2;
				while (index < length - 1 && decrypted[index] != 0)
				{
					index++;
				}
				// A separator found only in the last byte, or none at all, is rejected, so an
				// empty message cannot be recovered.
				if (index >= length - 1)
				{
					throw new ArgumentException(StringResources.StringLookup.GetString(31750));
				}
				index++;
				int resultLength = length - index;
				byte[] result = new byte[resultLength];
				CopyArray(decrypted, index, result, 0, resultLength);
				return result;
			}

			/// <summary>
			/// Builds a 00 01 block filled with 0xFF and applies the private key. A scheme not
			/// handled by the switch leaves paddingLength at 0 and is rejected by the length check.
			/// </summary>
			public byte[] EncryptWithPaddingScheme(byte[] data, PaddingScheme scheme)
			{
				int dataLength = data.Length;
				int paddingLength = 0;
				switch (scheme)
				{
				case PaddingScheme.None:
					paddingLength = KeySizeBytes - 3 - dataLength;
					break;
				case PaddingScheme.Md2:
				case PaddingScheme.Md4:
				case PaddingScheme.Md5:
					if (dataLength != 16)
					{
						throw new ArgumentException(StringResources.StringLookup.GetString(31862));
					}
					// 34 is the 18-byte prefix plus the 16-byte digest; a 128-byte block leaves 89
					// bytes of 0xFF.
					paddingLength = KeySizeBytes - 3 - 34;
					break;
				case PaddingScheme.Sha1:
					if (dataLength != 20)
					{
						throw new ArgumentException(StringResources.StringLookup.GetString(31930));
					}
					// 35 is the 15-byte prefix plus the 20-byte digest, leaving 90 bytes of 0xFF
					// for a 128-byte block.
					paddingLength = KeySizeBytes - 3 - 35;
					break;
				}
				if (paddingLength < 8)
				{
					throw new ArgumentException(StringResources.StringLookup.GetString(32000));
				}
				byte[] block = new byte[KeySizeBytes];
				block[0] = 0;
				block[1] = 1;
				for (int index = 0; index < paddingLength; index++)
				{
					block[index + 2] = 255;
				}
				block[paddingLength + 2] = 0;
				switch (scheme)
				{
				case PaddingScheme.Sha1:
					CopyArray(DigestPrefixShort, 0, block, paddingLength + 3, 15);
					CopyArray(data, 0, block, paddingLength + 3 + 15, dataLength);
					break;
				case PaddingScheme.Md2:
				case PaddingScheme.Md4:
				case PaddingScheme.Md5:
					CopyArray(DigestPrefixLong, 0, block, paddingLength + 3, 18);
					// The MD prefixes share one template; the byte at offset 13 is overwritten
					// with the scheme's enum value.
					block[paddingLength + 3 + 13] = (byte)scheme;
					CopyArray(data, 0, block, paddingLength + 3 + 18, dataLength);
					break;
				case PaddingScheme.None:
					CopyArray(data, 0, block, paddingLength + 3, dataLength);
					break;
				}
				return ApplyPrivateKey(block);
			}

			public byte[] EncryptWithPaddingName(byte[] a, string oid)
			{
				PaddingScheme scheme = ResolvePaddingScheme(oid);
				return EncryptWithPaddingScheme(a, scheme);
			}

			public bool VerifyWithPaddingName(byte[] hash, string oid, byte[] signature)
			{
				PaddingScheme scheme = ResolvePaddingScheme(oid);
				return VerifyDecodedSignature(hash, signature, scheme);
			}

			/// <summary>
			/// Only two names are matched, so Md2 and Md4 cannot be reached through this path; any
			/// other name throws.
			/// </summary>
			public PaddingScheme ResolvePaddingScheme(string name)
			{
				if (CompareStrings(name, MapNameToOid(StringResources.StringLookup.GetString(31784)), true) == 0)
				{
					return PaddingScheme.Md5;
				}
				if (CompareStrings(name, MapNameToOid(StringResources.StringLookup.GetString(31794)), true) == 0)
				{
					return PaddingScheme.Sha1;
				}
				throw new ArgumentException(StringResources.StringLookup.GetString(31806));
			}
		}
	}
}
