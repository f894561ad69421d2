// Plain stand-in of the host's Dynamo.Models.DynamoModel, continued: opening a graph given as JSON text rather than a file (011's runner).
namespace Dynamo.Models
{
    public partial class DynamoModel
    {
        /// <summary>
        /// Opens the .dyn graph given as JSON as the current workspace, with no file behind it.
        /// </summary>
        public void OpenFileFromJson(string json)
        {
            OpenFromJson(json, null);
        }
    }
}
