// Plain stand-in of the host application as add-ins see it while the host starts them: language, product, journal,
// library paths, analytics and the events of documents (those of the application the host runs).
using System;
using System.Collections.Generic;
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

    /// <summary>The application an add-in gets at startup, before any document is open.</summary>
    public class ControlledApplication
    {
        private readonly Application m_application;

        internal ControlledApplication(Application application)
        {
            m_application = application;
        }

        /// <summary>The id the host gave the add-in it starts.</summary>
        public AddInId ActiveAddInId { get; } = new AddInId(Guid.NewGuid());

        public LanguageType Language { get; set; } = LanguageType.English_USA;

        /// <summary>The journal the host is writing; its folder is where the host looks for its debug settings.</summary>
        public string RecordingJournalFilename { get; set; } = Path.Combine(Path.GetTempPath(), "Journals", "journal.0001.txt");

        public string CurrentUsersAddinsDataFolderPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AddinsData");

        /// <summary>Raised by the host after each change committed to a document.</summary>
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged
        {
            add => m_application.DocumentChanged += value;
            remove => m_application.DocumentChanged -= value;
        }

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

        /// <summary>Sends the analytics event of the add-in; the host logs what it sends.</summary>
        public void SendAdpData(AddInId addInId, Core core)
        {
            string facets = string.Concat(core.Facets.OfType<Component>().Select(c => " " + c.ComponentType + " " + c.ComponentName
                + string.Concat(c.Attributes.Select(a => " " + a.Key + "=" + a.Value))));
            StandInHost.Log.Add("analytics: " + core.Scope + " " + core.Type + facets);
        }
    }
}
