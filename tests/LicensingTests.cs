using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using App.Diagnostics;
using Licensing;
using Xunit;
using static App.Diagnostics.BclForwarders;

namespace BeiAn.Tests
{
    // LicenseManager's state is static: its tests stay in this one class, which xunit runs in turn.
    public class LicenceStateTests
    {
        /// <summary>
        /// Reads the private static delegate behind an event by field name; it is null while no
        /// handler is attached.
        /// </summary>
        private static Delegate Handlers(string field)
        {
            return (Delegate)typeof(LicenseManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void StartRunsTheHooksAndResetsTheState()
        {
            LicenseManager.SetFailedAttempts(3);
            LicenseManager.SetLicenseData(new byte[] { 1 });
            LicenseManager.RunStartupChecks();
            Assert.Equal(0, LicenseManager.GetFailedAttempts());
            Assert.Empty(LicenseManager.GetLicenseData());
        }

        [Fact]
        public void StateIsUnlicensedWithItsDefaultsAndRoundTrips()
        {
            // The state is static, so each test resets it first instead of relying on the order
            // tests run in.
            LicenseManager.RunStartupChecks();
            Assert.False(LicenseManager.GetIsLicensed());
            Assert.False(LicenseManager.GetIsTrialActive() || LicenseManager.GetIsRegistered() || LicenseManager.GetIsConfirmed()
                || LicenseManager.GetIsBlocked() || LicenseManager.GetIsVerificationPending());
            Assert.Equal(0, LicenseManager.GetRemainingDays());
            Assert.Equal(1, LicenseManager.GetMaxDevices());
            Assert.Equal(TrialLicensing.TrialTimeUnit.Trial_Days, LicenseManager.GetLicenseKind());
            Assert.Empty(LicenseManager.GetConfigValues());
            // The defaults are compared through the same string lookup, so these tests do not fix
            // the text itself.
            Assert.Equal(StringResources.StringLookup.GetString(64666), LicenseManager.GetErrorMessage());
            Assert.Equal(StringResources.StringLookup.GetString(64718), LicenseManager.GetProductKey());

            LicenseManager.SetRemainingDays(9);
            LicenseManager.SetLicenseKind(TrialLicensing.TrialTimeUnit.Runtime_Minutes);
            LicenseManager.SetErrorMessage("refused");
            DateTime start = new DateTime(2020, 1, 2);
            LicenseManager.SetTrialStartDate(start);
            Assert.Equal(9, LicenseManager.GetRemainingDays());
            Assert.Equal(TrialLicensing.TrialTimeUnit.Runtime_Minutes, LicenseManager.GetLicenseKind());
            Assert.Equal("refused", LicenseManager.GetErrorMessage());
            Assert.Equal(start, LicenseManager.GetTrialStartDate());
            // Resetting at the end leaves the defaults for the next test.
            LicenseManager.RunStartupChecks();
        }

        [Fact]
        public void VerifierRefusesTheLicenceFileAndEveryCheck()
        {
            LicenseManager.RunStartupChecks();
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[] { 1, 2, 3, 4 });
            LicenseManager.LoadLicenseFile(path);
            File.Delete(path);
            // Even after a file and data are applied, the state stays unlicensed and the stored
            // data stays empty.
            LicenseManager.ApplyLicenseData(new byte[] { 5 });
            Assert.False(LicenseManager.GetIsLicensed());
            Assert.Empty(LicenseManager.GetLicenseData());
            Assert.False(LicenseManager.ValidateLicense(new byte[] { 1 }));
            Assert.False(LicenseManager.CompareLicenseData("a", "a"));
            Assert.Null(LicenseManager.ReadLicenseKey());
            // The file was deleted above, so loading the same path again must throw.
            Assert.Throws<FileNotFoundException>(() => LicenseManager.LoadLicenseFile(path));
        }

        [Fact]
        public void HandlersCombineAndRemoveOnlyTheirOwnType()
        {
            var pairs = new (Action<object> add, Action<object> remove, string field, Delegate handler)[]
            {
                (LicenseManager.AddHardwareIdRequested, LicenseManager.RemoveHardwareIdRequested, "hardwareIdRequested", new LicenseManager.HardwareIdProvider(() => "id")),
                (LicenseManager.AddConfirmationRequested, LicenseManager.RemoveConfirmationRequested, "confirmationRequested", new LicenseManager.ConfirmationValidator((id, code) => false)),
                (LicenseManager.AddLicenseLoaded, LicenseManager.RemoveLicenseLoaded, "licenseLoaded", new LicenseManager.LicenseDataHandler(data => { })),
                (LicenseManager.AddActivationCodeValidated, LicenseManager.RemoveActivationCodeValidated, "activationCodeValidated", new LicenseManager.ActivationCodeValidator(code => false)),
            };
            for (int index = 0; index < pairs.Length; index++)
            {
                var pair = pairs[index];
                pair.add(pair.handler);
                // Delegate.Combine keeps duplicates, so the same handler added twice is invoked
                // twice.
                pair.add(pair.handler);
                Assert.Equal(2, Handlers(pair.field).GetInvocationList().Length);
                pair.remove(pair.handler);
                pair.remove(pair.handler);
                // Each remove takes off one occurrence; after the second the field is null again.
                Assert.Null(Handlers(pair.field));
                Delegate other = pairs[(index + 1) % pairs.Length].handler;
                // The next row's handler has a different delegate type, so adding it is refused
                // with InvalidCastException; the modulo wraps the last row to the first.
                Assert.Throws<InvalidCastException>(() => pair.add(other));
            }
        }
    }

