using System.ComponentModel;
using System.Xml;

namespace Editor.Project
{
    /// <summary>
    /// Hands on where a project item is saved to or loaded from: a file for the project, and for
    /// each item inside it the XML element that holds its part.
    /// </summary>
    public sealed class XmlArguments : Arguments
    {
        private XmlElement element;
        private string fileName;

        public XmlElement Element
        {
            get { return this.element; }
        }

        public string FileName
        {
            get { return this.fileName; }
        }

        public XmlArguments(string fileName)
        {
            this.fileName = fileName;
        }

        public XmlArguments(XmlElement element)
        {
            this.element = element;
        }

        /// <summary>
        /// Returns the element that arguments hand on, or null when they hand on none.
        /// </summary>
        internal static XmlElement ElementOf(Arguments arguments)
        {
            XmlArguments xmlArguments = arguments as XmlArguments;
            return xmlArguments == null ? null : xmlArguments.Element;
        }

        /// <summary>
        /// Appends a new element to parent and returns it.
        /// </summary>
        internal static XmlElement AddChild(XmlElement parent, string name)
        {
            return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
        }

        /// <summary>
        /// Writes each variation as a variation element; an undefined one is written empty.
        /// </summary>
        internal static void WriteVariations(XmlElement parent, BindingList<Variation> variations)
        {
            foreach (Variation variation in variations)
                AddChild(parent, "variation").SetAttribute("normal", variation.Defined ? variation.Normal : string.Empty);
        }

        internal static BindingList<Variation> ReadVariations(XmlElement parent)
        {
            BindingList<Variation> variations = new BindingList<Variation>();
            foreach (XmlElement element in parent.SelectNodes("variation"))
                variations.Add(new Variation(element.GetAttribute("normal")));
            return variations;
        }
    }
}
