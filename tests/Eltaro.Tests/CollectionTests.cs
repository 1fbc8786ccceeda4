/*
 * Tests the array and list extensions: creating and appending several items at once, and list
 * round trips through XML. The round trips use a private Item that stores its Name as element
 * text.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Eltaro.Extensions.ArrayExtensions;
using Eltaro.Extensions.ListExtensions;
using Eltaro.Xml.Linq;
using Xunit;

namespace Eltaro.Tests
{
    public class CollectionTests
    {
        private class Item : IXElementable
        {
            public string Name { get; set; }

            public XElement ToXElement() => new XElement("item", Name);

            public void FromXElement(XElement element) => Name = element.Value;
        }

        [Fact]
        public void ArrayCreateAndAdd()
        {
            // Create is called on an empty array only to reach the extension; the expected result
            // starts with 1, 2.
            int[] array = new int[0].Create(1, 2);

            // Add's return value is what gets compared: [1, 2] plus 3, 4 gives [1, 2, 3, 4].
            Assert.Equal(new[] { 1, 2, 3, 4 }, array.Add(3, 4));
        }

        [Fact]
        public void ListAddSeveralItems()
        {
            var list = new List<int> { 1 };
            list.Add(2, 3);

            Assert.Equal(new[] { 1, 2, 3 }, list);
        }

        [Fact]
        public void ListToXElementAndBack()
        {
            var list = new List<Item> { new Item { Name = "a" }, new Item { Name = "b" } };
            XElement element = list.ToXElement("items");
            var read = new List<Item>();
            read.FromXElement(element);

            // With formatting disabled, the comparison does not depend on indentation. Each list
            // item becomes one child, in list order.
            Assert.Equal("<items><item>a</item><item>b</item></items>", element.ToString(SaveOptions.DisableFormatting));
            Assert.Equal(new[] { "a", "b" }, read.ConvertAll(item => item.Name));
        }

        [Fact]
        public void FromXElementClearsTheList()
        {
            var list = new List<Item> { new Item { Name = "old" } };
            list.FromXElement(XElement.Parse("<items><item>new</item></items>"));

            // The "old" item must be gone, so reading replaces the list's contents instead of
            // appending to them.
            Assert.Equal("new", Assert.Single(list).Name);
        }
    }
}
