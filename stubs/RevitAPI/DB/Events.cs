// Plain stand-in of the host's document events: what a closing or saved-as document tells its handlers.
namespace Autodesk.Revit.DB.Events
{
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
