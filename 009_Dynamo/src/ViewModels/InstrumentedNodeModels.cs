using System;
using System.Windows;
using System.Windows.Controls;
using Dynamo.Core;
using Dynamo.Graph.Nodes;
using Dynamo.PackageManager;
using Dynamo.Utilities;
using Dynamo.Wpf.Interfaces;

namespace Dynamo.ViewModels
{
    /// <summary>
    /// Event arguments for event sent when Node wants to show a dialog to user.
    /// </summary>
    public class NodeDialogEventArgs : EventArgs
    {
        /// <summary>
        /// NodeModel class that invoked event
        /// </summary>
        public NodeModel Model { get; set; }

        /// <summary>
        /// Signifies handling for event to stop execution of Node.
        /// 
        /// If this is false the Node execution will continue after event is 
        /// fired, if it is true Node will fail out.
        /// 
        /// Can be used by listeners to determine if the event has been 
        /// handled by another listener.
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// Constructs a new NodeDialogEventArgs
        /// </summary>
        /// <param name="model">NodeModel class that invoked event.</param>
        public NodeDialogEventArgs(NodeModel model)
        {
            Model = model;
            // Starts false, so the node carries on running unless a listener marks the event
            // handled.
            Handled = false;
        }
    }

    /// <summary>
    /// Contains parameters required to generate a Package Manager's Terms of Use window.
    /// </summary>
    public class TermsOfUseHelperParams
    {
        /// <summary>
        /// The setters are internal, so outside this assembly the object can be constructed but not
        /// filled in.
        /// </summary>
        internal IBrandingResourceProvider ResourceProvider { get; set; }
        internal PackageManagerClient PackageManagerClient { get; set; }
        internal AuthenticationManager AuthenticationManager { get; set; }
        internal Action AcceptanceCallback { get; set; }
        internal Window Parent { get; set; }
    }
}
