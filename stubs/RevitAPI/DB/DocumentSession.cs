// Plain stand-in of what the host keeps of a document beyond its elements: the application that shows it, its
// kind, categories and parameter bindings; saving it under another name and deleting elements (which runs the
// updaters triggered by the deletion).
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>The application that opened the document (StandInHost.OpenDocument); null before.</summary>
        public Application Application { get; internal set; }

        /// <summary>Whether the document is loaded as a link into another one.</summary>
        public bool IsLinked { get; set; }

        public Settings Settings { get; } = new Settings();

        public BindingMap ParameterBindings { get; } = new BindingMap();

        /// <summary>Saves the document under the path given and tells the add-ins (DocumentSavedAs).</summary>
        public void SaveAs(string filepath)
        {
            PathName = filepath;
            Application?.RaiseDocumentSavedAs(this);
        }

        /// <summary>Deletes the element, then runs the updaters whose triggers the deletion meets.</summary>
        /// <returns>The ids deleted: none when the document has no such element.</returns>
        public ICollection<ElementId> Delete(ElementId elementId)
        {
            Element element = GetElement(elementId);
            if (element == null)
            {
                return new List<ElementId>();
            }
            RemoveElement(elementId);
            if (ActiveView == element)
            {
                ActiveView = null;
            }
            UpdaterRegistry.ElementDeleted(this, element);
            return new List<ElementId> { elementId };
        }
    }

    public partial class Element
    {
        public Category Category { get; set; }

        public static ChangeType GetChangeTypeElementDeletion() => ChangeType.ElementDeletion;
    }

    public class ElementSet
    {
    }
}
