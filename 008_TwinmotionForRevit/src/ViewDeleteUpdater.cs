using Autodesk.Revit.DB;
using System;
using DatasmithRevitExporter;



namespace TwinmotionForRevit
{
// first we must create the updater which derives from IUpdater
public class ViewDeleteUpdater : Autodesk.Revit.DB.IUpdater
{
    
    // keep the AddInID of your addin application
    AddInId AppId;

    // keep your updater id
    UpdaterId AppUpdaterId;
    public ViewDeleteUpdater(AddInId InId)
    {
        AppId = InId;

        // each updater must be identified by an UpdaterId instance as a
        // unique id. So you must have your own GUID to do this. Create 
        // a new instance here.
        AppUpdaterId = new UpdaterId(AppId, new Guid("5CD4DECE-A9B7-49D6-93CF-85A7E5883170"));
    }
    /// <summary>
    /// Keeps the direct link on a valid view when its synced view is deleted: switches to another
    /// 3D view or rebuilds the link from scratch.
    /// </summary>
    public void Execute(UpdaterData data)
    {
        var deletedElementIds = data.GetDeletedElementIds();
        if (deletedElementIds.Count < 0) return;
        
        var cachedSyncView = FDocument.ActiveDocument?.ActiveDirectLinkInstance?.SyncViewId;
        if (!deletedElementIds.Contains(cachedSyncView))
        {
            return;
        }
        var document = data.GetDocument();
        var view3D = DatasmithSetup.GetOneView3D(document);
        if (view3D != null)
        {
            FDocument.ActiveDocument.ActiveDirectLinkInstance.ChangeSyncView(view3D);
            // Auto sync is turned off after switching views so the user notices the target view
            // changed.
            FDocument.ActiveDocument.ActiveDirectLinkInstance.bAutoSync = false;
        }
        else
        {
	        // With no 3D view left, the link is torn down and the document re-registered without a
	        // link instance.
	        FDocument.Destroy(document);
	        FDocument.SetActiveDocument(document);
        }
    }

    // implement this method to tell revit what the updater option was
    public String GetAdditionalInformation()
    {
        return "";
    }

    // implement this method to tell revit what the updater priority was
    public ChangePriority GetChangePriority()
    {
        return ChangePriority.FloorsRoofsStructuralWalls;
    }

    // implement this method to tell revit the unique ID of the updater
    public UpdaterId GetUpdaterId()
    {
        return AppUpdaterId;
    }

    // implement this method to tell revit what the updater name was
    public String GetUpdaterName()
    {
        return "ViewDeleteUpdater";
    }
}

}
