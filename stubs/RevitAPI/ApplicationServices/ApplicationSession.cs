// Plain stand-in of the host application's session: the user's library paths, the journal, the creation factory,
// the document the host shows, the add-in command bindings and the events of documents and views.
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

        public Creation.Application Create { get; } = new Creation.Application();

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

        internal void RaiseDocumentClosing(Document document) => DocumentClosing?.Invoke(this, new DocumentClosingEventArgs(document));

        internal void RaiseDocumentSavedAs(Document document) => DocumentSavedAs?.Invoke(this, new DocumentSavedAsEventArgs(document));

        internal void RaiseViewActivated(ViewActivatedEventArgs args) => ViewActivated?.Invoke(new UIApplication(this), args);

        internal void RaiseIdling() => Idling?.Invoke(new UIApplication(this), new IdlingEventArgs());
    }

    /// <summary>The application as an add-in sees it while the host starts it.</summary>
    public class ControlledApplication
    {
        private readonly Application m_application;

        internal ControlledApplication(Application application)
        {
            m_application = application;
        }

        /// <summary>The id the host gave the add-in it starts.</summary>
        public AddInId ActiveAddInId { get; } = new AddInId(Guid.NewGuid());

        public event EventHandler<DocumentClosingEventArgs> DocumentClosing
        {
            add => m_application.DocumentClosing += value;
            remove => m_application.DocumentClosing -= value;
        }

        public event EventHandler<DocumentSavedAsEventArgs> DocumentSavedAs
        {
            add => m_application.DocumentSavedAs += value;
            remove => m_application.DocumentSavedAs -= value;
        }

        public IDictionary<string, string> GetLibraryPaths() => m_application.GetLibraryPaths();

        public void SetLibraryPaths(IDictionary<string, string> paths) => m_application.SetLibraryPaths(paths);

        public void WriteJournalComment(string comment, bool timeStamp) => m_application.WriteJournalComment(comment, timeStamp);
    }
}
