// Stand-in for the big-number class that shipped beside SharewareLock (outside code, not to be had
// here). It holds only the members SharewareLock calls and hands the arithmetic on to
// System.Numerics.BigInteger.
using System;
using System.Globalization;

public class BigInteger
{
    private readonly System.Numerics.BigInteger _value;

    private BigInteger(System.Numerics.BigInteger value)
    {
        _value = value;
    }

    public BigInteger(BigInteger other)
    {
        _value = other._value;
    }

    /// <summary>
    /// Reads the digits in radix 10 or 16; other characters throw FormatException.
    /// </summary>
    public BigInteger(string digits, int radix)
    {
        if (radix == 16)
            _value = System.Numerics.BigInteger.Parse("0" + digits, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
        else if (radix == 10)
            _value = System.Numerics.BigInteger.Parse(digits, NumberStyles.None, CultureInfo.InvariantCulture);
        else
            throw new ArgumentOutOfRangeException("radix");
    }

    public static explicit operator BigInteger(int value)
    {
        return new BigInteger(new System.Numerics.BigInteger(value));
    }

    public BigInteger modPow(BigInteger exp, BigInteger modulus)
    {
        return new BigInteger(System.Numerics.BigInteger.ModPow(_value, exp._value, modulus._value));
    }

    /// <summary>
    /// The inverse by the extended Euclidean algorithm; throws ArithmeticException when there is none.
    /// </summary>
    public BigInteger modInverse(BigInteger modulus)
    {
        System.Numerics.BigInteger r0 = modulus._value, r1 = System.Numerics.BigInteger.Remainder(_value, modulus._value);
        System.Numerics.BigInteger t0 = 0, t1 = 1;
        if (r1.Sign < 0)
            r1 += modulus._value;
        while (!r1.IsZero)
        {
            System.Numerics.BigInteger q = System.Numerics.BigInteger.Divide(r0, r1);
            System.Numerics.BigInteger r2 = r0 - q * r1, t2 = t0 - q * t1;
            r0 = r1; r1 = r2; t0 = t1; t1 = t2;
        }
        if (!r0.IsOne)
            throw new ArithmeticException("No inverse.");
        return new BigInteger(t0.Sign < 0 ? t0 + modulus._value : t0);
    }

    public string ToHexString()
    {
        string hex = _value.ToString("X", CultureInfo.InvariantCulture).TrimStart('0');
        return hex.Length == 0 ? "0" : hex;
    }

    /// <summary>
    /// The low 32 bits.
    /// </summary>
    public int IntValue()
    {
        return unchecked((int)(uint)(_value & uint.MaxValue));
    }

    public override string ToString()
    {
        return _value.ToString(CultureInfo.InvariantCulture);
    }

    public static BigInteger operator +(BigInteger a, BigInteger b) { return new BigInteger(a._value + b._value); }
    public static BigInteger operator *(BigInteger a, BigInteger b) { return new BigInteger(a._value * b._value); }
    public static BigInteger operator /(BigInteger a, BigInteger b) { return new BigInteger(a._value / b._value); }
    public static BigInteger operator %(BigInteger a, BigInteger b) { return new BigInteger(a._value % b._value); }
    public static bool operator >(BigInteger a, BigInteger b) { return a._value > b._value; }
    public static bool operator <(BigInteger a, BigInteger b) { return a._value < b._value; }
}
