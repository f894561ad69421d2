// Stand-in of the host UI library's child window: a WPF window owned by the host's main window, with F1 help.
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace Autodesk.UI.Windows
{
    /// <summary>A dialog window of the host: F1 (the Help command) asks the window for its help.</summary>
    public class ChildWindow : Window
    {
        public ChildWindow()
        {
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, (s, e) => e.Handled = OnContextHelp()));
        }

        /// <summary>Makes the window with that handle the owner of this one.</summary>
        public void SetParent(IntPtr parentHandle)
        {
            new WindowInteropHelper(this).Owner = parentHandle;
        }

        /// <returns>Whether help was shown; a window with no help of its own shows none.</returns>
        protected virtual bool OnContextHelp()
        {
            return false;
        }
    }
}
