using System;
using System.Numerics;

namespace App.Diagnostics
{
    internal sealed partial class BclForwarders
    {
        /// <summary>
        /// The sign of a comparison (first against second), also passed to the sized constructor.
        /// </summary>
        internal enum ComputeResult
        {
            Negative = -1,
            Zero = 0,
            Positive = 1
        }

        /// <summary>
        /// A non-negative number held as 32-bit digits, lowest first. The arithmetic hands on to
        /// System.Numerics.BigInteger; every result is brought back with Length trimmed to its
        /// highest non-zero digit.
        /// </summary>
        internal partial class BigNumber
        {
            public BigNumber(uint value)
                : this(ComputeResult.Positive, 1u)
            {
                ((uint[])Digits)[0] = value;
            }

            /// <summary>
            /// Reads big-endian bytes, the order RSAParameters uses.
            /// </summary>
            public BigNumber(byte[] data)
                : this(ComputeResult.Positive, (uint)Math.Max(1, (data.Length + 3) / 4))
            {
                for (int index = 0; index < data.Length; index++)
                {
                    int position = data.Length - 1 - index;
                    ((uint[])Digits)[position / 4] |= (uint)data[index] << (position % 4 * 8);
                }
                Normalize();
            }

            public static implicit operator BigNumber(uint value) => new BigNumber(value);

            // A negative value has no BigNumber and throws OverflowException.
            public static implicit operator BigNumber(int value) => new BigNumber(checked((uint)value));

            public static bool operator ==(BigNumber a, BigNumber b) => DynamicMath.Compare(a, b) == ComputeResult.Zero;

            public static bool operator !=(BigNumber a, BigNumber b) => DynamicMath.Compare(a, b) != ComputeResult.Zero;

            public static bool operator >=(BigNumber a, BigNumber b) => DynamicMath.Compare(a, b) != ComputeResult.Negative;

            public static bool operator <=(BigNumber a, BigNumber b) => DynamicMath.Compare(a, b) != ComputeResult.Positive;

            public override bool Equals(object obj) => obj is BigNumber other && this == other;

            public override int GetHashCode() => ToBigInteger().GetHashCode();

            public static BigNumber operator *(BigNumber a, BigNumber b) => FromBigInteger(a.ToBigInteger() * b.ToBigInteger());

            // A result below zero throws ArithmeticException, since a BigNumber has no sign.
            public static BigNumber operator -(BigNumber a, BigNumber b) => FromBigInteger(a.ToBigInteger() - b.ToBigInteger());

            public static BigNumber operator %(BigNumber a, BigNumber b) => FromBigInteger(a.ToBigInteger() % b.ToBigInteger());

            public static uint operator %(BigNumber a, uint b) => (uint)(a.ToBigInteger() % b);

            public static BigNumber operator <<(BigNumber a, int shift) => FromBigInteger(a.ToBigInteger() << shift);

            public static BigNumber operator >>(BigNumber a, int shift) => FromBigInteger(a.ToBigInteger() >> shift);

            /// <summary>
            /// Modular power: this to the exponent, modulo modulus.
            /// </summary>
            public BigNumber ModPow(BigNumber exponent, BigNumber modulus)
            {
                return FromBigInteger(BigInteger.ModPow(ToBigInteger(), exponent.ToBigInteger(), modulus.ToBigInteger()));
            }

            /// <summary>
            /// Remainder of this divided by other.
            /// </summary>
            public BigNumber Modulo(BigNumber other)
            {
                return this % other;
            }

            /// <summary>
            /// Big-endian bytes without leading zeros; zero gives a single zero byte.
            /// </summary>
            public byte[] ToByteArray()
            {
                byte[] bytes = ToBigInteger().ToByteArray();
                int length = bytes.Length;
                while (length > 1 && bytes[length - 1] == 0)
                {
                    length--;
                }
                byte[] result = new byte[length];
                for (int index = 0; index < length; index++)
                {
                    result[index] = bytes[length - 1 - index];
                }
                return result;
            }

            /// <summary>
            /// Drops zero digits above the highest non-zero one from Length.
            /// </summary>
            public void Normalize()
            {
                while (Length > 1 && ((uint[])Digits)[Length - 1] == 0)
                {
                    Length--;
                }
            }

            // A copy of a digit array.
            internal static object CopyDigits(object digits)
            {
                return ((Array)digits).Clone();
            }

            internal BigInteger ToBigInteger()
            {
                // The extra zero byte on top keeps the value positive.
                byte[] bytes = new byte[Length * 4 + 1];
                Buffer.BlockCopy((uint[])Digits, 0, bytes, 0, (int)Length * 4);
                return new BigInteger(bytes);
            }

            internal static BigNumber FromBigInteger(BigInteger value)
            {
                if (value.Sign < 0)
                {
                    throw new ArithmeticException();
                }
                byte[] bytes = value.ToByteArray();
                BigNumber result = new BigNumber(ComputeResult.Positive, (uint)(bytes.Length + 3) / 4);
                Buffer.BlockCopy(bytes, 0, (uint[])result.Digits, 0, bytes.Length);
                result.Normalize();
                return result;
            }
        }

        /// <summary>
        /// Arithmetic modulo a fixed modulus.
        /// </summary>
        internal sealed class BigNumberOperation
        {
            private readonly BigNumber modulus;

            public BigNumberOperation(BigNumber modulus)
            {
                this.modulus = modulus;
            }

            /// <summary>
            /// (a - b) mod modulus, brought into [0, modulus) when b is the larger.
            /// </summary>
            public BigNumber Subtract(BigNumber a, BigNumber b)
            {
                BigInteger value = (a.ToBigInteger() - b.ToBigInteger()) % modulus.ToBigInteger();
                return BigNumber.FromBigInteger(value.Sign < 0 ? value + modulus.ToBigInteger() : value);
            }
        }

        private sealed partial class DynamicMath
        {
            /// <summary>
            /// Compares first with second.
            /// </summary>
            public static ComputeResult Compare(object first, object second)
            {
                return (ComputeResult)Math.Sign(((BigNumber)first).ToBigInteger().CompareTo(((BigNumber)second).ToBigInteger()));
            }

            /// <summary>
            /// Division with remainder: element 0 is the quotient and element 1 the remainder.
            /// </summary>
            public static BigNumber[] Divide(object dividend, object divisor)
            {
                BigInteger remainder;
                BigInteger quotient = BigInteger.DivRem(((BigNumber)dividend).ToBigInteger(), ((BigNumber)divisor).ToBigInteger(), out remainder);
                return new BigNumber[2] { BigNumber.FromBigInteger(quotient), BigNumber.FromBigInteger(remainder) };
            }

            // The same division by a single digit.
            public static BigNumber[] DivideByDigit(object dividend, uint divisor)
            {
                return Divide(dividend, (BigNumber)divisor);
            }
        }
    }
}
