// Plain stand-in of the host's commands as add-ins rebind them: command ids looked up by name, and the bindings an
// add-in makes at startup to run a host command its own way (the host asks the binding whether it can run, then runs it).
using System;
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    public class RevitCommandId
    {
        private static readonly Dictionary<string, RevitCommandId> s_ids = new Dictionary<string, RevitCommandId>();

        private RevitCommandId(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <returns>The id of the host's command of that name (one id per name); null for no name.</returns>
        public static RevitCommandId LookupCommandId(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (!s_ids.TryGetValue(name, out RevitCommandId id))
            {
                id = new RevitCommandId(name);
                s_ids[name] = id;
            }
            return id;
        }
    }

    public class AddInCommandBinding
    {
        internal AddInCommandBinding(RevitCommandId commandId)
        {
            RevitCommandId = commandId;
        }

        public RevitCommandId RevitCommandId { get; }

        public event EventHandler<ExecutedEventArgs> Executed;
        public event EventHandler<CanExecuteEventArgs> CanExecute;

        /// <summary>Asks the add-in; with no CanExecute handler the command can run.</summary>
        internal bool RaiseCanExecute(UIApplication uiApp)
        {
            var args = new CanExecuteEventArgs { CanExecute = true };
            CanExecute?.Invoke(uiApp, args);
            return args.CanExecute;
        }

        internal void RaiseExecuted(UIApplication uiApp)
        {
            Executed?.Invoke(uiApp, new ExecutedEventArgs());
        }
    }

    public partial class UIControlledApplication
    {
        private readonly Dictionary<RevitCommandId, AddInCommandBinding> m_bindings = new Dictionary<RevitCommandId, AddInCommandBinding>();

        public ControlledApplication ControlledApplication { get; } = new ControlledApplication();

        /// <summary>Raised by the host when the user picks another theme.</summary>
        public event EventHandler<ThemeChangedEventArgs> ThemeChanged;

        /// <exception cref="Autodesk.Revit.Exceptions.ApplicationException">The command is bound already.</exception>
        public AddInCommandBinding CreateAddInCommandBinding(RevitCommandId commandId)
        {
            if (m_bindings.ContainsKey(commandId))
            {
                throw new Autodesk.Revit.Exceptions.ApplicationException("The command " + commandId.Name + " is bound by an add-in already.");
            }
            var binding = new AddInCommandBinding(commandId);
            m_bindings.Add(commandId, binding);
            return binding;
        }

        internal AddInCommandBinding GetBinding(string commandName)
        {
            RevitCommandId id = RevitCommandId.LookupCommandId(commandName);
            return id != null && m_bindings.TryGetValue(id, out AddInCommandBinding binding) ? binding : null;
        }

        internal int RaiseThemeChanged()
        {
            Delegate[] handlers = ThemeChanged?.GetInvocationList() ?? Array.Empty<Delegate>();
            ThemeChanged?.Invoke(this, new ThemeChangedEventArgs());
            return handlers.Length;
        }
    }
}

namespace Autodesk.Revit.UI.Events
{
    public class ExecutedEventArgs : EventArgs
    {
    }

    public class CanExecuteEventArgs : EventArgs
    {
        public bool CanExecute { get; set; }
    }

    public class ThemeChangedEventArgs : EventArgs
    {
    }
}