    public class MachineIdentifierTests
    {
        [Fact]
        public void SameMachineGivesTheSameTextTwice()
        {
            // WMI and Windows' device calls are absent here, so those values come out empty.
            Assert.Equal("", AdapterInfoReader.GetMacAddress());
            string info = LicenseManager.BuildProductInfo(true, true, true, true);
            Assert.False(string.IsNullOrEmpty(info));
            Assert.Equal(info, LicenseManager.BuildProductInfo(true, true, true, true));
            // The first flag takes part in the text, so turning it off changes it.
            Assert.NotEqual(info, LicenseManager.BuildProductInfo(false, true, true, true));
            foreach (Func<bool, bool, bool, bool, string> digest in new Func<bool, bool, bool, bool, string>[] { ChunkDecoder.ComposeDigest, ChunkDecoder.ComposeDigestAlternate, ChunkDecoder.ComposeDigestLegacy })
            {
                string text = digest(true, false, true, true);
                // Each digest is at least 20 characters even when the machine values come out
                // empty.
                Assert.True(text.Length >= 20);
                Assert.Equal(text, digest(true, false, true, true));
            }
            Assert.Equal(ChunkDecoder.GetCachedDigest(), ChunkDecoder.GetCachedDigest());
        }

        [Fact]
        public void Crc32RunsOnUntilReset()
        {
            Crc32.Reset();
            // 0xCBF43926 is the standard CRC-32 check value for ASCII "123456789".
            Assert.Equal(0xCBF43926u, BitConverter.ToUInt32((byte[])Crc32.ComputeHashOfAscii("123456789"), 0));
            Crc32.Reset();
            Crc32.ComputeHashOfAscii("12345");
            // The checksum carries over between calls until Reset: "12345" then "6789" gives the
            // value of "123456789".
            Assert.Equal(0xCBF43926u, BitConverter.ToUInt32((byte[])Crc32.ComputeHashOfAscii("6789"), 0));
        }
    }

    public class RsaTests
    {
        /// <summary>
        /// One key is generated for the class and reused by every test.
        /// </summary>
        private static readonly RSACryptoServiceProvider Framework = new RSACryptoServiceProvider(1024);

