// Plain stand-in of the external data manager's side of the Manage Links dialog: the host's other built-in commands,
// whether commands take many rows, and the host's own work for the dialog (editing, views, reference types).
using System;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public static partial class ExternalDataManagerCommands
    {
        public static partial class BuiltInExternalDataManagerCommands
        {
            public static readonly ExternalDataManagerCommandId Add = new ExternalDataManagerCommandId(new Guid("0e6b1a57-6c1d-4c43-8d2e-1f0a9b3c5d06"));
            public static readonly ExternalDataManagerCommandId PlaceInstance = new ExternalDataManagerCommandId(new Guid("0e6b1a57-6c1d-4c43-8d2e-1f0a9b3c5d07"));
            public static readonly ExternalDataManagerCommandId Import = new ExternalDataManagerCommandId(new Guid("0e6b1a57-6c1d-4c43-8d2e-1f0a9b3c5d08"));
            public static readonly ExternalDataManagerCommandId ManageWorksets = new ExternalDataManagerCommandId(new Guid("0e6b1a57-6c1d-4c43-8d2e-1f0a9b3c5d09"));
        }
    }

    public partial class ExternalDataManagerCommand
    {
        /// <summary>Whether the command runs on many rows at once.</summary>
        public bool SupportMultiItems { get; set; } = true;
    }

    public static partial class ExternalDataManagerUtils
    {
        /// <summary>Whether the user turned the host's old Manage Links dialog back on (StandInHost.OldManageLinksDialog).</summary>
        public static bool IsOldManageLinksDlgEnabled()
        {
            return StandInHost.OldManageLinksDialog;
        }

        public static bool IsLinkCommandDisabledInDocument(Document document)
        {
            return document.LinkCommandsDisabled;
        }

        /// <summary>Ends the edit in progress; each change to the in-memory document is final at once, so none is pending.</summary>
        public static void CompleteDocEditing(Document document)
        {
        }

        /// <summary>Redraws every view of the document.</summary>
        public static void UpdateAllViews(Document document)
        {
            foreach (View view in document.Elements.OfType<View>())
            {
                StandInHost.Log.Add("redraw: " + view.Name);
            }
        }

        /// <summary>Makes the host's link an overlay or an attachment; the host logs it.</summary>
        public static void OnReferenceTypeChanged(Document document, long rowId, string referenceType)
        {
            Element element = document.GetElement(new ElementId(rowId));
            if (element != null)
            {
                StandInHost.Log.Add("reference type: " + element.Name + ": " + referenceType);
            }
        }
    }
}
