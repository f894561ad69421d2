// Plain stand-in of the host application's session: the product, the user's library paths, the journal, the creation
// factory, the document the host shows, the add-in command bindings and the events of documents and views.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        private Dictionary<string, string> m_libraryPaths = new Dictionary<string, string>();

        public ProductType Product { get; set; } = ProductType.Revit;

        public Creation.Application Create { get; } = new Creation.Application();

        /// <summary>Raised by the host after each change committed to a document.</summary>
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;
        public event EventHandler<DocumentClosingEventArgs> DocumentClosing;
        public event EventHandler<DocumentSavedAsEventArgs> DocumentSavedAs;

        internal event EventHandler<ViewActivatedEventArgs> ViewActivated;
        internal event EventHandler<IdlingEventArgs> Idling;

        /// <summary>The document the host shows; null when none is open.</summary>
        internal Document ActiveDocument { get; set; }

        /// <summary>The add-ins' bindings of the host's commands, by command id.</summary>
        internal Dictionary<uint, AddInCommandBinding> CommandBindings { get; } = new Dictionary<uint, AddInCommandBinding>();

        /// <summary>The user's library folders by name (a copy).</summary>
        public IDictionary<string, string> GetLibraryPaths() => new Dictionary<string, string>(m_libraryPaths);

        public void SetLibraryPaths(IDictionary<string, string> paths) => m_libraryPaths = new Dictionary<string, string>(paths);

        public void WriteJournalComment(string comment, bool timeStamp) => StandInHost.Log.Add("journal: " + comment);

        /// <returns>How many add-in handlers heard the change.</returns>
        internal int RaiseDocumentChanged(Document document)
        {
            Delegate[] handlers = DocumentChanged?.GetInvocationList() ?? Array.Empty<Delegate>();
            DocumentChanged?.Invoke(this, new DocumentChangedEventArgs(document));
            return handlers.Length;
        }

        internal void RaiseDocumentClosing(Document document) => DocumentClosing?.Invoke(this, new DocumentClosingEventArgs(document));

        internal void RaiseDocumentSavedAs(Document document) => DocumentSavedAs?.Invoke(this, new DocumentSavedAsEventArgs(document));

        internal void RaiseViewActivated(ViewActivatedEventArgs args) => ViewActivated?.Invoke(new UIApplication(this), args);

        internal void RaiseIdling() => Idling?.Invoke(new UIApplication(this), new IdlingEventArgs());
    }
}