        private static CipherTransform Cipher(RSAParameters key)
        {
            // The size must match the framework key: 1024 bits give 128-byte blocks.
            CipherTransform cipher = new CipherTransform(1024);
            cipher.ImportParameters(key);
            return cipher;
        }

        [Fact]
        public void CipherTransformWorksWithTheFrameworksRsa()
        {
            CipherTransform cipher = Cipher(Framework.ExportParameters(true));
            byte[] block = new byte[128];
            new Random(7).NextBytes(block);
            // A zero leading byte keeps the block below the modulus, whose top bit is set in a
            // 1024-bit key.
            block[0] = 0;
            Assert.Equal(block, cipher.ApplyPrivateKey(cipher.ApplyPublicKey(block)));

            byte[] message = Encoding.ASCII.GetBytes("licence");
            // Encryption padding is random, so each round trip is checked by decrypting rather
            // than by comparing ciphertexts.
            Assert.Equal(message, cipher.UnpadDecryption(cipher.PadForEncryption(message, false), false));
            Assert.Equal(message, Framework.Decrypt(cipher.PadForEncryption(message, false), false));
            Assert.Equal(message, cipher.UnpadDecryption(Framework.Encrypt(message, false), false));

            foreach (var (algorithm, scheme) in new (HashAlgorithm, PaddingScheme)[] { (SHA1.Create(), PaddingScheme.Sha1), (MD5.Create(), PaddingScheme.Md5) })
            {
                byte[] hash = algorithm.ComputeHash(message);
                // The scheme's name upper-cased is "SHA1" or "MD5", which MapNameToOID accepts.
                byte[] signature = Framework.SignHash(hash, CryptoConfig.MapNameToOID(scheme.ToString().ToUpperInvariant()));
                // PKCS#1 v1.5 signatures carry no random bytes, so the two signers must agree byte
                // for byte.
                Assert.Equal(signature, cipher.EncryptWithPaddingScheme(hash, scheme));
                Assert.True(cipher.VerifyDecodedSignature(hash, signature, scheme));
                signature[40] ^= 1;
                Assert.False(cipher.VerifyDecodedSignature(hash, signature, scheme));
            }
        }

        [Fact]
        public void KeyValidityTellsAConsistentKeyFromABrokenOne()
        {
            RSAParameters key = Framework.ExportParameters(true);
            Assert.True(Cipher(key).IsKeyValid());
            // RSAParameters is a struct, so this copy shares its arrays with key; D is cloned
            // before the flip so key keeps its original D.
            RSAParameters wrongD = key;
            wrongD.D = (byte[])key.D.Clone();
            wrongD.D[wrongD.D.Length - 1] ^= 2;
            // A key whose D or P has been changed must be reported invalid.
            Assert.False(Cipher(wrongD).IsKeyValid());
            key.P = (byte[])key.P.Clone();
            key.P[key.P.Length - 1] ^= 2;
            Assert.False(Cipher(key).IsKeyValid());
        }

        [Fact]
        public void Pkcs1PaddingErrorsAreRefused()
        {
            CipherTransform cipher = Cipher(Framework.ExportParameters(true));
            Assert.Throws<ArgumentException>(() => cipher.PadForEncryption(new byte[4], true));
            // PKCS#1 v1.5 encryption padding needs at least 11 bytes, so a 128-byte block holds at
            // most 117 message bytes and 118 is refused.
            Assert.Throws<ArgumentException>(() => cipher.PadForEncryption(new byte[118], false));
            // Input must be the full 128-byte modulus length.
            Assert.Throws<ArgumentException>(() => cipher.ApplyPublicKey(new byte[127]));
            // An all-0xFF block exceeds the modulus.
            Assert.Throws<ArgumentException>(() => cipher.ApplyPublicKey(Enumerable.Repeat((byte)255, 128).ToArray()));
            // 20 bytes is a SHA-1 hash length, not MD5's 16.
            Assert.Throws<ArgumentException>(() => cipher.EncryptWithPaddingScheme(new byte[20], PaddingScheme.Md5));
            byte[] wrongType = new byte[128];
            // Block type 1 is signature padding, where decryption expects type 2.
            wrongType[1] = 1;
            wrongType[127] = 9;
            Assert.Throws<ArgumentException>(() => cipher.UnpadDecryption(cipher.ApplyPublicKey(wrongType), false));
            // Type 2 header with no zero byte between the padding and the message.
            byte[] noSeparator = Enumerable.Repeat((byte)7, 128).ToArray();
            noSeparator[0] = 0;
            noSeparator[1] = 2;
            Assert.Throws<ArgumentException>(() => cipher.UnpadDecryption(cipher.ApplyPublicKey(noSeparator), false));
            // A signature of the wrong length gives false rather than an exception.
            Assert.False(cipher.VerifyDecodedSignature(new byte[20], new byte[64], PaddingScheme.Sha1));
        }
    }

