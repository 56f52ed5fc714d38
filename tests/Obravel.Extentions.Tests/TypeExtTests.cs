/*
 * Checks that GetCachedProperties finds the instance properties of a type that carry a given
 * attribute, whatever their visibility, returns the same PropertyInfo on repeated calls, and can
 * read and write values through the cached entries.
 */
using System.ComponentModel;
using System.Linq;
using Xunit;

namespace Obravel.Extentions.Tests
{
    /// <summary>
    /// Тесты <see cref="TypeExt" /> и <see cref="CachedProperty{T}" />
    /// </summary>
    public class TypeExtTests
    {
        /// <summary>
        /// Item covers the cases to filter: a public and a private property with attributes, a
        /// property with none, and a static one with an attribute.
        /// </summary>
        private class Item
        {
            [Description("public")]
            public int Public { get; set; }

            [Description("private")]
            [Category("hidden")]
            private string Private { get; set; }

            public int Plain { get; set; }

            [Description("static")]
            public static int Static { get; set; }
        }

        [Fact]
        public void CachedPropertiesFindAttributedInstancePropertiesAndAccessThem()
        {
            var first = typeof(Item).GetCachedProperties<DescriptionAttribute>();
            var second = typeof(Item).GetCachedProperties<DescriptionAttribute>();
            var categories = typeof(Item).GetCachedProperties<CategoryAttribute>();

            // Only Public and Private qualify, because Plain lacks the attribute and Static is not
            // an instance property. The names are sorted because the order is not part of the
            // contract.
            Assert.Equal(new[] { "Private", "Public" }, first.Select(p => p.PropertyInfo.Name).OrderBy(n => n));
            Assert.Equal(first.Select(p => p.PropertyInfo), second.Select(p => p.PropertyInfo));
            Assert.Equal("hidden", Assert.Single(categories).AttributeT.Category);

            var item = new Item();
            var property = second.Single(p => p.AttributeT.Description == "private");
            // Setting and reading back the private property shows that the cached accessors reach
            // non-public members.
            property.SetValue(item, "secret");
            Assert.Equal("secret", property.GetValue(item));
            // The typed AttributeT and the untyped Attribute are the same object.
            Assert.Same(property.AttributeT, property.Attribute);
        }
    }
}
