/*
 * Big-number and native-interop helpers grouped as nested classes. DynamicMath computes modular
 * inverses with the extended Euclidean algorithm, once in uint arithmetic and once over BigNumber.
 * It routes each arithmetic step through small NoInlining wrappers that take and return object and
 * cast to BigNumber inside. AdapterInfoReader calls GetAdaptersInfo into an HGlobal buffer and
 * builds a string from the first adapter's address bytes, returning an empty string on any
 * failure. ArrayListFactory only declares Win32 constants and the CreateFile, CloseHandle and
 * DeviceIoControl imports.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace App.Diagnostics
{
    internal sealed partial class BclForwarders
    {
        private sealed partial class DynamicMath
        {
            /// <summary>
            /// Extended Euclid kept in unsigned arithmetic. previous and current stay non-negative,
            /// and the sign alternation is handled by returning either current or
            /// modulus - previous. The result is 0 when number has no inverse modulo modulus,
            /// including when it reduces to 0. Example: number = 3, modulus = 7 gives
            /// previous = 7 / 3 * 1 = 2, then divisor becomes 1, so the result is 7 - 2 = 5, and
            /// 3 * 5 = 15 ≡ 1 (mod 7).
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static uint ModularInverse(object number, uint modulus)
            {
                // divisor and remainder are the two running Euclid values; the loop alternates
                // which one is reduced, so each half of the body is one division step. Example
                // with no inverse: number = 2, modulus = 4 gives remainder 2, divisor becomes 4 %
                // 2 = 0, the loop breaks and 0 is returned.
                uint divisor = modulus;
                uint remainder = ReduceModulo(number, modulus);
                uint previous = 0u;
                uint current = 1u;
                while (remainder != 0u)
                {
                    // An even number of steps leaves the coefficient positive, so current is
                    // already the inverse. Example: number = 5, modulus = 7: previous = 1, divisor
                    // = 2, current = 1 + 5 / 2 * 1 = 3, remainder = 1, so 3 is returned and 5 * 3
                    // = 15 ≡ 1 (mod 7).
                    if (remainder == 1u)
                    {
                        return current;
                    }
                    previous += divisor / remainder * current;
                    divisor %= remainder;
                    // A zero here means the last remainder divided divisor exactly without
                    // reaching 1, so the gcd exceeds 1 and no inverse exists.
                    if (divisor == 0u)
                    {
                        break;
                    }
                    if (divisor == 1u)
                    {
                        // An odd number of steps leaves the coefficient with a negative sign, so
                        // it is mirrored into the range [0, modulus).
                        return modulus - previous;
                    }
                    current += remainder / divisor * previous;
                    remainder %= divisor;
                }
                // Reached directly when number reduces to 0, because the loop body never runs.
                return 0u;
            }

            /// <summary>
            /// Extended Euclid over BigNumber, solving for the inverse of number modulo modulus. It throws
            /// ArithmeticException when the gcd is not 1.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static BigNumber BigModularInverse(object number, object modulusValue)
            {
                BigNumber modulus = (BigNumber)modulusValue;
                // A one-digit modulus goes to the uint routine instead. That routine reports a
                // missing inverse as 0, so on this path no ArithmeticException is raised.
                if (modulus.Length == 1u)
                {
                    return (BigNumber)BoxUInt(ComputeModularInverse(number, ((uint[])modulus.Digits)[0]));
                }
                // Each two-slot array keeps the previous value in slot 0 and the latest in slot 1.
                // The shift at each step moves slot 1 into slot 0.
                BigNumber[] coefficients = new BigNumber[2];
                coefficients[0] = (BigNumber)BoxInt(0);
                coefficients[1] = (BigNumber)BoxInt(1);
                BigNumber[] quotients = new BigNumber[2];
                BigNumber[] remainders = new BigNumber[2];
                remainders[0] = (BigNumber)BoxInt(0);
                remainders[1] = (BigNumber)BoxInt(0);
                int step = 0;
                BigNumber dividend = modulus;
                BigNumber divisor = (BigNumber)number;
                BigNumberOperation operation = new BigNumberOperation(modulus);
                // Each pass divides dividend by divisor and then slides both down, the usual
                // Euclid sequence. It ends when a remainder of 0 is produced, leaving
                // remainders[0] as the last non-zero remainder, which is the gcd.
                while (IsNotEqual(divisor, 0u))
                {
                    // The coefficient update uses quotients[0], which is unset until two divisions
                    // have run, so the coefficients stay at 0 and 1 for the first two passes.
                    // Because the update comes at the top of the next pass, the quotient that
                    // produced remainder 0 never enters the coefficients.
                    if (step > 1)
                    {
                        BigNumber next = (BigNumber)SubtractModulo(operation, coefficients[0], Multiply(coefficients[1], quotients[0]));
                        coefficients[0] = coefficients[1];
                        coefficients[1] = next;
                    }
                    BigNumber[] division = (BigNumber[])DivideWithRemainder(dividend, divisor);
                    quotients[0] = quotients[1];
                    quotients[1] = division[0];
                    remainders[0] = remainders[1];
                    remainders[1] = division[1];
                    dividend = divisor;
                    divisor = division[1];
                    step++;
                }
                // With number = 0 the loop never runs and remainders[0] is still 0, so this throws
                // as well.
                if (IsNotEqual(remainders[0], 1u))
                {
                    throw new ArithmeticException(StringResources.StringLookup.GetString(32360));
                }
                // Example: number = 3 and a modulus of 7. The divisions give 7 = 2·3 + 1 and 3 =
                // 3·1 + 0, so remainders[0] = 1 and quotients[0] = 2. The result is 0 − 1·2 = −2,
                // taken through the operation built on modulus, which is 5 modulo 7.
                return (BigNumber)SubtractModulo(operation, coefficients[0], Multiply(coefficients[1], quotients[0]));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DynamicMath()
            {
                // Every instance runs the shared guard initialization before it can be used.
                InitializeRuntime();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void NormalizeNumber(object number)
            {
                ((BigNumber)number).Normalize();
            }

            /// <summary>
            /// Returns a constant. NoInlining stops the JIT from folding the value into callers.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool OpaqueTrue()
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool OpaqueFalse()
            {
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object BoxUInt(uint value)
            {
                return (BigNumber)value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static ComputeResult CompareNumbers(object first, object second)
            {
                return Compare(first, second);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object BoxInt(int value)
            {
                return (BigNumber)value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object DivideByUInt(object dividend, uint divisor)
            {
                return DivideByDigit(dividend, divisor);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ShiftLeft(object number, int shift)
            {
                return (BigNumber)number << shift;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ShiftRight(object number, int shift)
            {
                return (BigNumber)number >> shift;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object Modulus(object number, object modulus)
            {
                // Passes the operands through to BigNumber's % operator after casting both from
                // object.
                return (BigNumber)number % (BigNumber)modulus;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsEqual(object number, uint value)
            {
                return (BigNumber)number == value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static uint ReduceModulo(object number, uint modulus)
            {
                // Returns the remainder as a uint, since it is below the uint modulus.
                return (BigNumber)number % modulus;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static uint ComputeModularInverse(object number, uint modulus)
            {
                return ModularInverse(number, modulus);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object Multiply(object first, object second)
            {
                return (BigNumber)first * (BigNumber)second;
            }

            /// <summary>
            /// The subtraction is done by the BigNumberOperation built from the modulus, not by
            /// plain BigNumber subtraction.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object SubtractModulo(object operation, object first, object second)
            {
                return ((BigNumberOperation)operation).Subtract((BigNumber)first, (BigNumber)second);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object DivideWithRemainder(object dividend, object divisor)
            {
                // Result is expected to be a two-element BigNumber array, quotient first and
                // remainder second, as BigModularInverse reads it.
                return Divide(dividend, divisor);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsNotEqual(object number, uint value)
            {
                return (BigNumber)number != value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime()
            {
                RuntimeGuards.GuardChecks.Initialize();
            }
        }

        internal class AdapterInfoReader
        {
            /// <summary>
            /// CharSet.Ansi matches the ANSI string fields that GetAdaptersInfo writes. p1 is
            /// passed by reference so the API can report the buffer size it needs.
            /// </summary>
            [DllImport("iphlpapi.dll", EntryPoint = "GetAdaptersInfo", CharSet = CharSet.Ansi)]
            public static extern int GetAdaptersInfo(nint p0, ref long p1);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static string GetMacAddress()
            {
                string text = string.Empty;
                // Every exception is swallowed, so callers get an empty string rather than an
                // error.
                try
                {
                    // The first attempt uses a buffer of exactly one marshalled AdapterInfoStruct.
                    long size = GetStructSize(typeof(AdapterInfoStruct));
                    nint buffer = AllocateNative(new IntPtr(size));
                    int result = GetAdaptersInfo(buffer, ref size);
                    // On a 111 result the buffer is grown to the size the first call wrote back
                    // into size, and the call is repeated once.
                    if (result == 111)
                    {
                        buffer = ReallocateNative(buffer, new IntPtr(size));
                        result = GetAdaptersInfo(buffer, ref size);
                    }
                    // Any other non-zero result frees the buffer and leaves text empty.
                    if (result != 0)
                    {
                        FreeNative(buffer);
                    }
                    else
                    {
                        // Only the first structure at the start of the buffer is read, so only the
                        // first adapter contributes to the result.
                        AdapterInfoStruct info = (AdapterInfoStruct)ReadStructure(buffer, typeof(AdapterInfoStruct));
                        for (int index = 0; index < info.AddressLength; index++)
                        {
                            // Each of the AddressLength bytes is formatted with a looked-up format
                            // string and appended in order.
                            text = (string)ConcatStrings(text, info.Address[index].ToString(StringResources.StringLookup.GetString(32386)));
                        }
                        FreeNative(buffer);
                    }
                }
                catch
                {
                }
                if (IsSameString(text, string.Empty))
                {
                    text = "";
                }
                return text;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public AdapterInfoReader()
            {
                // Runs the same guard initialization as DynamicMath's constructor.
                InitializeNativeHelper();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static RuntimeTypeHandle ResolveTypeHandle(int token)
            {
                // The token is passed straight to SAGRPhUHkrTOO.
                return RuntimeHelpersX.TokenResolver.SAGRPhUHkrTOO(token);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Type ToSystemType(RuntimeTypeHandle handle)
            {
                return Type.GetTypeFromHandle(handle);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetStructSize(Type type)
            {
                // Gives the unmanaged, marshalled size of the type, not its managed size.
                return Marshal.SizeOf(type);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static nint AllocateNative(nint size)
            {
                // Memory from AllocHGlobal must be released with FreeNative. ReallocateNative may
                // move it, so the returned pointer replaces the old one.
                return Marshal.AllocHGlobal(size);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static nint ReallocateNative(nint pointer, nint size)
            {
                return Marshal.ReAllocHGlobal(pointer, size);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ReadStructure(nint pointer, Type type)
            {
                // Copies unmanaged bytes into a new managed structure, which is returned boxed as
                // object.
                return Marshal.PtrToStructure(pointer, type);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ConcatStrings(object first, object second)
            {
                return (string)first + (string)second;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void FreeNative(nint pointer)
            {
                Marshal.FreeHGlobal(pointer);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsSameString(object first, object second)
            {
                return (string)first == (string)second;
            }

            /// <summary>
            /// Constant result; NoInlining keeps the call from being folded by the JIT.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool OpaqueTrueFlag()
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool OpaqueFalseFlag()
            {
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeNativeHelper()
            {
                RuntimeGuards.GuardChecks.Initialize();
            }
        }

        internal partial class ArrayListFactory
        {
            private const int IoctlStorageQueryProperty = 2954240;

            private const int IoctlDiskControlCode = 2952208;

            /// <summary>
            /// GenericRead and GenericWrite are single bits (31 and 30) that combine by OR into a
            /// desired-access mask.
            /// </summary>
            private const uint GenericRead = 2147483648u;

            private const uint GenericWrite = 1073741824u;

            private const int FileShareRead = 1;

            private const int FileShareWrite = 2;

            /// <summary>
            /// Equals FileShareRead | FileShareWrite (1 | 2 = 3).
            /// </summary>
            private const int FileShareReadWrite = 3;

            /// <summary>
            /// Matches the handle value CreateFile returns on failure.
            /// </summary>
            private const int InvalidHandleValue = -1;

            private const int CreateNew = 1;

            /// <summary>
            /// With the default Ansi charset and no ExactSpelling, the runtime binds this to the
            /// ANSI CreateFile export. The returned handle must be closed with CloseHandle.
            /// </summary>
            [DllImport("kernel32.dll", EntryPoint = "CreateFile")]
            private static extern nint CreateFile(string p0, uint p1, int p2, nint p3, int p4, int p5, nint p6);

            [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
            private static extern bool CloseHandle(nint p0);

            /// <summary>
            /// SetLastError = true lets Marshal.GetLastWin32Error read the failure code after a
            /// false return. p6 receives the number of bytes written to the output buffer.
            /// </summary>
            [DllImport("kernel32.dll", EntryPoint = "DeviceIoControl", SetLastError = true)]
            internal static extern bool DeviceIoControl(nint p0, uint p1, nint p2, uint p3, [Out] nint p4, uint p5, ref uint p6, nint p7);
        }
    }
}
