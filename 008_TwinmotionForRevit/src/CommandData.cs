using System;
using Autodesk.Revit.UI.Events;

namespace TwinmotionForRevit
{
    /// <summary>One host command the add-in takes over: its id, its enable check and its handler.</summary>
    public class CommandData
    {
        public string CommandId;
        public EventHandler<CanExecuteEventArgs> CanExecuteFunc;
        public ExecuteFunc ExecuteFunc;
    }
}
