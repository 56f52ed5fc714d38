/*
 * Checks the EnumExt helpers: listing enum values, strict and tolerant parsing, and lookups in
 * both directions through DescriptionAttribute. Color mixes members with and without descriptions.
 * Size has a byte base type, so numeric input can fall outside its range.
 */
using System;
using System.ComponentModel;
using Xunit;

namespace Obravel.Extentions.Tests
{
    /// <summary>
    /// Тесты <see cref="EnumExt" />
    /// </summary>
    public class EnumExtTests
    {
        public enum Color
        {
            [Description("Красный")]
            Red,
            Green,
            [Description("Синий")]
            Blue
        }

        public enum Size : byte
        {
            Small,
            Large
        }

        [Fact]
        public void ElementsGiveValuesAndGenericOneIsACopy()
        {
            Color[] first = EnumExt.Elements<Color>();
            // Changing the first returned array must not affect the next call, so each call has to
            // return a fresh copy.
            first[0] = Color.Blue;

            Assert.Equal(new[] { Color.Red, Color.Green, Color.Blue }, EnumExt.Elements<Color>());
            Assert.Equal(new[] { Color.Red, Color.Green, Color.Blue }, EnumExt.Elements(typeof(Color)));
            Assert.Throws<ArgumentException>(() => EnumExt.Elements(typeof(int)));
        }

        [Fact]
        public void ParseToEnumTakesNamesAndAnyNumber()
        {
            Assert.Equal(Color.Green, "Green".ParseToEnum<Color>());
            Assert.Equal(Color.Blue, "2".ParseToEnum<Color>());
            // ParseToEnum accepts any number, even one that names no member.
            Assert.Equal((Color)999, "999".ParseToEnum<Color>());
            Assert.Throws<Exception>(() => "Purple".ParseToEnum<Color>());
            // Name matching is case-sensitive. Assert.Throws requires the exact type, so failures
            // throw plain Exception.
            Assert.Throws<Exception>(() => "green".ParseToEnum<Color>());
            Assert.Throws<ArgumentNullException>(() => "".ParseToEnum<Color>());
        }

        [Fact]
        public void TryParseToEnumRefusesUndefinedNamesAndNumbers()
        {
            Color color;
            Assert.True("Blue".TryParseToEnum(out color));
            Assert.Equal(Color.Blue, color);
            Assert.True("1".TryParseToEnum(out color));
            Assert.Equal(Color.Green, color);

            // A failed parse returns false and leaves the out value at default, here Red.
            Assert.False("999".TryParseToEnum(out color));
            Assert.Equal(default(Color), color);
            Assert.False("Purple".TryParseToEnum(out color));
            Assert.False("".TryParseToEnum(out color));

            Size size;
            Assert.True("1".TryParseToEnum(out size));
            Assert.Equal(Size.Large, size);
            // 2 fits in a byte but is undefined, and 300 overflows a byte; both are refused.
            Assert.False("2".TryParseToEnum(out size));
            Assert.False("300".TryParseToEnum(out size));
        }

        [Fact]
        public void DescriptionGoesBothWays()
        {
            Assert.Equal("Синий", Color.Blue.GetDescription());
            Assert.Null(Color.Green.GetDescription());
            // A member with no description and an undefined value both give null.
            Assert.Null(((Color)999).GetDescription());

            Assert.Equal(Color.Blue, EnumExt.GetValueFromDescription<Color>("Синий"));
            // Green has no description and is found by its name. Blue has a description, so "Blue"
            // matches nothing, and the expected result is Red, the zero value.
            Assert.Equal(Color.Green, EnumExt.GetValueFromDescription<Color>("Green"));
            Assert.Equal(Color.Red, EnumExt.GetValueFromDescription<Color>("Blue"));
            // A type argument that is not an enum throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => EnumExt.GetValueFromDescription<int>("1"));
        }
    }
}
