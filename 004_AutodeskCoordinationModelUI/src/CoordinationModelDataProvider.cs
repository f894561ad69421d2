/*
 * Supplies the link-management dialog with coordination model rows, decides which of its commands
 * are enabled, and carries out those commands on the document's coordination model links.
 * RegisterCommands sets up the custom place and add command ids, while GetContentTools and
 * GetCommandsForAdd describe the tool layout. GetData turns each external data type found under
 * BIM360ExternalDataTypeServer.Id into one row, keyed by its element id value. GetDisabledCommands
 * and OnCommand read the link table from m_document, which only GetData and GetContentTools
 * assign, so one of those must run first. OnPathTypeChanged switches a row between relative and
 * absolute paths and writes the link back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.CoordinationModelDB;
using Autodesk.CoordinationModelUI.Properties;
using System.Linq;
using System.Diagnostics;

namespace Autodesk.CoordinationModelUI
{
   public class CoordinationModelDataProvider : IExternalDataManagerServer
   {
      /// <summary>
      /// Document last passed to GetData or GetContentTools. GetDisabledCommands and OnCommand look
      /// up the link table in it rather than in their own document argument.
      /// </summary>
      private Document m_document;

      /// <summary>
      /// Returned by GetServerId to identify this provider to the external data manager service.
      /// </summary>
      public static readonly Guid CoordinationModelServerID = new Guid("AA717425-BB1F-429A-B5D4-9414DA81CB8C");

      // These ids are not visible, or used by API clients.
      public static readonly Guid AddLocal = new Guid("bc9b72db-b5fa-400a-b885-160c1f47f2fe");
      public static readonly Guid AddCloud = new Guid("b67c0516-f160-4ae6-9bef-eab087d055df");

      // A reserved result sub type id for the place instance.
      public static readonly Guid PlaceInstanceMain = new Guid("43D36E69-E40A-4DE8-A9D3-A5FE7B050DAD");
      /// <summary>
      /// Child commands of PlaceInstanceMain. OnCommand handles origin-to-origin placement with an
      /// identity transform and shared placement with the project position transform.
      /// </summary>
      public static readonly Guid PlaceInstanceO2O = new Guid("6ABEFFCA-8AF9-4852-B6AF-33FCE3C3BDDA");
      public static readonly Guid PlaceInstanceSO = new Guid("F249BF63-F045-44B8-8D13-9E36C8699226");

      /// <summary>
      /// Internal tokens that ConvertPathType returns for editable path types and that
      /// OnPathTypeChanged compares requests against. The stored link property itself holds
      /// "Relative" or "Absolute", not these tokens.
      /// </summary>
      public static readonly string PATHTYPE_RELATIVE = "RelativePathType";
      public static readonly string PATHTYPE_ABSOLUTE = "AbsolutePathType";

      /// <summary>
      /// One command object is reused here: its Id, Name and Executable are changed before each
      /// RegisterCommand call. PlaceInstanceMain is registered as not executable, and OnCommand has
      /// no branch for it.
      /// </summary>
      public static void RegisterCommands()
      {
         ExternalDataManagerCommand placeInstanceCmd = new ExternalDataManagerCommand(new ExternalDataManagerCommandId(PlaceInstanceMain));
         placeInstanceCmd.Executable = false;
         placeInstanceCmd.Name = Resources.String_PlaceInstanceCommand;
         ExternalDataManagerCommand.RegisterCommand(placeInstanceCmd);

         placeInstanceCmd.Id = new ExternalDataManagerCommandId(PlaceInstanceO2O);
         placeInstanceCmd.Name = Resources.String_OriginToOriginPositioningText;
         placeInstanceCmd.Executable = true;
         ExternalDataManagerCommand.RegisterCommand(placeInstanceCmd);

         placeInstanceCmd.Id = new ExternalDataManagerCommandId(PlaceInstanceSO);
         placeInstanceCmd.Name = Resources.String_SharedPositioningText;
         // Executable is still true from the O2O settings above, so SO is registered executable
         // too. Moving this block above those settings would change that.
         ExternalDataManagerCommand.RegisterCommand(placeInstanceCmd);

         ExternalDataManagerCommand bim360Command = new ExternalDataManagerCommand(new ExternalDataManagerCommandId(AddLocal));
         bim360Command.Name = Resources.String_AddLocal;
         ExternalDataManagerCommand.RegisterCommand(bim360Command);

         ExternalDataManagerCommand bim360Add360Command = new ExternalDataManagerCommand(new ExternalDataManagerCommandId(AddCloud));
         bim360Add360Command.Name = Resources.String_AddAutodeskDocs;
         ExternalDataManagerCommand.RegisterCommand(bim360Add360Command);
      }

      public string GetName()
      {
         return "Coordination Model Provider";
      }

      public string GetDescription()
      {
         return "Coordination Model Server";
      }

      public string GetVendorId()
      {
         return "ADSK";
      }

      public Guid GetServerId()
      {
         return CoordinationModelServerID;
      }

      /// <summary>
      /// Registers under the built-in external data manager service rather than a service of its
      /// own.
      /// </summary>
      public ExternalServiceId GetServiceId()
      {
         return ExternalServices.BuiltInExternalServices.ExternalDataManagerService;
      }

      private List<NavisworksLinkStatus> Links = new List<NavisworksLinkStatus>();

      /// <summary>
      /// Gets title of LinkData plugin. This title is used to set title of LinksManagement dialog.
      /// </summary>
      /// <returns>A title string.</returns>
      public string GetTitle()
      {
         return Resources.String_LinksManagementWindowTitle;
      }

      public IList<ExternalDataManagerCommandId> GetCommandsForAdd()
      {
         // Only these two commands are offered for adding. GetDisabledCommands may still disable
         // AddCloud when cloud functionality is off.
         List<ExternalDataManagerCommandId> commands = new List<ExternalDataManagerCommandId>()
         {
            new ExternalDataManagerCommandId(AddLocal),
            new ExternalDataManagerCommandId(AddCloud)
         };

         return commands;
      }

      public IList<ExternalDataManagerCommandId> GetDisabledCommands(Document document,
          IList<long> rowIds)
      {
         // A set, so a command disabled by several checks below is returned only once.
         var lCmds = new HashSet<ExternalDataManagerCommandId>();

         // Disable cloud related UI if cloud functionality is not enabled.
         if (CoordinationModelUIApplication.GetDisableCloudFunctionality())
         {
            lCmds.Add(new ExternalDataManagerCommandId(AddCloud));
         }

         // With no selection, only the add commands stay enabled, with AddCloud still subject to
         // the check above. Returning here skips the link lookup.
         if (rowIds.Count == 0)
         {
            // Disable all but Add commands: 
            // Reload, ReloadFrom, Show, Unload, Remove, Place, O2O, SO, Show, Add
            lCmds.Add(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Reload);
            lCmds.Add(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.ReloadFrom);
            lCmds.Add(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Unload);
            lCmds.Add(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Remove);
            lCmds.Add(new ExternalDataManagerCommandId(PlaceInstanceMain));
            lCmds.Add(new ExternalDataManagerCommandId(PlaceInstanceO2O));
            lCmds.Add(new ExternalDataManagerCommandId(PlaceInstanceSO));
            lCmds.Add(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Show);

            return lCmds.ToList();
         }

         // If more than one item is selected disable ReloadFrom, Place, O2O, SO and Show.
         if (rowIds.Count > 1)
         {
            lCmds.Add(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.ReloadFrom);
            lCmds.Add(new ExternalDataManagerCommandId(PlaceInstanceMain));
            lCmds.Add(new ExternalDataManagerCommandId(PlaceInstanceO2O));
            lCmds.Add(new ExternalDataManagerCommandId(PlaceInstanceSO));
            lCmds.Add(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Show);
         }

         // The per-row checks below run for both single and multiple selections. Row ids that are
         // not coordination model links are skipped. The table comes from m_document, not from the
         // document argument.
         IDictionary<ElementId, ExternalDataType> links =
             ExternalDataTypeManager.GetExternalDataTypes(m_document, BIM360ExternalDataTypeServer.Id);

         bool bAtLeastOneLoaded = false;

         // Example with two rows, one loaded and one not loaded. The multi-row block has already
         // disabled ReloadFrom, Place and Show. The loaded row sets bAtLeastOneLoaded, so Unload
         // stays enabled. The not-loaded row adds nothing, because the selection count is not one.
         foreach (long id in rowIds)
         {
            ElementId eId = new ElementId(id);

            if (links.ContainsKey(eId))
            {
               IDictionary<string, string> eProp = links[eId].GetPropertiesInformation();
               ExternalDataTypeStatus edt_status = BIM360ExternalDataTypeServer.GetBIM360ExternalDataTypeServer().
                                                      GetStatus(m_document, eId, links[eId]);

               if (edt_status == ExternalDataTypeStatus.LoadedIntoMemory)
               {
                  // Enable unload only if a link is loaded.
                  bAtLeastOneLoaded = true;

                  // Disable show command if just one model and no level found.
                  if (rowIds.Count == 1)
                  {
                     // Collects the placed instances of this link type; when there are none, Show
                     // has nothing to select.
                     List<ElementId> levels = (ExternalDataTypeManager.GetInstancesOfExternalDataType(document, links[eId]) as IEnumerable<ElementId>).ToList();

                     if (levels == null || levels.Count == 0)
                     {
                        lCmds.Add(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Show);
                     }
                  }
               }
               else if (rowIds.Count == 1)
               {
                  // Disable place only if single model is selected.
                  lCmds.Add(new ExternalDataManagerCommandId(PlaceInstanceMain));
                  lCmds.Add(new ExternalDataManagerCommandId(PlaceInstanceO2O));
                  lCmds.Add(new ExternalDataManagerCommandId(PlaceInstanceSO));
                  lCmds.Add(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Show);
               }
            }
         }

         // Unload is enabled if at least one of the links is loaded.
         if (!bAtLeastOneLoaded)
         {
            // This also covers a selection in which no id is a link, since no row then sets the
            // flag.
            lCmds.Add(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Unload);
         }

         return lCmds.ToList();
      }

      /// <summary>
      /// Rebuilds the row list on each call and stores document in m_document for later calls. A
      /// type without an id property produces no row.
      /// </summary>
      public IList<ExternalDataManagerDataItem> GetData(Document document)
      {
         m_document = document;

         List<ExternalDataManagerDataItem> Links = new List<ExternalDataManagerDataItem>();

         // Tracks the row names already emitted, so that a later type with the same name is
         // dropped rather than listed twice.
         HashSet<string> namesCache = new HashSet<string>();

         IDictionary<ElementId, ExternalDataType> links = ExternalDataTypeManager.GetExternalDataTypes(m_document, BIM360ExternalDataTypeServer.Id);
         foreach (KeyValuePair<ElementId, ExternalDataType> edtItem in links)
         {
            ExternalDataManagerDataItem dataItem = new ExternalDataManagerDataItem(edtItem.Key.Value);
            IDictionary<string, string> eProperties = edtItem.Value.GetPropertiesInformation();

            string bim360LinkId;
            if (eProperties.TryGetValue(BIM360ExternalDataTypeServer.LinkProperties.id.ToString(), out bim360LinkId))
            {
               // The row name is the link id alone, or "id:hub/model" when a model name is
               // present. For example, id "a1", hub "H" and model "M" give "a1:H/M".
               dataItem.Name = bim360LinkId;

               // Append model name to keep model names unique.
               string modelName;
               if (eProperties.TryGetValue(BIM360ExternalDataTypeServer.LinkProperties.modelName.ToString(), out modelName) && !string.IsNullOrEmpty(modelName))
               {
                  dataItem.Name += ":" + eProperties[BIM360ExternalDataTypeServer.LinkProperties.hubName.ToString()] + "/" + modelName;
               }

               string path;
               if (eProperties.TryGetValue(BIM360ExternalDataTypeServer.LinkProperties.path.ToString(), out path))
               {
                  dataItem.Path = path;
               }

               string fileSize;
               if (eProperties.TryGetValue(BIM360ExternalDataTypeServer.LinkProperties.size.ToString(), out fileSize) && !string.IsNullOrEmpty(fileSize))
               {
                  // The size text is a number, one separator character and the localized megabytes
                  // suffix, and the substring removes the last two. With a two-character suffix,
                  // "12.5 MB" gives "12.5", and 12.5 × 1048576 gives 13107200 bytes. Text no
                  // longer than the suffix, or text that fails to parse, leaves Size unset.
                  if (fileSize.Length > Resources.String_Megabytes.Length)
                  {
                     string fileSizeStr = fileSize.Substring(0, fileSize.Length - (1 + Resources.String_Megabytes.Length));
                     double fileSizeDouble;
                     if (double.TryParse(fileSizeStr, out fileSizeDouble))
                     {
                        dataItem.Size = (int)(fileSizeDouble * 1048576.0) /*bytes in MB*/;
                     }
                  }
               }

               // Count is the number of placed instances of this link type in the document.
               dataItem.Count = (ExternalDataTypeManager.GetInstancesOfExternalDataType(document, edtItem.Value) as IEnumerable<ElementId>).ToList().Count;

               string modelVersion;
               if (eProperties.TryGetValue(BIM360ExternalDataTypeServer.LinkProperties.modelVersion.ToString(), out modelVersion))
               {
                  dataItem.Version = modelVersion;
               }

               ExternalDataTypeStatus edtStatus = BIM360ExternalDataTypeServer.GetBIM360ExternalDataTypeServer().GetStatus(m_document, edtItem.Key, edtItem.Value);
               dataItem.Status = ConvertToLinkedFileStatus(edtStatus);

               string pathType;
               // Without a stored path type, a valid cloud link is treated as "Cloud". Otherwise
               // pathType stays null, so GetPathTypeEditable returns false and ConvertPathType
               // returns an empty string.
               if (!eProperties.TryGetValue(BIM360ExternalDataTypeServer.LinkProperties.pathType.ToString(), out pathType))
               {
                  if (Utilities.IsValidAutodeskDocsLink(edtItem.Value))
                  {
                     pathType = "Cloud";
                  }
                  else
                  {
                     Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn("The model is missing the path type property.", "Alex Sample", "June 2022");
                  }
               }

               // Cloud paths get a display prefix. This changes only the row, not the stored path
               // property.
               if (pathType == "Cloud" && !string.IsNullOrWhiteSpace(dataItem.Path))
               {
                  dataItem.Path = @"Autodesk Docs://" + dataItem.Path;
               }

               // Do not allow path type change for remote files.
               bool bIsEditable = GetPathTypeEditable(pathType, edtItem.Value, document);

               dataItem.PathType = ConvertPathType(pathType, bIsEditable);

               // The first type with a given name wins. Later duplicates only raise a debug
               // warning and are left out of the returned list.
               if (!namesCache.Contains(dataItem.Name))
               {
                  namesCache.Add(dataItem.Name);
                  Links.Add(dataItem);
               }
               else
               {
                  Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn("Duplicate coordination model names.", "Jordan Example", "3/4/2025");
               }
            }
         }

         return Links;
      }

      /// <summary>
      /// Cloud paths are never editable and relative paths always are. An absolute path is editable
      /// only when the link's data source and the saved document share a path root, for example
      /// both under C:\. An unsaved document with an empty PathName, an empty data source, or any
      /// other path type gives false.
      /// </summary>
      static private bool GetPathTypeEditable(string pathType, ExternalDataType edt, Document document)
      {
         if (pathType == "Cloud")
         {
            return false;
         }
         else if (pathType == "Relative")
         {
            return true;
         }
         else if (pathType == "Absolute")
         {
            if (!string.IsNullOrEmpty(edt?.DataSource) && !string.IsNullOrEmpty(document.PathName))
            {
               string editedDataSourceRoot = Path.GetPathRoot(edt?.DataSource);
               string documentPathNameRoot = Path.GetPathRoot(document.PathName);
               if (editedDataSourceRoot == documentPathNameRoot)
               {
                  return true;
               }
            }
            return false;
         }
         return false;
      }

      /// <summary>
      /// Converts path type property string to its internal
      /// string value.
      /// </summary>
      /// <param name="strPropValue"></param>
      /// <param name="isEditable"></param>
      /// <returns>The string value of a path type.</returns>
      static private string ConvertPathType(string strPropValue, bool isEditable)
      {
         // Editable absolute and relative types map to the internal PATHTYPE_* tokens, and
         // non-editable ones map to localized display text. Cloud always maps to its display text.
         // Any other value, including null, matches no case and leaves the empty string.
         string strPathType = "";

         switch (strPropValue)
         {
            case "Absolute":
               if (isEditable)
                  strPathType = PATHTYPE_ABSOLUTE;
               else
                  strPathType = Resources.String_AbsolutePathTypeText;
               break;
            case "Relative":
               if (isEditable)
                  strPathType = PATHTYPE_RELATIVE;
               else
                  strPathType = Resources.String_RelativePathTypeText;
               break;
            case "Cloud":
               strPathType = Resources.String_Cloud;
               break;
         }
         return strPathType;
      }

      static private LinkedFileStatus ConvertToLinkedFileStatus(ExternalDataTypeStatus edTypeStatus)
      {
         // Corrupt maps to Error. Undefined, and any status not listed, falls to Undefined.
         LinkedFileStatus odStatus = LinkedFileStatus.Undefined;
         switch (edTypeStatus)
         {
            case ExternalDataTypeStatus.LoadedIntoMemory:
               odStatus = LinkedFileStatus.Loaded;
               break;
            case ExternalDataTypeStatus.NotLoaded:
               odStatus = LinkedFileStatus.NotLoaded;
               break;
            case ExternalDataTypeStatus.Missing:
               odStatus = LinkedFileStatus.Missing;
               break;
            case ExternalDataTypeStatus.Corrupt:
               odStatus = LinkedFileStatus.Error;
               break;
            case ExternalDataTypeStatus.Undefined:
            default:
               odStatus = LinkedFileStatus.Undefined;
               break;
         }

         return odStatus;
      }

      /// <summary>
      /// Dispatches on the command guid, and each branch acts on every selected row id. The link
      /// table is read from m_document, while changes are applied to the document argument. The
      /// place branches and the post-reload refresh skip ids that are not in that table.
      /// </summary>
      public void OnCommand(Document document, ExternalDataManagerCommandId commandId, IList<long> rows)
      {
         IDictionary<ElementId, ExternalDataType> links = ExternalDataTypeManager.GetExternalDataTypes(m_document, BIM360ExternalDataTypeServer.Id);

         if (PlaceInstanceO2O == commandId.Guid)
         {
            foreach (long id in rows)
            {
               ElementId eId = new ElementId(id);
               ExternalDataType edt;
               if (links.TryGetValue(eId, out edt))
               {
                  // Origin-to-origin: an identity transform is set on the type before a new
                  // instance of it is added.
                  edt.SetInitialTransform(Transform.Identity);
                  ExternalDataTypeManager.AddLink(document, edt);
               }
            }
         }
         else if (PlaceInstanceSO == commandId.Guid)
         {
            foreach (long id in rows)
            {
               ElementId eId = new ElementId(id);
               ExternalDataType edt;
               if (links.TryGetValue(eId, out edt))
               {
                  // Shared positioning: the transform is taken from the document's project
                  // position, recomputed for each row.
                  Transform prjLocTrans = BIM360ExternalDataTypeServer.GetProjectPositionTransform(document);
                  edt.SetInitialTransform(prjLocTrans);
                  ExternalDataTypeManager.AddLink(document, edt);
               }
            }
         }
         else if (ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Reload.Guid == commandId.Guid)
         {
            foreach (long id in rows)
            {
               ElementId eId = new ElementId(id);
               // The link is reloaded first. The login check and graphical update below then run
               // only for rows found in the link table.
               ExternalDataTypeManager.ReloadLink(document, eId, false);

               ExternalDataType edt;
               if (links.TryGetValue(eId, out edt))
               {
                  string pathType = edt.GetProperty(BIM360ExternalDataTypeServer.LinkProperties.pathType.ToString()); ;

                  // For a cloud link with an invalid login, an authentication error dialog is
                  // shown, and the graphical update is still requested afterwards.
                  if(pathType == "Cloud" && !Authenticator.IsLoginValid())
                  {
                     CoordinationModelUIApplication.ShowAuthenticationErrorDialog();
                  }
                  
                  SortedSet<ElementId> links_to_update = new SortedSet<ElementId>();
                  links_to_update.Add(eId);
                  LightboxClientManager.GetInstance().RequestGraphicalUpdateForElements(document, links_to_update);
               }
            }
         }
         else if (ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.ReloadFrom.Guid == commandId.Guid)
         {
            foreach (long id in rows)
            {
               ElementId eId = new ElementId(id);
               // Same call as Reload but with the flag set to true, and without the login check or
               // graphical update.
               ExternalDataTypeManager.ReloadLink(document, eId, true);
            }
         }
         else if (ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Remove.Guid == commandId.Guid)
         {
            foreach (long id in rows)
            {
               ElementId eId = new ElementId(id);
               ExternalDataTypeManager.RemoveLinkType(document, eId);
            }
         }
         else if (ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Unload.Guid == commandId.Guid)
         {
            foreach (long id in rows)
            {
               ElementId eId = new ElementId(id);
               ExternalDataTypeManager.UnloadLink(document, eId);
            }
         }
         else
         {
            // These asserts restate that both placement commands were already handled by earlier
            // branches.
            Debug.Assert(PlaceInstanceO2O != commandId.Guid);
            Debug.Assert(PlaceInstanceSO != commandId.Guid);

            // The add commands ignore the selection. The last argument is true for a local add and
            // false for a cloud add.
            if (AddLocal == commandId.Guid)
            {
               ExternalDataTypeManager.OnAddLink_Click(document, BIM360ExternalDataTypeServer.Id, true /* isImplicit*/);
               return;
            }
            else if (AddCloud == commandId.Guid)
            {
               ExternalDataTypeManager.OnAddLink_Click(document, BIM360ExternalDataTypeServer.Id, false);
               return;
            }
            else if (ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Show.Guid == commandId.Guid)
            {
               // Merges the instances of every selected type into one set, so instances reached
               // through several rows appear once, and then shows them together. PlaceInstanceMain
               // and unknown ids fall through with no action.
               HashSet<ElementId> eIds = new HashSet<ElementId>();
               foreach (long id in rows)
               {
                  ElementId eId = new ElementId(id);
                  ExternalDataType edt = ExternalDataTypeManager.GetExternalDataType(document, eId);
                  if (edt != null)
                  {
                     ISet<ElementId> eInstances = ExternalDataTypeManager.GetInstancesOfExternalDataType(document, edt);
                     if(eInstances != null)
                     {
                         eIds = eIds.Union(eInstances).ToHashSet();
                     }
                  }
               }

               CoordinationModelUIApplication.ShowElements(document, eIds);
            }
         }
      }

      public void OnPathTypeChanged(Document document, long rowId, string newPathType)
      {
         IDictionary<ElementId, ExternalDataType> links = ExternalDataTypeManager.GetExternalDataTypes(document, BIM360ExternalDataTypeServer.Id);
         ElementId eId = new ElementId(rowId);
         ExternalDataType eLink;
         if (links.TryGetValue(eId, out eLink))
         {
            // The stored path type is converted with editable set to true, so it is compared
            // against the same PATHTYPE_* tokens that arrive in newPathType. A request equal to
            // the current type returns without change.
            string strCurrPathType = ConvertPathType(eLink.GetProperty(BIM360ExternalDataTypeServer.LinkProperties.pathType.ToString()), true /*editable*/);
            if (newPathType == strCurrPathType)
            {
               return;
            }

            if (newPathType == PATHTYPE_RELATIVE)
            {
               // A relative conversion is kept only if the result is no longer rooted. Otherwise
               // the path and the type property are left unchanged.
               string newPath = PathUtilities.MakeRelativePathToDocument(document, eLink.GetProperty(BIM360ExternalDataTypeServer.LinkProperties.path.ToString()));

               if (!Path.IsPathRooted(newPath))
               {
                  eLink.SetProperty(BIM360ExternalDataTypeServer.LinkProperties.path.ToString(), newPath);
                  eLink.SetProperty(BIM360ExternalDataTypeServer.LinkProperties.pathType.ToString(), "Relative");
               }
            }
            else if (newPathType == PATHTYPE_ABSOLUTE)
            {
               string newPath = PathUtilities.MakeAbsolutePathFromDocument(document, eLink.GetProperty(BIM360ExternalDataTypeServer.LinkProperties.path.ToString()));

               // Likewise, an absolute conversion is kept only if the result is rooted.
               if (Path.IsPathRooted(newPath))
               {
                  eLink.SetProperty(BIM360ExternalDataTypeServer.LinkProperties.path.ToString(), newPath);
                  eLink.SetProperty(BIM360ExternalDataTypeServer.LinkProperties.pathType.ToString(), "Absolute");
               }
            }
            // The link is written back on every request that reaches this point, even when a
            // conversion was rejected and its properties are unchanged.
            ExternalDataTypeManager.UpdateExternalDataTypeForLink(document, eId, eLink);
         }
      }

      public IntPtr GetPreviewImage(Document document, long rowId)
      {
         // No preview is offered: a zero pointer here and an empty file name below.
         return IntPtr.Zero;
      }

      public string GetPreviewImageFile(Document document, long rowId)
      {
         return "";
      }

      public bool IsDirty(Document document)
      {
         // Always reports no unsaved changes.
         return false;
      }

      /// <summary>
      /// Provides UI with the information needed to display the Tools button for the 
      /// current link type
      /// </summary>
      public IList<ExternalDataManagerTool> GetContentTools(Document document)
      {
         // Store document for GetDisabledCommands.
         m_document = document;

         // Tools appear as Reload (with ReloadFrom as a child), Unload, Remove, Place (with O2O
         // and SO as children) and Show. GetDisabledCommands decides which of them are enabled for
         // the current selection.
         ExternalDataManagerTool reloadTool =
             new ExternalDataManagerTool(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Reload);
         IList<ExternalDataManagerCommandId> reloadChildTools =
             new List<ExternalDataManagerCommandId>();
         reloadChildTools.Add(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.ReloadFrom);
         reloadTool.SetChildCommandIds(reloadChildTools);

         ExternalDataManagerTool unloadTool =
             new ExternalDataManagerTool(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Unload);
         ExternalDataManagerTool removeTool =
             new ExternalDataManagerTool(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Remove);

         ExternalDataManagerTool placeTool = new ExternalDataManagerTool(new ExternalDataManagerCommandId(PlaceInstanceMain));
         IList<ExternalDataManagerCommandId> placeTools = new List<ExternalDataManagerCommandId>()
         {
            new ExternalDataManagerCommandId(PlaceInstanceO2O),
            new ExternalDataManagerCommandId(PlaceInstanceSO)
         };
         placeTool.SetChildCommandIds(placeTools);

         ExternalDataManagerTool showTool =
             new ExternalDataManagerTool(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Show);
         List<ExternalDataManagerTool> tools = new List<ExternalDataManagerTool>()
         {
            reloadTool,
            unloadTool,
            removeTool,
            placeTool,
            showTool
         };

         return tools;
      }

      public bool IsEnabledInFamilyDocuments()
      {
         // The provider is not offered in family documents.
         return false;
      }
   }
}
