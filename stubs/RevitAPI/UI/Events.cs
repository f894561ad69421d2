// Plain stand-in of the host's UI events: a view activated, the host idle, a command asked whether it can run or run,
// the theme changed.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Events
{
    public class ViewActivatedEventArgs
    {
        internal ViewActivatedEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }

    public class IdlingEventArgs
    {
        internal IdlingEventArgs()
        {
        }
    }

    public class CanExecuteEventArgs
    {
        internal CanExecuteEventArgs()
        {
        }

        /// <summary>Starts true: each handler may only narrow it.</summary>
        public bool CanExecute { get; set; } = true;
    }

    public class ExecutedEventArgs
    {
        internal ExecutedEventArgs(RevitCommandId commandId)
        {
            CommandId = commandId;
        }

        public RevitCommandId CommandId { get; }
    }

    public class ThemeChangedEventArgs
    {
    }
}