    public class BigNumberTests
    {
        private static readonly BigInteger A = BigInteger.Parse("1234567890123456789012345678901234567890123456789");
        private static readonly BigInteger B = BigInteger.Parse("98765432109876543210987654321");
        /// <summary>
        /// 2^127 − 1 is prime, so every value below it has an inverse modulo M.
        /// </summary>
        private static readonly BigInteger M = BigInteger.Pow(2, 127) - 1;

        private static BigNumber Num(BigInteger value)
        {
            // BigInteger.ToByteArray is little-endian, so it is reversed into the big-endian order
            // BigNumber takes; only non-negative values are passed in.
            return new BigNumber(Enumerable.Reverse(value.ToByteArray()).ToArray());
        }

        private static BigInteger Big(BigNumber number)
        {
            // The zero byte appended after reversing keeps BigInteger from reading a set top bit
            // as a negative sign.
            return new BigInteger(Enumerable.Reverse((byte[])CipherTransform.GetBigNumberBytes(number)).Concat(new byte[1]).ToArray());
        }

        private static object Kernel(string name, params object[] args)
        {
            Type kernel = typeof(BclForwarders).GetNestedType("DynamicMath", BindingFlags.NonPublic);
            try
            {
                return kernel.GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                // Unwrapping TargetInvocationException lets Assert.Throws see the kernel's own
                // exception type.
                throw e.InnerException;
            }
        }

        [Fact]
        public void ArithmeticMatchesBigInteger()
        {
            BigNumber a = Num(A), b = Num(B), m = Num(M);
            Assert.Equal(A * B, Big(a * b));
            Assert.Equal(A - B, Big(a - b));
            Assert.Equal(A % B, Big(a % b));
            Assert.Equal((uint)(A % 65537), a % 65537u);
            Assert.Equal(BigInteger.ModPow(A, B, M), Big((BigNumber)CipherTransform.ModularPow(a, b, m)));
            Assert.Equal(A << 45, Big(a << 45));
            Assert.Equal(A >> 37, Big(a >> 37));
            BigNumber[] division = (BigNumber[])Kernel("DivideWithRemainder", a, b);
            Assert.Equal(A / B, Big(division[0]));
            Assert.Equal(A % B, Big(division[1]));
            Assert.True(a >= b && b <= a && a != b && a == Num(A) && !(b >= a));
            Assert.True(Num(B) == b && (BigNumber)7 == 7u);
            // A result below zero is refused with ArithmeticException.
            Assert.Throws<ArithmeticException>(() => b - a);
            // Length counts the digits in use: A*B has 257 bits, so nine 32-bit digits.
            Assert.Equal(9u, (a * b).Length);
            // Zero still counts as one digit.
            Assert.Equal(1u, (a - a).Length);
        }

