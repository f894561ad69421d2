// Plain stand-in of the host's recordable commands on the model: opening a file and setting a node's value.
using System;
using System.Linq;

namespace Dynamo.Models
{
    public partial class DynamoModel
    {
        public abstract partial class RecordableCommand
        {
            public void Execute(DynamoModel dynamoModel)
            {
                ExecuteCore(dynamoModel);
            }

            protected abstract void ExecuteCore(DynamoModel dynamoModel);
        }

        public partial class OpenFileCommand : RecordableCommand
        {
            public OpenFileCommand(string filePath, bool forceManualExecutionMode = false)
            {
                FilePath = filePath;
            }

            public string FilePath { get; }

            protected override void ExecuteCore(DynamoModel dynamoModel)
            {
                dynamoModel.OpenFileFromPath(FilePath);
            }
        }

        /// <summary>
        /// Sets a value of the node of the current workspace with the given id, from its text form; an unknown id
        /// changes nothing.
        /// </summary>
        public partial class UpdateModelValueCommand : RecordableCommand
        {
            public UpdateModelValueCommand(string modelGuid, string name, string value)
            {
                ModelGuid = modelGuid;
                Name = name;
                Value = value;
            }

            public string ModelGuid { get; }
            public string Name { get; }
            public string Value { get; }

            protected override void ExecuteCore(DynamoModel dynamoModel)
            {
                if (!Guid.TryParse(ModelGuid, out var id))
                {
                    return;
                }

                var node = dynamoModel.CurrentWorkspace.Nodes.FirstOrDefault(n => n.GUID == id);
                node?.UpdateValue(Name, Value);
            }
        }
    }
}
