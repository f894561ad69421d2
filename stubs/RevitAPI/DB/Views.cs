// Plain stand-in of the host's views and element queries: 3D views, templates, printable views, and a collector
// that walks the document's elements by class or filter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class View
    {
        public View()
        {
            Category = Category.GetCategory(BuiltInCategory.OST_Views);
        }

        /// <summary>
        /// Both setters exist only here: in the host, IsTemplate and CanBePrinted are read-only.
        /// </summary>
        public bool IsTemplate { get; set; }

        public bool CanBePrinted { get; set; } = true;
    }

    public class View3D : View
    {
    }

    public abstract class ElementFilter
    {
        public abstract bool PassesFilter(Element element);
    }

    public class ElementCategoryFilter : ElementFilter
    {
        private readonly ElementId m_categoryId;

        public ElementCategoryFilter(BuiltInCategory category)
        {
            m_categoryId = new ElementId((long)category);
        }

        public override bool PassesFilter(Element element) => element.Category?.Id == m_categoryId;
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> m_elements;

        public FilteredElementCollector(Document document)
        {
            m_elements = document.Elements.ToList();
        }

        public FilteredElementCollector OfClass(Type type)
        {
            m_elements = m_elements.Where(type.IsInstanceOfType).ToList();
            return this;
        }

        /// <summary>
        /// Iterates even when no filter is applied, unlike the host's collector, which throws.
        /// </summary>
        public IEnumerator<Element> GetEnumerator() => m_elements.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
