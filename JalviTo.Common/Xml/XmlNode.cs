using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace JalviTo.Common.Xml
{
    /// <summary>
    /// A simple element tree: an element (or an attribute, which has no children or attributes).
    /// </summary>
    public class XmlNode
    {
        public string Name { get; private set; }
        /// <summary>
        /// An element's text content, or an attribute's value.
        /// </summary>
        public string Value { get; private set; }
        /// <summary>
        /// The child elements in document order; text, comments and whitespace are left out.
        /// </summary>
        public IList<XmlNode> ChildrenNodes { get; private set; }
        /// <summary>
        /// The attributes in document order.
        /// </summary>
        public IList<XmlNode> Attributes { get; private set; }

        /// <summary>
        /// Reads the document and returns its top-level elements (the declaration and comments are
        /// not counted).
        /// </summary>
        public static IList<XmlNode> Parse(XmlReader reader)
        {
            return XDocument.Load(reader).Elements().Select(Create).ToList();
        }

        private static XmlNode Create(XElement element)
        {
            return new XmlNode
            {
                Name = element.Name.LocalName,
                Value = element.Value,
                ChildrenNodes = element.Elements().Select(Create).ToList(),
                Attributes = element.Attributes().Select(x => new XmlNode
                {
                    Name = x.Name.LocalName,
                    Value = x.Value,
                    ChildrenNodes = new List<XmlNode>(),
                    Attributes = new List<XmlNode>()
                }).ToList()
            };
        }
    }
}
