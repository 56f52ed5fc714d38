/*
 * Checks checked numeric conversion through CastTo and the rounding rules of DoubleExt for double
 * and float values.
 */
using System;
using Xunit;

namespace Obravel.Extentions.Tests
{
    /// <summary>
    /// Тесты <see cref="CastTo{T}" /> и <see cref="DoubleExt" />
    /// </summary>
    public class ConversionTests
    {
        [Fact]
        public void CastToConvertsCheckedWithCachedCaster()
        {
            Assert.Equal(42L, CastTo<long>.From(42));
            // 300 is outside the byte range 0 to 255, so the checked conversion must throw, while
            // 200 fits.
            Assert.Throws<OverflowException>(() => CastTo<byte>.From(300));
            Assert.Equal((byte)200, CastTo<byte>.From(200));
        }

        [Fact]
        public void RoundGivesAtLeastOneForPositiveAndZeroOtherwise()
        {
            Assert.Equal(1, 0.1.Round());
            Assert.Equal(3, 2.6.Round());
            // The midpoint 2.5 gives 2, not 3, while 2.6 gives 3.
            Assert.Equal(2, 2.5.Round());
            Assert.Equal(1, 0.2f.Round());
            Assert.Equal(0, 0.0.Round());
            // Negative values and NaN give 0 rather than a negative or undefined result.
            Assert.Equal(0, (-3.7).Round());
            Assert.Equal(0, (-0.5f).Round());
            Assert.Equal(0, double.NaN.Round());
        }
    }
}
