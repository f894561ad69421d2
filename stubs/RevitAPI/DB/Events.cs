// Plain stand-in of the host's document events: what a changed, closing or saved-as document tells its handlers.
using System;

namespace Autodesk.Revit.DB.Events
{
    public class DocumentChangedEventArgs : EventArgs
    {
        private readonly Document m_document;

        public DocumentChangedEventArgs(Document document)
        {
            m_document = document;
        }

        public Document GetDocument() => m_document;
    }

    public class DocumentClosingEventArgs
    {
        internal DocumentClosingEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }

    public class DocumentSavedAsEventArgs
    {
        internal DocumentSavedAsEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }
}
