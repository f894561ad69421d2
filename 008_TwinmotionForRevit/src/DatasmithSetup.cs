/*
 * Runs the add-in's Datasmith start-up and wires the Revit hooks that keep a direct link bound to
 * a 3D view of the active document. Initialize calls InitializeDatasmith. A failure latches
 * FailedToInitialize so later calls return at once, while success subscribes view-activation,
 * document-closing, saved-as and idling handlers and registers a ViewDeleteUpdater triggered by
 * deleted view elements. The handlers route into SetActiveDirectLink, FDocument cleanup and
 * per-idle substitution updates. Shutdown undoes the work only when Initialized is true, and all
 * of this state is static and shared across documents.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using DatasmithRevitExporter;
using DatasmithRevitExporter.Substitution;

namespace TwinmotionForRevit
{
    public class DatasmithSetup
    {
        /// <summary>
        /// Set only by InitializeDatasmith after the native library starts successfully. Shutdown
        /// tests it to decide whether there is anything to undo.
        /// </summary>
        public static bool Initialized = false;
        /// <summary>
        /// Latches after the first failed attempt, so a missing engine folder or a failed load is
        /// not retried on later calls.
        /// </summary>
        private static bool FailedToInitialize = false;

        /// <summary>
        /// The delegates are kept in fields so Shutdown can remove the same instances that were
        /// added.
        /// </summary>
        private static EventHandler<ViewActivatedEventArgs> ViewActivatedHandler;
        private static EventHandler<DocumentClosingEventArgs> DocumentClosingHandler;
        private static EventHandler<DocumentSavedAsEventArgs> DocumentSavedAsHandler;
        private static EventHandler<IdlingEventArgs> IdlingEventHandler;

        private static ViewDeleteUpdater ViewsUpdater;

        /// <summary>
        /// document may be null, as when Startup calls this; then no direct link is made now, and
        /// the ViewActivated handler sets one up later.
        /// </summary>
        public static void Initialize(Document document)
        {
            if (FailedToInitialize)
            {
                TwinmotionApplication.WriteInitializationComment($"Skipping initialization because already failed to initialize");
                return;
            }

            // InitializeDatasmith catches its own exceptions and reports success only through
            // Initialized.
            InitializeDatasmith();

            if (!Initialized)
            {
                FailedToInitialize = true;
                return;
            }
            
            if (document != null)
            {
                SetActiveDirectLink(document);
            }

            ViewActivatedHandler = OnViewActivated;
            TwinmotionApplication.RevitApp.ViewActivated += ViewActivatedHandler;

            DocumentClosingHandler = OnDocumentClosing;
            TwinmotionApplication.ControlledRevitApp.DocumentClosing += DocumentClosingHandler;

            DocumentSavedAsHandler = OnDocumentSavedAs;
            TwinmotionApplication.ControlledRevitApp.DocumentSavedAs += OnDocumentSavedAs;

            IdlingEventHandler = OnIdling;
            TwinmotionApplication.RevitApp.Idling += IdlingEventHandler;

            // The updater is keyed to this add-in's id and fires when any element in the Views
            // category is deleted, so the direct link can move off a deleted sync view.
            ViewsUpdater = new ViewDeleteUpdater(TwinmotionApplication.ControlledRevitApp.ActiveAddInId);
            UpdaterRegistry.RegisterUpdater(ViewsUpdater);
            
            ElementCategoryFilter FilterView =
                new ElementCategoryFilter(BuiltInCategory.OST_Views);
            UpdaterRegistry.AddTrigger(ViewsUpdater.GetUpdaterId(), FilterView, Element.GetChangeTypeElementDeletion());
        }

        /// <summary>
        /// Walks the InnerException chain recursively, so a DLL load failure wrapped in an outer
        /// exception is still recognised. The match is on the exact message text.
        /// </summary>
        private static bool HasDllCannotBeLoadedException(Exception ex)
        {
            var messageContainsDll = ex.Message
                .Contains("Unable to load DLL 'DatasmithFacadeCSharp' or one of its dependencies");

            if (messageContainsDll)
            {
                return true;
            }

            return ex.InnerException != null && HasDllCannotBeLoadedException(ex.InnerException);
        }

        /// <summary>
        /// The engine folder must be resolved and validated before the native library is loaded
        /// from it. Each early return leaves Initialized false.
        /// </summary>
        private static void InitializeDatasmith()
        {
            TwinmotionApplication.WriteInitializationComment("Initializing Datasmith");

            try
            {
                var revitEngineDir = DatasmithExporterInitialization.GetRevitEngineDirLocation();
                if (string.IsNullOrEmpty(revitEngineDir))
                {
                    return;
                }

                var hasSucceededInitializingDatasmithDynamicLibrary =
                    DatasmithRevitApplication.InitializeDatasmith(revitEngineDir);

                if (!hasSucceededInitializingDatasmithDynamicLibrary)
                {
                    TwinmotionApplication.WriteInitializationComment("Datasmith initialization returned an error");
                    return;
                }
            }
            catch (Exception ex)
            {
                TwinmotionApplication.WriteInitializationComment($"Exception during Datasmith initialization - {ex.Message}");
                // Only a failure to load the native facade gets a dialog; other exceptions are
                // just logged.
                if (HasDllCannotBeLoadedException(ex))
                {
                    TwinmotionTaskDialogs.ShowDatasmithDllCannotBeLoaded();
                }

                return;
            }

            TwinmotionApplication.WriteInitializationComment("Initialized successfully.");
            Initialized = true;
        }
        
        /// <summary>
        /// When the option is set, Initialize(null) runs the full start-up without a document.
        /// </summary>
        public static void Startup()
        {
            // Should we initialize Datasmith on startup as well ?
            if (!DatasmithExporterInitialization.EnableDatasmithInitializationOnStartup)
            {
                return;
            }

            // initializing datasmith on startup
            TwinmotionApplication.WriteInitializationComment("Initializating Datasmith on startup (EnableDatasmithInitializationOnStartup is set).");
            Initialize(null);
        }

        /// <summary>
        /// Shuts the Datasmith application down first, then detaches the handlers and unregisters
        /// the view updater.
        /// </summary>
        public static void Shutdown(UIControlledApplication application)
        {
            if (!Initialized)
            {
                return;
            }

            DatasmithRevitApplication.Shutdown();

            application.ViewActivated -= ViewActivatedHandler;
            application.ControlledApplication.DocumentClosing -= DocumentClosingHandler;
            application.Idling -= IdlingEventHandler;
            
            UpdaterRegistry.UnregisterUpdater(ViewsUpdater.GetUpdaterId());
            ViewsUpdater = null;

            DocumentClosingHandler = null;
        }
        
        /// <summary>
        /// Prefers the active view when it is 3D. Otherwise it keeps non-template, printable 3D
        /// views from FDocument.ActiveDocument.RevitDoc and picks the one named {3D}, else the
        /// first one, else null.
        /// </summary>
        public static View3D GetOneView3D(Document document)
        {
            // If current view is a 3d view, choose that one
            if (document.ActiveView is View3D current3dView)
            {
                return current3dView;
            }
            
            // Find the first 3dView, use this to sync twinmotion
            var view3Ds = new FilteredElementCollector(FDocument.ActiveDocument.RevitDoc)
                .OfClass(typeof(View3D)).Cast<View3D>().ToList();
            // A 3D view template or a non-printable 3D view is never chosen as the sync view.
            view3Ds.RemoveAll(view => view.IsTemplate || !view.CanBePrinted);

            var viewWith3D = view3Ds.FirstOrDefault(view => view.Name == "{3D}");

            return viewWith3D ?? view3Ds.FirstOrDefault();
        }

        /// <summary>
        /// Family documents are ignored. The active FDocument is switched before GetOneView3D runs,
        /// because that method collects its views from FDocument.ActiveDocument.
        /// </summary>
        public static void SetActiveDirectLink(Document document)
        {
            if (document.IsFamilyDocument)
            {
                return;
            }

            FDocument.SetActiveDocument(document);

            var View3D = GetOneView3D(document);
            if(View3D == null)
            {
                TwinmotionApplication.WriteWarningComment("Could not set up direct link - no 3d view found.");
                return;
            }

            // If the active instance already syncs this view, nothing is rebuilt; for example,
            // reactivating the same {3D} view does nothing.
            var cachedSyncView = FDocument.ActiveDocument.ActiveDirectLinkInstance?.SyncViewId;
            if (cachedSyncView == View3D.Id)
            {
                return;
            }


            TwinmotionApplication.WriteVerboseComment($"Setting up direct link for '{View3D.Name}' '{View3D.Id}'");
            FDocument.ActiveDocument.SetActiveDirectLinkInstance(View3D);
        }

        private static void OnViewActivated(object sender, ViewActivatedEventArgs e)
        {
            SetActiveDirectLink(e.Document);
        }
        
        private static void OnDocumentClosing(object sender, DocumentClosingEventArgs e)
        {
            TwinmotionApplication.WriteVerboseComment($"Document closing destroying direct link.");
            FDocument.Destroy(e.Document);
        }

        private static void OnDocumentSavedAs(object sender, DocumentSavedAsEventArgs e)
        {
            TwinmotionApplication.WriteVerboseComment($"Document saved as. Cleaning direct link instances.");

            // Any existing instances are disabled and cleared, so the renamed document gets a
            // fresh link from SetActiveDirectLink.
            if (FDocument.ActiveDocument.DirectLinkInstances.Count != 0)
            {
                FDocument.ActiveDocument.DisableActiveDirectInstance();
                FDocument.ActiveDocument.DirectLinkInstances.Clear();
            }

            SetActiveDirectLink(e.Document);
        }

        /// <summary>
        /// Runs on each idle event. It refreshes the substitution switch from the active document's
        /// settings and then calls FDirectLink.OnApplicationIdle; with no active document, both
        /// steps are skipped.
        /// </summary>
        private static void OnIdling(object Sender, IdlingEventArgs Args)
        {
           var uiapp = Sender as UIApplication;

            if (uiapp?.ActiveUIDocument?.Document == null)
            {
                return;
            }

            RenderingSubstitutionUtils.SetEnableTwinmotionSubstitution(DatasmithExporterInitialization.isSubstitutionEnabled(uiapp.ActiveUIDocument.Document));
            
            FDirectLink.OnApplicationIdle();
        }
    }
}
