// Plain stand-in of the host view model's current graph and its command that opens a file (the stand-in draws nothing).
using Dynamo.Graph.Workspaces;
using Dynamo.Models;
using Dynamo.UI.Commands;

namespace Dynamo.ViewModels
{
    public partial class DynamoViewModel
    {
        private DelegateCommand openIfSavedCommand;

        public WorkspaceModel CurrentSpace => Model.CurrentWorkspace;

        /// <summary>
        /// Runs the <see cref="DynamoModel.OpenFileCommand"/> it is given on the model. The host asks first to save
        /// unsaved changes of the current graph; the stand-in keeps none, so it opens at once.
        /// </summary>
        public DelegateCommand OpenIfSavedCommand => openIfSavedCommand ??
            (openIfSavedCommand = new DelegateCommand(p => ((DynamoModel.OpenFileCommand)p).Execute(Model), p => p is DynamoModel.OpenFileCommand));
    }
}
