// Plain stand-in of the host's task dialog: it writes what it shows to the host's log and returns the button the
// user clicks (StandInHost.DialogAnswer, else its default button).
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    public enum TaskDialogCommonButtons
    {
        None = 0,
        Ok = 1,
        Yes = 2,
        No = 4,
        Cancel = 8,
        Retry = 16,
        Close = 32
    }

    /// <summary>
    /// Values here count up from 0, so Retry is 3, Yes 4 and CommandLink1 7; in the host Retry is
    /// 4, Yes 6, No 7, Close 8 and CommandLink1 1001, so compare results by name, not number.
    /// </summary>
    public enum TaskDialogResult
    {
        None,
        Ok,
        Cancel,
        Retry,
        Yes,
        No,
        Close,
        CommandLink1,
        CommandLink2,
        CommandLink3,
        CommandLink4
    }

    public enum TaskDialogCommandLinkId
    {
        CommandLink1 = 1001,
        CommandLink2,
        CommandLink3,
        CommandLink4
    }

    public enum TaskDialogIcon
    {
        TaskDialogIconNone,
        TaskDialogIconWarning,
        TaskDialogIconError,
        TaskDialogIconInformation,
        TaskDialogIconShield
    }

    public partial class TaskDialog
    {
        private readonly List<string> m_commandLinks = new List<string>();

        public TaskDialog(string title)
        {
            Title = title;
        }

        public string Title { get; }
        public string Id { get; set; }
        public string MainInstruction { get; set; }
        public string MainContent { get; set; }
        public string FooterText { get; set; }
        public bool TitleAutoPrefix { get; set; } = true;
        public TaskDialogCommonButtons CommonButtons { get; set; }
        public TaskDialogResult DefaultButton { get; set; }
        public TaskDialogIcon MainIcon { get; set; }

        public void AddCommandLink(TaskDialogCommandLinkId id, string mainContent, string supportingContent)
        {
            m_commandLinks.Add(id + ": " + mainContent + (string.IsNullOrEmpty(supportingContent) ? "" : " (" + supportingContent + ")"));
        }

        public TaskDialogResult Show()
        {
            StandInHost.Log.Add("dialog: " + (TitleAutoPrefix ? "Revit - " : "") + Title + ": " + MainInstruction);
            foreach (string link in m_commandLinks)
            {
                StandInHost.Log.Add("  link " + link);
            }
            StandInHost.Log.Add("  buttons: " + CommonButtons + ", footer: " + FooterText);
            TaskDialogResult answer = StandInHost.DialogAnswer ?? DefaultButton;
            StandInHost.Log.Add("  clicked: " + answer);
            return answer;
        }
    }
}
