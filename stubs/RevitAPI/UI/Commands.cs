// Plain stand-in of the host's commands: the ribbon commands add-ins may take over (by name), their bindings (the host
// asks the binding whether it can run, then runs it), and the external command contract.
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode
    {
        Manual,
        ReadOnly
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode)
        {
            Mode = mode;
        }

        public TransactionMode Mode { get; }
    }
}

namespace Autodesk.Revit.UI
{
    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public class ExternalCommandData
    {
        public UIApplication Application { get; set; }
    }

    public class RevitCommandId
    {
        // The host's ribbon commands that add-ins may take over: the renderer link's buttons and Manage Links.
        private static readonly string[] s_hostCommands =
        {
            "ID_OPEN_IN_TWINMOTION", "ID_TWINMOTION_DIRECT_LINK_AUTOSYNC_ENABLE", "ID_TWINMOTION_DIRECT_LINK_AUTOSYNC_DISABLE",
            "ID_TWINMOTION_DIRECT_LINK_SYNCHRONIZE", "ID_TWINMOTION_DIRECT_LINK_CONNECTIONS", "ID_TWINMOTION_EXPORT_TO_DATASMITH_FILE",
            "ID_TWINMOTION_MESSAGES", "ID_TWINMOTION_SETTINGS", "ID_TWINMOTION_SUB_SETTINGS", "ID_LINKED_DWG",
        };

        private RevitCommandId(uint id, string name)
        {
            Id = id;
            Name = name;
        }

        public uint Id { get; }
        public string Name { get; }

        /// <returns>The host's command of that name, or null when the host has none.</returns>
        public static RevitCommandId LookupCommandId(string name)
        {
            int index = Array.IndexOf(s_hostCommands, name);
            return index < 0 ? null : new RevitCommandId(35000 + (uint)index, name);
        }
    }

    public class AddInCommandBinding
    {
        internal AddInCommandBinding(RevitCommandId commandId)
        {
            CommandId = commandId;
        }

        public RevitCommandId CommandId { get; }

        public event EventHandler<CanExecuteEventArgs> CanExecute;
        public event EventHandler<ExecutedEventArgs> Executed;

        /// <summary>Asks the add-in whether the command can run now (the host greys the button when not).</summary>
        internal bool AskCanExecute(UIApplication application)
        {
            var args = new CanExecuteEventArgs();
            CanExecute?.Invoke(application, args);
            return args.CanExecute;
        }

        internal void RaiseExecuted(UIApplication application) =>
            Executed?.Invoke(application, new ExecutedEventArgs(CommandId));
    }
}
