/*
 * Implements RSA-style key operations and checks signatures laid out as PKCS #1 v1.5 blocks, using
 * a big number that keeps its digits in a uint array. BigNumber tracks how many digits are in use
 * separately from the array's capacity. To verify data, CipherTransform hashes it, picks a
 * PaddingScheme from the hash algorithm's exact runtime type, runs the signature through
 * ApplyPublicKey and checks the recovered block byte by byte. The many small static members each
 * cast their object arguments and forward to one BCL call or one BigNumber operator, so each of
 * those operations goes through a non-inlined method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Xml;

namespace App.Diagnostics
{
    internal sealed partial class BclForwarders
    {
        internal partial class BigNumber
        {
            /// <summary>
            /// Counts the digits in use, which may be fewer than the array holds; each constructor
            /// shown overwrites the default of 1.
            /// </summary>
            internal uint Length = 1;

            /// <summary>
            /// Typed as object, but every constructor shown stores a uint[] here and every read
            /// casts it back.
            /// </summary>
            internal object Digits;

            /// <summary>
            /// Allocates a zeroed array and counts all of it as in use, so size 4 gives four zero
            /// digits and Length 4; like the other constructors, it calls InitializeRuntime before
            /// touching any field.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public BigNumber(ComputeResult result, uint size)
            {
                DynamicMath.InitializeRuntime();
                Digits = new uint[size];
                Length = size;
            }

            /// <summary>
            /// Produces an independent copy whose Length matches other exactly.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public BigNumber(BigNumber other)
            {
                DynamicMath.InitializeRuntime();
                // The digit array is duplicated through CopyDigits so the copy does not
                // share storage with other through this field.
                Digits = (uint[])CopyDigits(other.Digits);
                Length = other.Length;
            }

            /// <summary>
            /// Copies only other's first Length digits into a larger array and keeps Length at
            /// other.Length, so other with Length 2 and size 5 gives digits d0, d1, 0, 0, 0 with
            /// Length 2; a size below other.Length throws IndexOutOfRangeException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public BigNumber(BigNumber other, uint size)
            {
                DynamicMath.InitializeRuntime();
                Digits = new uint[size];
                for (uint index = 0u; index < other.Length; index++)
                {
                    ((uint[])Digits)[index] = ((uint[])other.Digits)[index];
                }
                Length = other.Length;
            }
        }

        internal partial class CipherTransform : RSA
        {
            /// <summary>
            /// Recovers the padded block with the public key, then accepts only 00 01, a run of FF
            /// bytes, a 00 separator and one of three tail layouts chosen by how many bytes follow
            /// the separator.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool VerifyDecodedSignature(byte[] hash, byte[] signature, PaddingScheme scheme)
            {
                // The signature must be exactly the key length in bytes; shorter input is
                // rejected, not padded.
                if (signature.Length != KeySizeBytes)
                {
                    return false;
                }
                byte[] block = ApplyPublicKey(signature);
                if (block[0] != 0)
                {
                    return false;
                }
                if (block[1] != 1)
                {
                    return false;
                }
                int length = block.Length;
                int index = 2;
                // Scans from offset 2 for the 00 separator, failing on any byte other than FF; a
                // separator directly at offset 2 is accepted too.
                while (true)
                {
                    // Reaching the last byte without a separator fails, so at least one byte
                    // always follows the separator.
                    if (index >= length - 1)
                    {
                        return false;
                    }
                    byte value = block[index];
                    if (value == 0)
                    {
                        break;
                    }
                    if (value != 255)
                    {
                        return false;
                    }
                    index++;
                }
                // Steps past the separator; for 00 01 FF FF 00 followed by 34 bytes, length is 39,
                // the separator is at 4, index becomes 5 and remaining is 34.
                index++;
                int remaining = length - index;
                // 34 bytes is an 18-byte prefix followed by a 16-byte hash.
                if (remaining == 34)
                {
                    // The byte at offset 13 of the prefix must equal the scheme's numeric value.
                    if (block[index + 13] != (byte)scheme)
                    {
                        return false;
                    }
                    // That byte is cleared in the block before the prefix comparison, so the
                    // stored prefix is matched with 0 at that position.
                    block[index + 13] = 0;
                    if (CompareBytes(block, index, (byte[])DigestPrefixLong, 0, 18))
                    {
                        return CompareBytes(block, index + 18, hash, 0, 16);
                    }
                    return false;
                }
                // 35 bytes is a 15-byte prefix followed by a 20-byte hash, and is accepted only
                // for the Sha1 scheme.
                if (remaining == 35 && scheme == PaddingScheme.Sha1)
                {
                    if (CompareBytes(block, index, (byte[])DigestPrefixShort, 0, 15))
                    {
                        return CompareBytes(block, index + 15, hash, 0, 20);
                    }
                    return false;
                }
                // Otherwise the tail must be the bare hash, which is allowed only under
                // PaddingScheme.None.
                if (remaining != hash.Length)
                {
                    return false;
                }
                if (scheme != PaddingScheme.None)
                {
                    return false;
                }
                return CompareBytes(block, index, hash, 0, remaining);
            }

            /// <summary>
            /// Hashes data with the chosen algorithm and passes the hash and its scheme to
            /// EncryptWithPaddingScheme; GetPaddingMode throws first if the algorithm type is not
            /// one of the two recognised.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public byte[] ComputeHashBlock(byte[] data, HashAlgorithm algorithm)
            {
                PaddingScheme scheme = GetPaddingMode(algorithm);
                byte[] hash = (byte[])ComputeHash(algorithm, data);
                byte[] result = EncryptWithPaddingScheme(hash, scheme);
                return result;
            }

            /// <summary>
            /// Takes the same hashing and scheme steps as ComputeHashBlock, then hands the hash to
            /// VerifyDecodedSignature, so only the two recognised algorithm types can reach the
            /// check.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool VerifyDataSignature(byte[] data, HashAlgorithm algorithm, byte[] signature)
            {
                PaddingScheme scheme = GetPaddingMode(algorithm);
                byte[] hash = (byte[])ComputeHash(algorithm, data);
                return VerifyDecodedSignature(hash, signature, scheme);
            }

            /// <summary>
            /// Raw public-key operation with no padding added or removed.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override byte[] EncryptValue(byte[] rgb)
            {
                return ApplyPublicKey(rgb);
            }

            /// <summary>
            /// Raw private-key operation with no padding added or removed.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override byte[] DecryptValue(byte[] rgb)
            {
                return ApplyPrivateKey(rgb);
            }

            public override string KeyExchangeAlgorithm
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The name is fetched from the string table by a numeric id.
                    return StringResources.StringLookup.GetString(32032);
                }
            }

            public override string SignatureAlgorithm
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return StringResources.StringLookup.GetString(32066);
                }
            }

            public override int KeySize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Derived from the byte length, so a 128-byte key reports 1024.
                    return KeySizeBytes * 8;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    // The key size cannot be changed through this property; any assignment throws.
                    throw new ArgumentException();
                }
            }

            /// <summary>
            /// Drops the references to all eight key components so the numbers can be collected.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void Dispose(bool disposing)
            {
                PublicExponent = null;
                Modulus = null;
                PrivateExponent = null;
                Coefficient = null;
                ExponentQ = null;
                ExponentP = null;
                PrimeQ = null;
                PrimeP = null;
            }

            /// <summary>
            /// Compares count bytes starting at each offset and returns true when count is 0;
            /// ranges that run past either array throw IndexOutOfRangeException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private bool CompareBytes(byte[] first, int firstOffset, byte[] second, int secondOffset, int count)
            {
                for (int index = 0; index < count; index++)
                {
                    if (first[index + firstOffset] != second[index + secondOffset])
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// Left-pads with zeros to the requested length, so 3 bytes padded to 5 become 00 00
            /// followed by the 3 bytes; input that is already long enough is returned as the same
            /// array, never truncated.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private byte[] PadToLength(byte[] data, int length)
            {
                int dataLength = data.Length;
                if (dataLength >= length)
                {
                    return data;
                }
                byte[] result = new byte[length];
                int padding = length - dataLength;
                for (int index = 0; index < padding; index++)
                {
                    result[index] = 0;
                }
                CopyArray(data, 0, result, padding, dataLength);
                return result;
            }

            /// <summary>
            /// Encodes the number's bytes from BigNumber.ToByteArray as Base64 text.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private string ExportToBase64(BigNumber number)
            {
                byte[] array = (byte[])GetBigNumberBytes(number);
                return (string)ToBase64(array);
            }

            /// <summary>
            /// Fills value only when the element name matches expectedName ignoring case, reading
            /// the element text as Base64; on a mismatch it returns false, consumes nothing and
            /// leaves value unchanged.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private bool ReadXmlKeyPart(XmlReader reader, string name, string expectedName, ref BigNumber value)
            {
                if (CompareStrings(name, expectedName, true) != 0)
                {
                    return false;
                }
                string text = (string)ReadXmlString(reader);
                byte[] bytes = (byte[])FromBase64(text);
                BigNumber number = new BigNumber(bytes);
                value = number;
                return true;
            }

            /// <summary>
            /// Matches the exact runtime type by reference against two types resolved from metadata
            /// tokens, so a subclass of either type does not match and ends in ArgumentException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private PaddingScheme GetPaddingMode(HashAlgorithm algorithm)
            {
                Type type = algorithm.GetType();
                if (ReferenceEqual(type, GetTypeFromHandle(GetTypeHandleFromToken(16777440))))
                {
                    return PaddingScheme.Md5;
                }
                if (ReferenceEqual(type, GetTypeFromHandle(GetTypeHandleFromToken(16777502))))
                {
                    return PaddingScheme.Sha1;
                }
                throw new ArgumentException(StringResources.StringLookup.GetString(32154));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeStatics()
            {
                // Forwards static setup to GuardChecks.Initialize.
                RuntimeGuards.GuardChecks.Initialize();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool AlwaysTrue()
            {
                // Constant result.
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool AlwaysFalse()
            {
                // Constant result.
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static XmlNodeType MoveXmlToContent(object reader)
            {
                // XmlReader forwarders: each casts the object to XmlReader, so passing any other
                // type throws InvalidCastException.
                return ((XmlReader)reader).MoveToContent();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetXmlNodeName(object reader)
            {
                return ((XmlReader)reader).Name;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ReadXmlString(object reader)
            {
                return ((XmlReader)reader).ReadString();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ReadXmlEndElement(object reader)
            {
                ((XmlReader)reader).ReadEndElement();
            }

            /// <summary>
            /// Uses object ==, which compares references and ignores any operator overloads of the
            /// actual types.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool ReferenceEqual(object first, object second)
            {
                return first == second;
            }

            /// <summary>
            /// BigNumber forwarders: each casts its arguments to BigNumber and applies one method
            /// or operator to them.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetBigNumberBytes(object number)
            {
                return ((BigNumber)number).ToByteArray();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsGreaterOrEqual(object first, object second)
            {
                return (BigNumber)first >= (BigNumber)second;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ModularPow(object number, object exponent, object modulus)
            {
                return ((BigNumber)number).ModPow((BigNumber)exponent, (BigNumber)modulus);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object MultiplyNumbers(object first, object second)
            {
                return (BigNumber)first * (BigNumber)second;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool NotEquals(object first, object second)
            {
                return (BigNumber)first != (BigNumber)second;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object FromInt(int value)
            {
                // Converts through BigNumber's conversion from int.
                return (BigNumber)value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object SubtractNumbers(object first, object second)
            {
                return (BigNumber)first - (BigNumber)second;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object Remainder(object first, object second)
            {
                return ((BigNumber)first).Modulo((BigNumber)second);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool NotEqualsUInt(object first, uint second)
            {
                // Compares through the operator that takes a uint on the right-hand side.
                return (BigNumber)first != second;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void FillRandomBytes(object generator, object buffer)
            {
                ((RandomNumberGenerator)generator).GetBytes((byte[])buffer);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CopyArray(object source, int sourceIndex, object destination, int destinationIndex, int length)
            {
                // Typed as object so arrays of any element type can be passed; Array.Copy throws
                // ArgumentException when the ranges exceed either array.
                Array.Copy((Array)source, sourceIndex, (Array)destination, destinationIndex, length);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object MapNameToOid(object name)
            {
                // Looks up the OID for an algorithm name through CryptoConfig.
                return CryptoConfig.MapNameToOID((string)name);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int CompareStrings(object first, object second, bool ignoreCase)
            {
                // The third argument selects a case-insensitive comparison; a result of 0 means
                // the strings are equal.
                return string.Compare((string)first, (string)second, ignoreCase);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ComputeHash(object algorithm, object data)
            {
                // Hashes the whole byte array in one call.
                return ((HashAlgorithm)algorithm).ComputeHash((byte[])data);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ToBase64(object data)
            {
                // Base64 encoding of the full array.
                return Convert.ToBase64String((byte[])data);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object FromBase64(object text)
            {
                // Base64 decoding; malformed text throws FormatException.
                return Convert.FromBase64String((string)text);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
            {
                // Resolves a metadata token to a type handle through TokenResolver.
                return RuntimeHelpersX.TokenResolver.SAGRPhUHkrTOO(token);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
            {
                // Pairs with GetTypeHandleFromToken to turn a token into a Type.
                return Type.GetTypeFromHandle(handle);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeArray(object array, RuntimeFieldHandle field)
            {
                // Fills the array from the static data of the given field.
                RuntimeHelpers.InitializeArray((Array)array, field);
            }
        }
    }
}
