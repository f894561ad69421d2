/*
 * Takes over a fixed set of Revit add-in commands by id and routes them through one shared
 * Executed handler. OverrideCommands looks up each id, creates a command binding, attaches that
 * entry's availability check, and records the entry in a static map keyed by the numeric command
 * id. ExecuteCommand reads that map, so OverrideCommands must run before any of these commands
 * fire. At execution time, the handler refreshes the substitution flag and checks the GPU driver
 * and the Twinmotion install. It initializes Datasmith on first use and then calls the entry's
 * execute function. Commands that need a 3D view first point the active direct link at the current
 * view.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Threading;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using DatasmithRevitExporter;
using static TwinmotionForRevit.TwinmotionTaskDialogs;

#endregion

namespace TwinmotionForRevit;

#region Definitions

public delegate void CanExecuteFunc(CanExecuteEventArgs args);

/// <summary>
/// Execute functions take a UIApplication instead of ExternalCommandData, so bindings, wrappers and
/// dialogs can call them directly.
/// </summary>
public delegate Result ExecuteFunc(
	UIApplication InUIApplication,
	ref string OutCommandMessage,
	Autodesk.Revit.DB.ElementSet OutElements);

#endregion

public class TwinmotionCommands
{
	/// <summary>
	/// Static map from RevitCommandId.Id to its table entry, filled by OverrideCommands and read on
	/// every execution.
	/// </summary>
	private static Dictionary<uint, CommandData> CommandMap = new();

	public static void OverrideCommands(UIControlledApplication application)
	{
		foreach (var Data in new List<CommandData>
		         {
			         new()
			         {
				         CommandId = "ID_OPEN_IN_TWINMOTION",
				         CanExecuteFunc = CanExecuteIn3DView,
				         ExecuteFunc = ExecuteOpenInTwinmotion
			         },
			         new()
			         {
				         CommandId = "ID_TWINMOTION_DIRECT_LINK_AUTOSYNC_ENABLE",
				         CanExecuteFunc = CanExecuteAutoSyncEnable,
				         ExecuteFunc = ExecuteAutoSyncEnable
			         },
			         new()
			         {
				         CommandId = "ID_TWINMOTION_DIRECT_LINK_AUTOSYNC_DISABLE",
				         CanExecuteFunc = CanExecuteAutoSyncDisable,
				         ExecuteFunc = global::DatasmithRevitExporter.DatasmithAutoSyncRevitCommand.ExecuteFunc
			         },
			         new()
			         {
				         CommandId = "ID_TWINMOTION_DIRECT_LINK_SYNCHRONIZE",
				         CanExecuteFunc = CanExecuteIn3DView,
				         ExecuteFunc = ExecuteDatasmithSync
			         },
			         new()
			         {
				         CommandId = "ID_TWINMOTION_DIRECT_LINK_CONNECTIONS",
				         CanExecuteFunc = CanExecuteInActiveDocument,
				         ExecuteFunc = ExecuteConnections
			         },
			         new()
			         {
				         CommandId = "ID_TWINMOTION_EXPORT_TO_DATASMITH_FILE",
				         CanExecuteFunc = CanExecuteIn3DView,
				         ExecuteFunc = global::DatasmithRevitExporter.DatasmithExportRevitCommand.ExecuteFunc
			         },
			         new()
			         {
				         CommandId = "ID_TWINMOTION_MESSAGES",
				         CanExecuteFunc = CanExecuteInActiveDocument,
				         ExecuteFunc = global::DatasmithRevitExporter.DatasmithShowMessagesRevitCommand.ExecuteFunc
			         },
			         new()
			         {
				         CommandId = "ID_TWINMOTION_SETTINGS",
				         CanExecuteFunc = CanExecuteInActiveDocument,
				         ExecuteFunc = global::DatasmithRevitExporter.DatasmithShowSettingsRevitCommand.ExecuteFunc
			         },
			         new()
			         {
				         CommandId = "ID_TWINMOTION_SUB_SETTINGS",
				         CanExecuteFunc = CanExecuteInActiveDocument,
				         ExecuteFunc = SubstitutionSettingsRevitCommand.ExecuteFunc
			         }
		         })
		{
			// Resolves the string name to Revit's command id; its numeric Id becomes the map key.
			var CommandId = RevitCommandId.LookupCommandId(Data.CommandId);
			var CommandBinding = application.CreateAddInCommandBinding(CommandId);
			CommandBinding.CanExecute += Data.CanExecuteFunc;
			// Every command uses the same Executed handler; the map lookup tells them apart.
			CommandBinding.Executed += ExecuteCommand;
			// Indexer assignment replaces an existing entry for the same id instead of throwing.
			CommandMap[CommandId.Id] = Data;
		}
	}

	private static CommandData GetCommandData(RevitCommandId commandId)
	{
		// Returns null for ids not registered by OverrideCommands, which ExecuteCommand treats as
		// an error.
		return CommandMap.TryGetValue(commandId.Id, out var Data) ? Data : null;
	}

	private static void ExecuteCommand(object sender, ExecutedEventArgs args)
	{
		// The binding events pass the UIApplication as sender, and the handler needs it to reach
		// the active document.
		if (sender is not UIApplication App)
		{
			throw new Exception("TwinmotionForRevitException: Where is the UIApplication?");
		}

		var Data = GetCommandData(args.CommandId);
		if (Data == null)
		{
			throw new Exception("TwinmotionForRevitException: Where is the commandData?");
		}

		// Refreshes the substitution flag from the active document on every command, before the
		// try block, so a failure here is not caught below.
		RenderingSubstitutionUtils.SetEnableTwinmotionSubstitution(
			DatasmithExporterInitialization.isSubstitutionEnabled(App.ActiveUIDocument.Document));
		try
		{
			if (!DatasmithExporterInitialization.HasValidGPUDriver())
			{
				ShowTwinmotionGPUDisabled();
				return;
			}

			// A null result or an empty second tuple item means no compatible Twinmotion
			// executable was found, so the install dialog is shown instead.
			var tmExe = FUtils.GetFirstCompatibleTMExePath();
			if (string.IsNullOrEmpty(tmExe?.Item2))
			{
				ShowTwinmotionIsNotInstalled();
				return;
			}

			// Datasmith is initialized lazily on the first command. The thread then sleeps 800 ms
			// for the connections command and 200 ms for the others, blocking the calling thread.
			if (!DatasmithSetup.Initialized)
			{
				DatasmithSetup.Initialize(App.ActiveUIDocument.Document);

				// Add delay here
				var DelayMs = Data.CommandId.Equals("ID_TWINMOTION_DIRECT_LINK_CONNECTIONS")
					? 800
					: 200;
				Thread.Sleep(DelayMs);
			}

			// Checked again because Initialize may leave Datasmith uninitialized, in which case
			// the command is abandoned with a warning.
			if (!DatasmithSetup.Initialized)
			{
				TwinmotionApplication.WriteWarningComment(
					"Datasmith was not initialized. Can't execute the command.");
				return;
			}

			TwinmotionApplication.WriteVerboseComment("Attempting to execute " + Data.CommandId + ".");
			var CommandMessage = "";
			// Each call gets a fresh empty ElementSet, and the returned result and message are not
			// used.
			var Result = Data.ExecuteFunc(App, ref CommandMessage, new Autodesk.Revit.DB.ElementSet());
			TwinmotionApplication.WriteVerboseComment("Done executing " + Data.CommandId + ".");
		}
		catch (Exception Exception)
		{
			// Any exception from the checks or the command is logged as a warning rather than
			// propagated to Revit.
			TwinmotionApplication.WriteWarningComment(
				$"Exception executing command '{Data.CommandId}' '{Exception.Message}'.");
		}
	}

	/// <summary>
	/// The checks only narrow availability with &amp;=. The command stays enabled only if the
	/// active graphical view is a View3D and the document is not a family. A null application or
	/// document yields false for the check that dereferences it.
	/// </summary>
	private static void CanExecuteIn3DView(object sender, CanExecuteEventArgs args)
	{
		var App = sender as UIApplication;
		args.CanExecute &= App?.ActiveUIDocument?.ActiveGraphicalView is Autodesk.Revit.DB.View3D;
		args.CanExecute &= App?.ActiveUIDocument?.Document.IsFamilyDocument == false;
	}

	/// <summary>
	/// Same narrowing for commands that need any open, non-family document; comparing a null
	/// IsFamilyDocument to false yields false.
	/// </summary>
	private static void CanExecuteInActiveDocument(object sender, CanExecuteEventArgs args)
	{
		var App = sender as UIApplication;
		args.CanExecute &= App?.ActiveUIDocument != null;
		args.CanExecute &= App?.ActiveUIDocument?.Document.IsFamilyDocument == false;
	}

	/// <summary>
	/// The enable and disable checks use opposite direct-link conditions, so at most one of the two
	/// auto-sync commands is available at a time.
	/// </summary>
	private static void CanExecuteAutoSyncEnable(object sender, CanExecuteEventArgs args)
	{
		CanExecuteInActiveDocument(sender, args);
		var ActiveDirectLink = FDocument.ActiveDocument?.ActiveDirectLinkInstance;
		args.CanExecute &= ActiveDirectLink == null || !ActiveDirectLink.bAutoSync;
	}

	private static void CanExecuteAutoSyncDisable(object sender, CanExecuteEventArgs args)
	{
		CanExecuteInActiveDocument(sender, args);
		var ActiveDirectLink = FDocument.ActiveDocument?.ActiveDirectLinkInstance;
		args.CanExecute &= ActiveDirectLink != null && ActiveDirectLink.bAutoSync;
	}

	/// <summary>
	/// Wraps commands that sync a view. Without a 3D view or an active direct link, it logs a
	/// warning and returns Succeeded without running the command. Otherwise it retargets the link's
	/// sync view and then runs the command.
	/// </summary>
	private static Result SetActiveViewAndExcecuteFunc(ExecuteFunc executeFunc, UIApplication uiApp,
		ref string OutCommandMessage,
		Autodesk.Revit.DB.ElementSet OutElements)
	{
		if (uiApp?.ActiveUIDocument?.ActiveGraphicalView is not Autodesk.Revit.DB.View3D View)
		{
			TwinmotionApplication.WriteWarningComment("Not in active 3d View?");
			return Result.Succeeded;
		}

		var TmpActiveDirectLink = FDocument.ActiveDocument?.ActiveDirectLinkInstance;
		if (TmpActiveDirectLink == null)
		{
			TwinmotionApplication.WriteWarningComment("Direct link not established?");
			return Result.Succeeded;
		}

		TwinmotionApplication.WriteVerboseComment($"Direct link oldView = " +
		                                          $"'{TmpActiveDirectLink.SyncView?.Name}' " +
		                                          $"oldViewId = '{TmpActiveDirectLink.SyncView?.Id}' " +
		                                          $"newView = '{View.Name}' " +
		                                          $"newViewId = '{View.Id}'.");
		// The sync view changes before the command runs, so the command works on the view the user
		// is in now.
		TmpActiveDirectLink.ChangeSyncView(View);
		return executeFunc(uiApp, ref OutCommandMessage, OutElements);
	}

	private static Result ExecuteOpenInTwinmotion(UIApplication uiApp, ref string OutCommandMessage,
		Autodesk.Revit.DB.ElementSet OutElements)
	{
		return SetActiveViewAndExcecuteFunc(global::DatasmithRevitExporter.DatasmithOpenInTwinmotionCommand.ExecuteFunc,
			uiApp,
			ref OutCommandMessage, OutElements);
	}

	private static Result ExecuteDatasmithSync(UIApplication uiApp, ref string OutCommandMessage,
		Autodesk.Revit.DB.ElementSet OutElements)
	{
		return SetActiveViewAndExcecuteFunc(global::DatasmithRevitExporter.DatasmithSyncRevitCommand.ExecuteFunc, uiApp,
			ref OutCommandMessage, OutElements);
	}

	/// <summary>
	/// Enable and disable both reach DatasmithAutoSyncRevitCommand.ExecuteFunc; only enabling goes
	/// through the wrapper that first retargets the sync view.
	/// </summary>
	private static Result ExecuteAutoSyncEnable(UIApplication uiApp, ref string OutCommandMessage,
		Autodesk.Revit.DB.ElementSet OutElements)
	{
		if (uiApp?.ActiveUIDocument?.ActiveGraphicalView is not Autodesk.Revit.DB.View3D View)
		{
			TwinmotionApplication.WriteWarningComment("Not in active 3d View?");
			return Result.Succeeded;
		}

		return SetActiveViewAndExcecuteFunc(global::DatasmithRevitExporter.DatasmithAutoSyncRevitCommand.ExecuteFunc,
			uiApp,
			ref OutCommandMessage, OutElements);
	}

	/// <summary>
	/// Connections need only an existing direct link, not a 3D view; without a link, it warns and
	/// returns Succeeded.
	/// </summary>
	private static Result ExecuteConnections(UIApplication uiApp, ref string OutCommandMessage,
		Autodesk.Revit.DB.ElementSet OutElements)
	{
		var TmpActiveDirectLink = FDocument.ActiveDocument?.ActiveDirectLinkInstance;
		if (TmpActiveDirectLink == null)
		{
			TwinmotionApplication.WriteWarningComment(
				"No Direct link connection established - no 3d view in the document?");
			return Result.Succeeded;
		}

		return global::DatasmithRevitExporter.DatasmithManageConnectionsRevitCommand.ExecuteFunc(uiApp, ref OutCommandMessage, OutElements);
	}
}
