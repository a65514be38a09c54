using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Elrevia.Delphi;
using Xunit;

namespace Backend.Tests.Framework.Lib
{
    /// <summary>
    /// 001's Delphi runtime types (Text files, Currency, TDateTime and the byte comparisons of the
    /// System unit), called through their public calls as compiled Delphi code calls them.
    /// </summary>
    public class FrameworkDelphiTests
    {
        /// <summary>Write(X:Width:Prec) of a float writes it with Prec decimals, right-aligned in Width
        /// characters.</summary>
        [Fact]
        public void TextWriteFloat_WritesFixedDecimalsPaddedToTheWidth()
        {
            CultureInfo LCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                StringWriter LOut = new StringWriter();
                Text LText = new Text();
                LText.Mode = 55218;
                LText.Writer = LOut;

                LText.WriteFloat(3.14159, 8, 2);

                Assert.Equal("    3.14", LOut.ToString());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = LCulture;
            }
        }

        /// <summary>A product of two amounts that fits the currency range is given, truncated to four
        /// decimals; one that does not fit throws OverflowException.</summary>
        [Fact]
        public void CurrencyMultiply_GivesEveryProductInRangeAndThrowsOnlyPastIt()
        {
            Currency LAmount = 500000;

            Assert.Equal(250000000000m, (decimal)(LAmount * LAmount));
            Assert.Equal(0.0004m, (decimal)((Currency)1.5m * (Currency)0.0003m));
            Assert.Throws<OverflowException>(() => (Currency)10000000000L * (Currency)10000000000L);
        }

        /// <summary>The generic conversion of a TDateTime to a number gives the same value as its own
        /// numeric conversions (the OLE date number), while DateTime and string keep their values.</summary>
        [Fact]
        public void TDateTimeToType_ConvertsToNumbersAsItsOwnConversionsDo()
        {
            TDateTime LDate = new TDateTime(45000.5);
            IConvertible LConvertible = LDate;

            Assert.Equal(45000.5, LConvertible.ToType(typeof(double), CultureInfo.InvariantCulture));
            Assert.Equal(45000, LConvertible.ToType(typeof(int), CultureInfo.InvariantCulture));
            Assert.Equal((DateTime)LDate, LConvertible.ToType(typeof(DateTime), CultureInfo.InvariantCulture));
            Assert.Equal(LConvertible.ToString(CultureInfo.InvariantCulture),
                LConvertible.ToType(typeof(string), CultureInfo.InvariantCulture));
        }

        /// <summary>CompareBytesSized compares at most Size bytes: arrays equal up to the limit are
        /// equal, and a shorter array that is a prefix of the other comes first.</summary>
        [Fact]
        public void CompareBytesSized_EqualArraysWithinTheLimitAreEqual()
        {
            byte[] LLeft = new byte[] { 1, 2, 3 };
            byte[] LRight = new byte[] { 1, 2, 3 };

            Assert.Equal(0, Elrevia.Delphi.Units.System.CompareBytesSized(LLeft, LRight, 3));
            Assert.Equal(0, Elrevia.Delphi.Units.System.CompareBytesSized(LLeft, LRight, 10));
            Assert.Equal(0, Elrevia.Delphi.Units.System.CompareBytesSized(new byte[] { 1, 2, 9 }, LRight, 2));
            Assert.Equal(-1, Elrevia.Delphi.Units.System.CompareBytesSized(new byte[] { 1, 2 }, LRight, 10));
        }

        /// <summary>A short string of the greatest length assigned into a null destination is copied
        /// whole, its length byte first.</summary>
        [Fact]
        public void AssignShortString_MaximalSourceIntoNullDestinationIsCopiedWhole()
        {
            byte[] LSource = new byte[256];
            for (int I = 1; I < LSource.Length; I++)
                LSource[I] = (byte)'a';
            LSource[0] = 255;
            byte[] LAnsi = null;
            byte[] LShort = null;

            Elrevia.Delphi.Units.System.AssignAnsiString(ref LAnsi, LSource);
            Elrevia.Delphi.Units.System.AssignShortString(ref LShort, LSource);

            Assert.Equal(LSource, LAnsi);
            Assert.Equal(LSource, LShort);
        }

        /// <summary>SeekEoln at the end of the input, after trailing blanks, is true.</summary>
        [Fact]
        public void TextSeekEoln_IsTrueAtTheEndOfTheInput()
        {
            Text LText = new Text();
            LText.Mode = 55217;
            LText.Reader = new StringReader("  ");

            Assert.True(LText.SeekEoln());
        }

        /// <summary>An empty set (null) equals a set of zero bytes and no set with an element in it,
        /// on either side.</summary>
        [Fact]
        public void BytesEqual_EmptySetEqualsOnlyASetWithoutElements()
        {
            Assert.True(Elrevia.Delphi.Units.System.BytesEqual(null, new byte[] { 0, 0 }, 2));
            Assert.True(Elrevia.Delphi.Units.System.BytesEqual(new byte[] { 0, 0 }, null, 2));
            Assert.False(Elrevia.Delphi.Units.System.BytesEqual(null, new byte[] { 0, 4 }, 2));
        }

        /// <summary>Copying up to a nul from a start copies at most the N bytes or characters counted
        /// from the start when no nul comes before them.</summary>
        [Fact]
        public void CopyUntilNul_CopiesAtMostNFromTheStart()
        {
            Assert.Equal(new byte[] { 2, 3 },
                Elrevia.Delphi.Units.System.CopyBytesUntilNul(new byte[] { 1, 2, 3, 4 }, 1, 2));
            Assert.Equal("bc", Elrevia.Delphi.Units.System.CopyCharsToStringNul("abcd".ToCharArray(), 1, 2));
        }
    }
}
