using System.Xml.Linq;

namespace Eltaro.Xml.Linq
{
    /// <summary>
    /// An item that is written to and read back from an XElement
    /// </summary>
    public interface IXElementable
    {
        XElement ToXElement();

        /// <summary>
        /// Implementations set their state from an element shaped like the one ToXElement writes.
        /// </summary>
        void FromXElement(XElement element);
    }
}