        [Fact]
        public void ModularInverseMatchesAndRefusesCommonFactors()
        {
            BigNumber inverse = (BigNumber)Kernel("BigModularInverse", Num(B), Num(M));
            Assert.Equal(BigInteger.One, B * Big(inverse) % M);
            // 3 × 5 = 15 = 2 × 7 + 1.
            Assert.Equal(BigInteger.Parse("5"), Big((BigNumber)Kernel("BigModularInverse", (BigNumber)3, (BigNumber)7)));
            // gcd(6, 9) = 3, so no inverse exists; this form returns 0 instead of throwing.
            Assert.Equal(0u, (uint)Kernel("ModularInverse", (BigNumber)6, 9u));
            // gcd(6, 2^80) = 2, so the big form throws.
            Assert.Throws<ArithmeticException>(() => Kernel("BigModularInverse", (BigNumber)6, Num(BigInteger.Pow(2, 80))));
        }
    }

    public class KeyHolderTests
    {
        [Fact]
        public void HolderStartsInvalidTakesA96DigitKeyAndKeepsItsFile()
        {
            CipherHolder holder = new CipherHolder();
            Assert.False(holder.GetIsKeyValid());
            // A new holder already has 32 key bytes while it is marked invalid.
            Assert.Equal(32, holder.GetKeyBytes().Length);

            byte[] key = Enumerable.Range(0, 32).Select(n => (byte)(n * 7)).ToArray();
            // Each byte is written as three decimal digits, so 32 bytes give 96 digits, e.g. 7 →
            // "007", 217 → "217".
            holder.InitializeFromText(string.Concat(key.Select(b => b.ToString("000"))));
            Assert.True(holder.GetIsKeyValid());
            Assert.Equal(key, holder.GetKeyBytes());

            string path = Path.GetTempFileName();
            holder.SaveToFile(path);
            string[] lines = File.ReadAllLines(path);
            Assert.Single(lines);
            Assert.StartsWith(Convert.ToBase64String(key), lines[0]);

            // A 32-byte file is a raw key; a "base64|key XML" line gives the key and the cipher.
            File.WriteAllBytes(path, key);
            CipherHolder raw = new CipherHolder();
            raw.LoadFromFile(path);
            Assert.True(raw.GetIsKeyValid());
            Assert.Equal(key, raw.GetKeyBytes());

            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
            File.WriteAllText(path, Convert.ToBase64String(key) + "|" + rsa.ToXmlString(false) + "\n");
            CipherHolder text = new CipherHolder();
            text.LoadFromFile(path);
            File.Delete(path);
            Assert.False(text.GetIsKeyValid());
            Assert.Equal(key, text.GetKeyBytes());
            // Only the public half was written, so the modulus is what can be compared.
            Assert.Equal(rsa.ExportParameters(false).Modulus, text.GetCipher().ExportParameters(false).Modulus);
        }
    }

    public class IniTests
    {
        [Fact]
        public void ReaderReadsSectionsKeysValuesAndComments()
        {
            // Both "\r\n" and "\n" end a row, and the blank line at the end reads as a row in
            // state None.
            RecordReader reader = new RecordReader(new StringReader("; top\r\n[first] ; about\n\t key = value ; note\r\nquoted = \" spaced \"\n\n"));
            var rows = new (ReaderState state, string word, string field, string comment)[]
            {
                (ReaderState.None, "", "", "top"),
                (ReaderState.Section, "first", "", "about"),
                (ReaderState.Entry, "key", "value", "note"),
                (ReaderState.Entry, "quoted", " spaced ", ""),
                (ReaderState.None, "", "", ""),
            };
            foreach (var row in rows)
            {
                Assert.True(reader.ReadRow());
                // Comments lose their ';' and surrounding spaces; a quoted value keeps its inner
                // spaces.
                Assert.Equal(row, (reader.state, reader.wordBuilder.ToString(), reader.fieldBuilder.ToString(), reader.lineBuilder.ToString()));
            }
            Assert.False(reader.ReadRow());

            // Spaces after the last row are no row of their own.
            RecordReader trailing = new RecordReader(new StringReader("[s]\n  "));
            Assert.True(trailing.ReadRow());
            Assert.False(trailing.ReadRow());

            RecordReader bad = new RecordReader(new StringReader("[s]\nno separator\n"));
            Assert.True(bad.ReadRow());
            // An entry line without '=' throws RecordParseException.
            Assert.Throws<RecordParseException>(() => bad.ReadRow());
        }

