// Plain stand-in of the host's document: an in-memory store of elements (link types, placed instances, views).
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        private readonly SortedDictionary<ElementId, Element> m_elements = new SortedDictionary<ElementId, Element>();
        private long m_lastId;

        /// <param name="pathName">Where the document is saved; empty for a document never saved.</param>
        public Document(string pathName)
        {
            PathName = pathName ?? "";
        }

        public string PathName { get; private set; }

        /// <summary>The project's shared position: what takes its coordinates to the shared ones.</summary>
        public Transform ProjectPosition { get; set; } = Transform.Identity;

        public View ActiveView { get; set; }

        public IEnumerable<Element> Elements => m_elements.Values;

        /// <summary>Stores the element under the next free id and returns that id.</summary>
        public ElementId AddElement(Element element)
        {
            element.Id = new ElementId(++m_lastId);
            element.Document = this;
            m_elements.Add(element.Id, element);
            return element.Id;
        }

        public Element GetElement(ElementId id)
        {
            return id != null && m_elements.TryGetValue(id, out Element element) ? element : null;
        }

        internal void RemoveElement(ElementId id)
        {
            m_elements.Remove(id);
        }
    }

    public partial class Element
    {
        public ElementId Id { get; internal set; }
        public Document Document { get; internal set; }
        public string Name { get; set; }
    }

    public partial class View : Element
    {
        /// <summary>The elements the view was last zoomed to, by UIDocument.ShowElements.</summary>
        public ICollection<ElementId> ShownElementIds { get; internal set; } = new SortedSet<ElementId>();
    }
}
