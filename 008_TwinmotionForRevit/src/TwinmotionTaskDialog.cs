/*
 * Builds Revit task dialogs from a static table of dialog descriptions keyed by short codes, with
 * one public Show method per code. ShowTaskDialog copies a description onto a TaskDialog, shows
 * it, and handles a click on the command link. For an internal command, it runs the stored action
 * with the supplied UIApplication. Otherwise it starts a process with the stored string. The "ML"
 * entry's action reopens the substitution settings command.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using UserInterfaceUtility.Framework.Processes;

#endregion

namespace TwinmotionForRevit;

/// <summary>
/// Plain description of one dialog; unset fields keep default values, so a missing icon is the
/// enum's default and missing texts are null.
/// </summary>
public class TwinmotionTaskDialog
{
    public string Title = TwinmotionResource.DialogTitle_TM;
    public string MainInstruction;
    public string MainContent;
    public string CommandLinkMainContent;
    public string CommandLinkSupportContent;
    /// <summary>
    /// Holds an Action&lt;UIApplication&gt; when IsInternalCommand is true, otherwise a string
    /// passed to ProcessStart.
    /// </summary>
    public object CommandLinkData;
    public bool IsInternalCommand;
    public TaskDialogCommonButtons CommonButtons;
    public TaskDialogResult DefaultButton;
    public TaskDialogIcon MainIcon;
    public string FooterText;
    public string FooterLinkURL = "#";
}

public class TwinmotionTaskDialogs
{
    /// <summary>
    /// "GD" and "DL" define no command link text, so their dialogs show only the Close button. "DL"
    /// also has no footer text.
    /// </summary>
    private static readonly Dictionary<string, TwinmotionTaskDialog> TwinmotionTaskDialogMap = new()
    {
        {
            "TM", new TwinmotionTaskDialog
            {
                Title = TwinmotionResource.DialogTitle_TM,
                MainInstruction = TwinmotionResource.DialogMainInstruction_TM,
                MainContent = TwinmotionResource.DialogMainContent_TM,
                CommandLinkMainContent = TwinmotionResource.DialogCommandLinkText_TM,
                CommandLinkData = DialogCommandLink_TM,
                CommonButtons = TaskDialogCommonButtons.Close,
                DefaultButton = TaskDialogResult.Close,
                FooterText = TwinmotionResource.DialogFooterText_TM
            }
        },
        {
            "GD", new TwinmotionTaskDialog
            {
                Title = TwinmotionResource.DialogTitle_GD,
                MainInstruction = TwinmotionResource.DialogMainInstruction_GD,
                MainContent = TwinmotionResource.DialogMainContent_GD,
                CommonButtons = TaskDialogCommonButtons.Close,
                DefaultButton = TaskDialogResult.Close,
                FooterText = TwinmotionResource.DialogFooterText_GD,
                MainIcon = TaskDialogIcon.TaskDialogIconWarning
            }
        },
        {
            "DL", new TwinmotionTaskDialog
            {
                Title = TwinmotionResource.DialogTitle_DL,
                MainInstruction = TwinmotionResource.DialogMainInstruction_DL,
                MainContent = TwinmotionResource.DialogMainContent_DL,
                CommonButtons = TaskDialogCommonButtons.Close,
                DefaultButton = TaskDialogResult.Close,
                MainIcon = TaskDialogIcon.TaskDialogIconWarning
            }
        },
        {
            "ML", new TwinmotionTaskDialog
            {
                Title = TwinmotionResource.DialogTitle_ML,
                MainInstruction = TwinmotionResource.DialogMainInstruction_ML,
                MainContent = TwinmotionResource.DialogMainContent_ML,
                CommonButtons = TaskDialogCommonButtons.Close,
                DefaultButton = TaskDialogResult.Close,
                FooterText = TwinmotionResource.DialogFooterText_ML,
                CommandLinkMainContent = TwinmotionResource.DialogCommandLinkText_ML,
                CommandLinkSupportContent = TwinmotionResource.DialogCommandLinkSupportText_ML,
                CommandLinkData = new Action<UIApplication>(application => {
                    // SubstitutionSettingsRevitCommand.ExecuteFunc does not use OutElements, so
                    // null is passed, and the message is discarded.
                    string message = "";
                    SubstitutionSettingsRevitCommand.ExecuteFunc(application, ref message, null);
                }),
                IsInternalCommand = true,
                MainIcon = TaskDialogIcon.TaskDialogIconWarning
            }
        }
    };

    public const string HelpResourceId = "ID_TWINMOTION_HELP";
    /// <summary>
    /// Target started as a process when the "TM" dialog's command link is clicked.
    /// </summary>
    public const string DialogCommandLink_TM = "https://downloads.example/products";

    /// <summary>
    /// componentName must be a key in the table, or the dictionary indexer throws
    /// KeyNotFoundException. The application argument is only used by internal command links.
    /// </summary>
    private static void ShowTaskDialog(string componentName, UIApplication application = null)
    {
        var taskDialog = new TaskDialog(TwinmotionTaskDialogMap[componentName].Title);
        taskDialog.MainInstruction = TwinmotionTaskDialogMap[componentName].MainInstruction;
        taskDialog.MainContent = TwinmotionTaskDialogMap[componentName].MainContent;
        taskDialog.TitleAutoPrefix = false;
        taskDialog.CommonButtons = TwinmotionTaskDialogMap[componentName].CommonButtons;
        taskDialog.DefaultButton = TwinmotionTaskDialogMap[componentName].DefaultButton;
        // The link is added only when its text is non-empty; without it, Show cannot return
        // CommandLink1.
        if (!string.IsNullOrEmpty(TwinmotionTaskDialogMap[componentName].CommandLinkMainContent))
        {
            taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1,
                TwinmotionTaskDialogMap[componentName].CommandLinkMainContent,
                TwinmotionTaskDialogMap[componentName].CommandLinkSupportContent);
        }

        taskDialog.MainIcon = TwinmotionTaskDialogMap[componentName].MainIcon;
        // The footer is always wrapped in an anchor that uses FooterLinkURL, which defaults to
        // "#".
        taskDialog.FooterText =
            $"<a href=\"{TwinmotionTaskDialogMap[componentName].FooterLinkURL}\">{TwinmotionTaskDialogMap[componentName].FooterText}</a>";
        // Help files are named after command ids, hence, cannot click Help button to bring up a dialog with other commands.
        // So, changed it to  ID_TWINMOTION_HELP and set the link in a footer text.
        taskDialog.Id = HelpResourceId;
        // Show blocks until the user closes the dialog, then returns the button that was clicked.
        var taskDialogResult = taskDialog.Show();

        // Command link clicked
        if (taskDialogResult == TaskDialogResult.CommandLink1)
        {
            // Only "ML" sets IsInternalCommand, and its Show method is the only one that passes a
            // UIApplication to the action.
            if (TwinmotionTaskDialogMap[componentName].IsInternalCommand)
            {
                var executeFunc = TwinmotionTaskDialogMap[componentName].CommandLinkData as Action<UIApplication>;
                executeFunc(application);
            }
            else
            {
                // "TM" takes this path, starting its CommandLinkData string as a process.
                ProcessUtils.ProcessStart(TwinmotionTaskDialogMap[componentName].CommandLinkData as string, null, true, true);
            }
        }
    }

    public static void ShowTwinmotionIsNotInstalled()
    {
        ShowTaskDialog("TM");
    }

    public static void ShowTwinmotionGPUDisabled()
    {
        ShowTaskDialog("GD");
    }

    public static void ShowDatasmithDllCannotBeLoaded()
    {
        ShowTaskDialog("DL");
    }

    public static void ShowMissingTwinmotionLibrary(UIApplication application)
    {
        ShowTaskDialog("ML", application);
    }
}