        [Fact]
        public void WriterWritesEntriesOnlyAfterASection()
        {
            StringWriter text = new StringWriter();
            CsvWriter writer = new CsvWriter(text);
            writer.WriteComment("intro");
            // Assignments before any section are refused.
            Assert.Throws<InvalidOperationException>(() => writer.WriteAssignment("early", "x"));
            writer.SetIndent(4);
            // The later indent replaces the earlier one, so output has two spaces and never three.
            writer.SetIndent(2);
            writer.WriteSection("main");
            writer.WriteAssignment("colour", "blue");
            writer.WriteEntry("size", "large", "remark");
            writer.WriteEmptyLine();
            Assert.Equal(WriterState.Section, writer.GetState());
            string output = text.ToString();
            string[] order = { "intro", "main", "colour", "blue", "size", "large", "remark" };
            for (int index = 1; index < order.Length; index++)
            {
                Assert.True(output.IndexOf(order[index - 1]) < output.IndexOf(order[index]));
            }
            Assert.Contains("  ", output);
            Assert.DoesNotContain("   ", output);
            Assert.Throws<ArgumentException>(() => writer.SetIndent(-1));
            writer.Close();
            // Writes after Close are refused.
            Assert.Throws<InvalidOperationException>(() => writer.WriteSection("late"));
        }

        [Fact]
        public void TablesKeepInsertionOrder()
        {
            RowCollection sections = new RowCollection();
            string[] names = { "zeta", "alpha", "mid" };
            foreach (string name in names)
            {
                sections.Add(new ReportSection(name));
            }
            // A section's name is the key it is kept under.
            Assert.Equal(names, sections.Cast<DictionaryEntry>().Select(entry => ((ReportSection)entry.Value).GetName()));
            Assert.Equal("alpha", sections[1].GetName());
            Assert.Equal("mid", sections["mid"].GetName());
            // A second section with an existing name is refused.
            Assert.Throws<ArgumentException>(() => sections.Add(new ReportSection("zeta")));

            ReportSection section = sections[0];
            ReportSection.AddToTable(section.entries, "b", 1);
            ReportSection.AddToTable(section.entries, "a", 2);
            ReportSection.AddToTable(section.entries, "c", 3);
            FieldTable table = (FieldTable)section.entries;
            // Assigning to an existing key keeps its position.
            table["b"] = 4;
            ReportSection.RemoveKey(section.entries, "a");
            Assert.Equal(new object[] { "b", "c" }, table.Keys.Cast<object>());
            Assert.Equal(new object[] { 4, 3 }, table.Values.Cast<object>());
        }
    }

    public class FileCipherTests
    {
        [Fact]
        public void HiddenKeysAreRefusedAndAGivenKeyIsUsed()
        {
            BclForwarders forwarders = new BclForwarders();
            byte[] data = Encoding.ASCII.GetBytes("file contents to encrypt");
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, data);
            // The hidden placeholders are no AES keys, so the cipher refuses them, and the caller
            // is told.
            Assert.ThrowsAny<Exception>(() => forwarders.ReadAndDecryptFile(path, false));
            Assert.ThrowsAny<Exception>(() => forwarders.ReadAndDecryptFile(path, true));

            // A 16-byte key selects AES-128.
            byte[] key = Enumerable.Range(1, 16).Select(n => (byte)n).ToArray();
            byte[] encrypted = forwarders.DecryptFileWithKey(path, key);
            File.Delete(path);
            using (RijndaelManaged aes = new RijndaelManaged { Mode = CipherMode.CBC })
            {
                // The key doubles as the IV in CBC mode with the default padding.
                Assert.Equal(data, aes.CreateDecryptor(key, key).TransformFinalBlock(encrypted, 0, encrypted.Length));
            }
        }
    }
}
