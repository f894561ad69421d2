// Plain stand-in of the exporter's documents and their direct links to the renderer: a link syncs one 3D view;
// a sync records the view and the number of elements sent, and auto sync sends again when the document changed.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace DatasmithRevitExporter
{
    public class FDocument
    {
        private static readonly Dictionary<Document, FDocument> s_documents = new Dictionary<Document, FDocument>();

        private FDocument(Document document)
        {
            RevitDoc = document;
        }

        /// <summary>The document of the view the user works in; null when none was set.</summary>
        public static FDocument ActiveDocument { get; private set; }

        public Document RevitDoc { get; }
        public List<FDirectLink> DirectLinkInstances { get; } = new List<FDirectLink>();
        public FDirectLink ActiveDirectLinkInstance { get; private set; }

        public static void SetActiveDocument(Document document)
        {
            if (!s_documents.TryGetValue(document, out FDocument exported))
            {
                s_documents.Add(document, exported = new FDocument(document));
            }
            ActiveDocument = exported;
        }

        /// <summary>Drops the document with its direct links.</summary>
        public static void Destroy(Document document)
        {
            if (s_documents.Remove(document, out FDocument exported))
            {
                exported.DisableActiveDirectInstance();
                exported.DirectLinkInstances.Clear();
                if (ActiveDocument == exported)
                {
                    ActiveDocument = null;
                }
            }
        }

        internal static void DestroyAll()
        {
            foreach (Document document in s_documents.Keys.ToList())
            {
                Destroy(document);
            }
        }

        /// <summary>Makes the link of the view the active one, setting one up when the view has none.</summary>
        public void SetActiveDirectLinkInstance(View3D view)
        {
            ActiveDirectLinkInstance = DirectLinkInstances.FirstOrDefault(link => link.SyncViewId == view.Id);
            if (ActiveDirectLinkInstance == null)
            {
                DirectLinkInstances.Add(ActiveDirectLinkInstance = new FDirectLink(this, view));
                DatasmithRevitApplication.Messages.Add("Direct link set up for view '" + view.Name + "'");
            }
        }

        public void DisableActiveDirectInstance()
        {
            if (ActiveDirectLinkInstance != null)
            {
                DatasmithRevitApplication.Messages.Add("Direct link of view '" + ActiveDirectLinkInstance.SyncView.Name + "' disabled");
                ActiveDirectLinkInstance = null;
            }
        }
    }

    public class FDirectLink
    {
        private readonly FDocument m_document;
        private string m_lastSynced;

        internal FDirectLink(FDocument document, View3D view)
        {
            m_document = document;
            SyncView = view;
        }

        public bool bAutoSync;

        public View3D SyncView { get; private set; }
        public ElementId SyncViewId => SyncView.Id;

        public void ChangeSyncView(View3D view)
        {
            if (view.Id != SyncViewId)
            {
                DatasmithRevitApplication.Messages.Add("Direct link moved from view '" + SyncView.Name + "' to '" + view.Name + "'");
                SyncView = view;
                m_lastSynced = null;
            }
        }

        /// <summary>With auto sync on, sends the active link's view again when its document changed since the last sync.</summary>
        public static void OnApplicationIdle()
        {
            FDirectLink link = FDocument.ActiveDocument?.ActiveDirectLinkInstance;
            if (link != null && link.bAutoSync && link.State() != link.m_lastSynced)
            {
                link.Sync();
            }
        }

        internal void Sync()
        {
            m_lastSynced = State();
            int count = m_document.RevitDoc.Elements.Count(e => e is not View);
            DatasmithRevitApplication.Messages.Add("Synced view '" + SyncView.Name + "' (" + count + " elements, substitution "
                + (RenderingSubstitutionUtils.IsTwinmotionSubstitutionEnabled ? "on" : "off") + ")");
        }

        private string State() => string.Join(",", m_document.RevitDoc.Elements.Select(e => e.Id + ":" + e.Name));
    }
}
