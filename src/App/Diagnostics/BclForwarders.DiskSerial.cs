/*
 * Finds a hardware serial string for the machine, and holds, loads and saves a key with its cipher
 * state. ReadDiskSerial opens devices one at a time, sends each a storage property query through
 * native buffers and returns the first serial text it finds, or a fallback string. The small
 * static wrappers beside it each forward one call to the runtime or to Marshal. CipherHolder keeps
 * a byte key, a text form of the cipher state and a validity flag. It fills them from random
 * bytes, a file or a string, and writes them back out in a "base64 key, separator, state" text
 * form.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.OleDb;
namespace App.Diagnostics
{
    internal sealed partial class BclForwarders
    {
        #region Nested type: ArrayListFactory

        internal partial class ArrayListFactory
        {
            #region Methods

            /// <summary>
            /// Tries device indexes 0 to 15 in order and stops at the first one that reports a
            /// non-empty serial. If all sixteen fail, or anything throws, the fallback resource
            /// string 32460 is returned instead, so callers never receive null from this method.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static string ReadDiskSerial()
            {
                try
                {
                    int nIndex = 0;
                    int max_HD = 16;
                    while (nIndex < max_HD)
                    {
                        // The device path is a resource prefix followed by the decimal index, so
                        // index 3 gives the prefix followed by "3". On other platforms this path
                        // is ignored and a fixed resource path is opened instead.
                        string HD_Num = (string)ConcatStrings(StringResources.StringLookup.GetString(32394), nIndex.ToString());
                        IntPtr MainHd;
                        if (GetPlatform(GetOsVersion()) == PlatformID.Win32NT)
                        {
                            MainHd = CreateFile(HD_Num, 0, 3, IntPtr.Zero, 3, 0, IntPtr.Zero);
                        }
                        else
                        {
                            MainHd = CreateFile(StringResources.StringLookup.GetString(32432), 0, 0, IntPtr.Zero, 1, 0, IntPtr.Zero);
                        }
                        // A handle value of -1 means the open failed. The loop then skips the
                        // query and moves on to the next index.
                        if (HandleToInt(MainHd) != -1)
                        {
                            // The query asks for the standard device property. It is copied into
                            // an unmanaged block sized by Marshal.SizeOf, because the native call
                            // reads raw memory rather than the managed struct.
                            StoragePropertyQuery query = new StoragePropertyQuery();
                            query.PropertyId = StoragePropertyId.StorageDeviceProperty;
                            query.QueryType = StorageQueryType.PropertyStandardQuery;
                            uint inBufferSize = (uint)GetStructSize(typeof(StoragePropertyQuery));
                            IntPtr intPtr = AllocateNative((int)inBufferSize);
                            WriteStructure(query, intPtr, true);
                            // The reply is written into a fixed 1024-byte unmanaged buffer. Both
                            // native blocks must be released with FreeNative on every path that
                            // leaves this branch.
                            IntPtr OutBufferId = AllocateNative(1024);
                            uint numberOfBytesReturned = 0;
                            if (DeviceIoControl(MainHd, 0x2D1400, intPtr, inBufferSize, OutBufferId, 1024, ref numberOfBytesReturned, IntPtr.Zero))
                            {
                                // The header at the start of the reply gives SerialNumberOffset as
                                // a byte offset from the start of the buffer. For example, an
                                // offset of 64 puts the serial string at bufferAddress + 64.
                                DescriptorHeader serialNumberData_Hd = (DescriptorHeader)ReadStructure(OutBufferId, typeof(DescriptorHeader));
                                long bufferAddress = OutBufferId.ToInt64();
                                string sHDIdCaption = string.Empty;
                                // An offset of zero means the device reported no serial. The
                                // string then stays empty and the next index is tried.
                                if (serialNumberData_Hd.SerialNumberOffset != 0)
                                {
                                    sHDIdCaption = (string)PtrToAnsiString(LongToIntPtr(bufferAddress + serialNumberData_Hd.SerialNumberOffset));
                                }
                                // Before returning a found serial, both buffers are freed and the
                                // handle is closed, because the code after this point is skipped
                                // by the return.
                                if (sHDIdCaption != null && GetStringLength(sHDIdCaption) > 0)
                                {
                                    FreeNative(OutBufferId);
                                    FreeNative(intPtr);
                                    CloseHandle(MainHd);
                                    return sHDIdCaption;
                                }
                            }
                            FreeNative(OutBufferId);
                            FreeNative(intPtr);
                        }
                        CloseHandle(MainHd);
                        nIndex++;
                    }
                }
                catch
                {
                }
                return StringResources.StringLookup.GetString(32460);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ArrayListFactory()
            {
                // Every construction runs the guard initialization first.
                InitializeStartup();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ConcatStrings(object first, object second)
            {
                // Both arguments must be strings; any other type throws InvalidCastException at
                // the cast.
                return string.Concat((string)first, (string)second);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetOsVersion()
            {
                return Environment.OSVersion;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static PlatformID GetPlatform(object osVersion)
            {
                // The argument must be the OperatingSystem object returned by GetOsVersion, or the
                // cast throws.
                return ((OperatingSystem)osVersion).Platform;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int HandleToInt(IntPtr handle)
            {
                // Explicit IntPtr-to-int conversion. ReadDiskSerial uses it only to compare the
                // handle against -1.
                return (int)handle;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
            {
                // Resolves a metadata token to a type handle through SAGRPhUHkrTOO. TypeFromHandle
                // turns that handle into a Type.
                return RuntimeHelpersX.TokenResolver.SAGRPhUHkrTOO(token);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Type TypeFromHandle(RuntimeTypeHandle handle)
            {
                return Type.GetTypeFromHandle(handle);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetStructSize(Type type)
            {
                return Marshal.SizeOf(type);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static IntPtr AllocateNative(int size)
            {
                // Memory from AllocHGlobal is not managed by the garbage collector, so every block
                // must be given back through FreeNative.
                return Marshal.AllocHGlobal(size);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void WriteStructure(object structure, IntPtr pointer, bool deleteOld)
            {
                // With the last argument set to true, Marshal.StructureToPtr first frees any
                // substructures it finds already stored at the destination, then copies the fields
                // in.
                Marshal.StructureToPtr(structure, pointer, deleteOld);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ReadStructure(IntPtr pointer, Type type)
            {
                return Marshal.PtrToStructure(pointer, type);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static IntPtr LongToIntPtr(long value)
            {
                // ReadDiskSerial builds the address as a 64-bit sum of buffer start and offset,
                // and this turns that sum back into a pointer.
                return (IntPtr)value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object PtrToAnsiString(IntPtr pointer)
            {
                // Reads bytes up to the first zero byte and decodes them as ANSI text.
                return Marshal.PtrToStringAnsi(pointer);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetStringLength(object value)
            {
                return ((string)value).Length;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void FreeNative(IntPtr pointer)
            {
                Marshal.FreeHGlobal(pointer);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool AlwaysTrue()
            {
                // Both helpers return constants. NoInlining keeps each one an actual call rather
                // than a literal at the call site.
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool AlwaysFalse()
            {
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeStartup()
            {
                RuntimeGuards.GuardChecks.Initialize();
            }
            #endregion
        }
        #endregion


        internal sealed partial class CipherHolder
        {
            /// <summary>
            /// Holds the CipherTransform that LoadFromXml and ExportToXml work on. Each load path
            /// replaces it with a new instance before restoring state into it.
            /// </summary>
            private object cachedCipher;
            /// <summary>
            /// Starts as an empty array. It holds 32 random bytes after the constructor succeeds,
            /// or whatever a load or SetKeyBytes stored.
            /// </summary>
            private object keyBytes = new byte[0];
            /// <summary>
            /// Stores the cipher state text that follows the separator in the saved form.
            /// </summary>
            private object keyName = "";
            /// <summary>
            /// Set to true only when a key is loaded from an exactly 32-byte file or from
            /// 96-character text; every other path sets or leaves it false.
            /// </summary>
            private bool isKeyValid;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CipherHolder()
            {
                // If the random generation below throws, the exception is swallowed and keyBytes
                // stays the empty array.
                CipherTransform.InitializeStatics();
                try
                {
                    RNGCryptoServiceProvider rNGCryptoServiceProvider = new RNGCryptoServiceProvider();
                    keyBytes = new byte[32];
                    rNGCryptoServiceProvider.GetBytes((byte[])keyBytes);
                    rNGCryptoServiceProvider.Dispose();
                    cachedCipher = new BclForwarders.CipherTransform();
                    isKeyValid = false;
                }
                catch
                {
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void LoadFromFile(string fileName)
            {
                // When flag 416 is set, loading is skipped and every field keeps its current
                // value.
                if (StringResources.StringLookup.IsFlagSet(416))
                {
                    return;
                }
                try
                {
                    Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                    BinaryReader reader = new BinaryReader(stream);
                    bool loaded = false;
                    // A file of exactly 32 bytes is taken as a raw key. It replaces keyBytes and
                    // marks the key valid, while keyName and the cipher are left unchanged.
                    if (reader.BaseStream.Length == 32L)
                    {
                        SetKeyBytes(new byte[reader.BaseStream.Length]);
                        SetKeyBytes(reader.ReadBytes((int)reader.BaseStream.Length));
                        loaded = true;
                        isKeyValid = true;
                    }
                    reader.Close();
                    stream.Close();
                    // Any other length is reread from the start as text. Only its first line is
                    // used.
                    if (!loaded)
                    {
                        isKeyValid = false;
                        using (StreamReader textReader = new StreamReader(fileName))
                        {
                            string line = textReader.ReadLine();
                            // The text form is "base64 key|cipher state". A line without '|'
                            // throws before any field is replaced, and the outer catch keeps them.
                            string[] strArray = line.Split('|');
                            byte[] loadedKeyBytes = Convert.FromBase64String(strArray[0]);
                            keyName = strArray[1];
                            keyBytes = loadedKeyBytes;
                            cachedCipher = new BclForwarders.CipherTransform();
                            LoadFromXml(GetCipher(), keyName);
                            // If the stored state text and a fresh export with false differ in
                            // length, keyName is replaced by the export made with true.
                            if (((string)keyName).Length != ((string)ExportToXml(GetCipher(), false)).Length)
                            {
                                keyName = ExportToXml(GetCipher(), true);
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void InitializeFromText(string text)
            {
                // Flag 420 blocks this path in the same way flag 416 blocks LoadFromFile.
                if (StringResources.StringLookup.IsFlagSet(420))
                {
                    return;
                }
                try
                {
                    text = (string)TrimString(text);
                    try
                    {
                        // An empty string (also after trimming) resets the holder to a new random
                        // key and a new cipher, and marks the key invalid.
                        if (text.Length == 0)
                        {
                            RNGCryptoServiceProvider rNGCryptoServiceProvider = new RNGCryptoServiceProvider();
                            keyBytes = new byte[32];
                            rNGCryptoServiceProvider.GetBytes((byte[])keyBytes);
                            rNGCryptoServiceProvider.Dispose();
                            cachedCipher = new BclForwarders.CipherTransform();
                            isKeyValid = false;
                            return;
                        }
                        // Exactly 32 characters are taken one per byte. Each char is cast to byte,
                        // so only its low 8 bits are kept, and isKeyValid is left as it was.
                        if (text.Length == 32)
                        {
                            keyBytes = new byte[32];
                            for (int charIndex = 0; charIndex < 32; charIndex++)
                            {
                                ((byte[])keyBytes)[charIndex] = (byte)text[charIndex];
                            }
                            return;
                        }
                        // Exactly 96 characters are read as 32 chunks of three characters each;
                        // chunk 5, for example, is text.Substring(15, 3). Only this path and the
                        // 32-byte file path mark the key valid.
                        if (text.Length == 96)
                        {
                            keyBytes = new byte[32];
                            for (int byteIndex = 0; byteIndex < 32; byteIndex++)
                            {
                                ((byte[])keyBytes)[byteIndex] = ChunkDecoder.ParseByte(text.Substring(byteIndex * 3, 3));
                            }
                            isKeyValid = true;
                            return;
                        }
                        isKeyValid = false;
                        // Any other length is parsed as "base64|state". Unlike LoadFromFile,
                        // keyBytes is replaced before strArray[1] is read, so a failure after that
                        // point still reaches the catch below.
                        string[] strArray = text.Split('|');
                        keyBytes = Convert.FromBase64String(strArray[0]);
                        keyName = strArray[1];
                        cachedCipher = new BclForwarders.CipherTransform();
                        LoadFromXml(GetCipher(), keyName);
                        if (((string)keyName).Length != ((string)ExportToXml(GetCipher(), false)).Length)
                        {
                            keyName = ExportToXml(GetCipher(), true);
                        }
                    }
                    catch
                    {
                        // On any parse failure, a random key and a new cipher are created. The
                        // cipher is then loaded from whatever keyName holds at that moment, which
                        // may be the old value or the newly split text.
                        RNGCryptoServiceProvider rNGCryptoServiceProvider = new RNGCryptoServiceProvider();
                        keyBytes = new byte[32];
                        rNGCryptoServiceProvider.GetBytes((byte[])keyBytes);
                        rNGCryptoServiceProvider.Dispose();
                        cachedCipher = new BclForwarders.CipherTransform();
                        LoadFromXml(GetCipher(), keyName);
                        isKeyValid = false;
                    }
                }
                catch
                {
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void SaveToFile(string fileName)
            {
                try
                {
                    using (StreamWriter textWriter = new StreamWriter(fileName))
                    {
                        // Writes the same layout that LoadFromFile reads back. Reading it back
                        // needs resource 32478 to contain the '|' separator that the loader splits
                        // on. StreamWriter replaces any existing file, and errors are swallowed.
                        CsvWriter.WriteText(textWriter, string.Concat(Convert.ToBase64String((byte[])keyBytes), StringResources.StringLookup.GetString(32478), (string)keyName));
                    }
                }
                catch
                {
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                // Uses the stored keyName, whereas GetKeyString exports fresh state from the
                // cipher.
                return string.Concat(Convert.ToBase64String((byte[])keyBytes), StringResources.StringLookup.GetString(32484), (string)keyName);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string GetKeyString()
            {
                try
                {
                    // If exporting the cipher fails, only the base64 key is returned, without a
                    // separator.
                    return string.Concat(Convert.ToBase64String((byte[])keyBytes), StringResources.StringLookup.GetString(32490), (string)ExportToXml(GetCipher(), false));
                }
                catch
                {
                    return Convert.ToBase64String((byte[])keyBytes);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public byte[] GetKeyBytes()
            {
                // Returns the field's own array, so any change a caller makes to it alters the
                // held key.
                return (byte[])keyBytes;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetKeyBytes(byte[] value)
            {
                // Stores the reference as given, with no length check and no change to isKeyValid.
                keyBytes = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool GetIsKeyValid()
            {
                return isKeyValid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetIsKeyValid(bool value)
            {
                isKeyValid = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static byte[] ReadFileBytes(object path)
            {
                try
                {
                    byte[] array = null;
                    FileStream fileStream = new FileStream((string)path, FileMode.Open, FileAccess.Read, FileShare.Read);
                    try
                    {
                        // The array is sized to the file length and filled with a single Read
                        // call. Any open or read failure returns an empty array instead of
                        // throwing.
                        array = new byte[fileStream.Length];
                        fileStream.Read(array, 0, array.Length);
                    }
                    finally
                    {
                        fileStream.Close();
                    }
                    return array;
                }
                catch
                {
                    return new byte[0];
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CipherHolder(BclForwarders.CipherTransform cipher)
            {
                CipherTransform.InitializeStatics();
                try
                {
                    // The exception thrown for a null cipher is caught just below. A null argument
                    // therefore leaves no cipher set and keyBytes empty, with no error reaching
                    // the caller.
                    if (cipher == null)
                    {
                        throw new ArgumentNullException(StringResources.StringLookup.GetString(32496));
                    }
                    SetCipher(cipher);
                    isKeyValid = false;
                }
                catch
                {
                }
            }
        }
    }
}
