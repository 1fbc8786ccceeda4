/*
 * Writes two books into a "books" element with the list extension and prints it. It then reads
 * that element into an empty list and prints each title. Last, it prints a string passed through
 * the HTML special-character conversion.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Eltaro.Extensions.ListExtensions;
using Eltaro.Extensions.StringExtensions;
using Eltaro.Xml.Linq;

namespace Example
{
    public class Book : IXElementable
    {
        public string Title { get; set; }

        /// <summary>
        /// The title goes into a "title" attribute, and FromXElement reads that same name, so a
        /// rename must change both.
        /// </summary>
        public XElement ToXElement() => new XElement("book", new XAttribute("title", Title));

        /// <summary>
        /// Casting a missing attribute to string gives null, so an element without "title" leaves
        /// Title null.
        /// </summary>
        public void FromXElement(XElement element) => Title = (string)element.Attribute("title");
    }

    public static class Program
    {
        public static void Main()
        {
            var books = new List<Book> { new Book { Title = "Candide" }, new Book { Title = "Zadig" } };
            XElement element = books.ToXElement("books");
            Console.WriteLine(element);

            var read = new List<Book>();
            read.FromXElement(element);
            foreach (Book book in read)
                Console.WriteLine("Read back: " + book.Title);

            Console.WriteLine("Bonjour à tous & à bientôt".Convert_HTMLSpecialCaracters());
        }
    }
}
