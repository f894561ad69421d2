// Plain stand-in of the host's Dynamo.ViewModels.DynamoViewModel: the view model over the host's model.
using Dynamo.Models;

namespace Dynamo.ViewModels
{
    public partial class DynamoViewModel : ViewModelBase
    {
        public DynamoViewModel(DynamoModel model)
        {
            Model = model;
        }

        public DynamoModel Model { get; }
    }
}
