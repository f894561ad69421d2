// Plain stand-in of the host application as add-ins see it: language, product, journal, analytics, document events.
using System;
using System.IO;
using System.Linq;
using Autodesk.ADPDesktopSDK.Facets;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.ApplicationServices
{
    public enum LanguageType
    {
        English_USA, English_GB, German, Spanish, French, Italian, Dutch, Chinese_Simplified, Chinese_Traditional,
        Japanese, Korean, Russian, Czech, Polish, Hungarian, Brazilian_Portuguese
    }

    public enum ProductType
    {
        Revit,
        RevitLT
    }

    public partial class Application
    {
        public ProductType Product { get; set; } = ProductType.Revit;

        public void WriteJournalComment(string comment, bool timeStamp)
        {
            StandInHost.Log.Add("journal: " + comment);
        }
    }

    /// <summary>The application an add-in gets at startup, before any document is open.</summary>
    public class ControlledApplication
    {
        public LanguageType Language { get; set; } = LanguageType.English_USA;

        /// <summary>The journal the host is writing; its folder is where the host looks for its debug settings.</summary>
        public string RecordingJournalFilename { get; set; } = Path.Combine(Path.GetTempPath(), "Journals", "journal.0001.txt");

        public string CurrentUsersAddinsDataFolderPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AddinsData");

        /// <summary>Raised by the host after each change committed to a document.</summary>
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;

        public void WriteJournalComment(string comment, bool timeStamp)
        {
            StandInHost.Log.Add("journal: " + comment);
        }

        /// <summary>Sends the analytics event of the add-in; the host logs what it sends.</summary>
        public void SendAdpData(AddInId addInId, Core core)
        {
            string facets = string.Concat(core.Facets.OfType<Component>().Select(c => " " + c.ComponentType + " " + c.ComponentName
                + string.Concat(c.Attributes.Select(a => " " + a.Key + "=" + a.Value))));
            StandInHost.Log.Add("analytics: " + core.Scope + " " + core.Type + facets);
        }

        internal int RaiseDocumentChanged(Document document)
        {
            Delegate[] handlers = DocumentChanged?.GetInvocationList() ?? Array.Empty<Delegate>();
            DocumentChanged?.Invoke(this, new DocumentChangedEventArgs(document));
            return handlers.Length;
        }
    }
}

namespace Autodesk.Revit.DB
{
    /// <summary>Names an add-in.</summary>
    public class AddInId
    {
        public AddInId(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; }
    }
}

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
}
