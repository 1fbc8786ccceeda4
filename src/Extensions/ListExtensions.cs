/*
 * Adds params-style appending to List<T>, and converts lists of IXElementable items to and from
 * one XML element with a child per item.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Eltaro.Xml.Linq;

namespace Eltaro.Extensions.ListExtensions
{
    public static class ListExtensions
    {
        /// <summary>
        /// Add one or more elements
        /// </summary>
        public static void Add<T>(this List<T> list, params T[] items) => list.AddRange(items);

        public static XElement ToXElement<T>(this List<T> list, XName name) where T : IXElementable
        {
            XElement root = new XElement(name);
            // Children follow list order, each built by the item's own ToXElement.
            foreach (T item in list)
                root.Add(item.ToXElement());
            return root;
        }

        public static void FromXElement<T>(this List<T> list, XElement element) where T : IXElementable, new()
        {
            if (list == null)
                list = new List<T>();
            else
                list.Clear();
            // Each direct child becomes a new T, filled by its own FromXElement and appended in
            // document order.
            foreach (XElement itemElement in element.Elements())
            {
                T item = new T();
                item.FromXElement(itemElement);
                list.Add(item);
            }
        }
    }
}
