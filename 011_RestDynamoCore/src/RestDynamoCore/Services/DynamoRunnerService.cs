/*
 * Loads a JSON graph into one shared Dynamo model, runs it and turns its output nodes into an
 * ExecuteResponse. Init must run before ExecuteGraph, which reads _model without checking it. The
 * _running flag admits one run at a time, and ResponseOf, OutputOf and ValueOf read the values the
 * run cached on the nodes.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Workspaces;
using Dynamo.Models;
using IO.Swagger.Models;
using Newtonsoft.Json.Linq;
using ProtoCore.Mirror;

namespace RestDynamoCore.Services
{
    /// <summary>
    /// Runs one graph at a time in one Dynamo model, started by Init.
    /// </summary>
    public class DynamoRunnerService : IDynamoRunnerService
    {
        /// <summary>
        /// Only the first Init's model is kept, because CompareExchange stores it only while the
        /// field is still null.
        /// </summary>
        private DynamoModel _model;
        private int _running;

        /// <summary>
        /// Starts the model once. The engine draws no geometry here, so there is nothing to make thumbnails of:
        /// createThumbnails changes nothing.
        /// </summary>
        public void Init(bool createThumbnails)
        {
            Interlocked.CompareExchange(ref _model, new DynamoModel(), null);
        }

        /// <inheritdoc />
        public (bool busy, ExecuteResponse executeResponse) ExecuteGraph(object body, string dependencyPath = null)
        {
            // Sets the flag to 1 only when it was 0, so a concurrent caller gets busy at once
            // instead of waiting.
            if (Interlocked.CompareExchange(ref _running, 1, 0) != 0)
            {
                return (true, null);
            }

            try
            {
                if (dependencyPath != null && !File.Exists(dependencyPath))
                {
                    throw new ApplicationException($"The dependency file {dependencyPath} was not found");
                }

                // A JSON object or array is written back out as text, while a string token or any
                // other body gives its ToString, which is the graph text itself.
                var json = body is JToken token && token.Type != JTokenType.String ? token.ToString() : body?.ToString();
                if (string.IsNullOrWhiteSpace(json))
                {
                    throw new ArgumentException("No graph was given");
                }

                _model.OpenFileFromJson(json);
                var workspace = (HomeWorkspaceModel)_model.CurrentWorkspace;
                workspace.Run();
                return (false, ResponseOf(workspace));
            }
            finally
            {
                // Runs after errors too, so a failed run does not leave the service busy.
                Interlocked.Exchange(ref _running, 0);
            }
        }

        private static ExecuteResponse ResponseOf(HomeWorkspaceModel workspace)
        {
            return new ExecuteResponse
            {
                Outputs = workspace.Nodes.Where(n => n.IsSetAsOutput).Select(OutputOf).ToList(),
                Warnings = workspace.Nodes.Where(n => n.State == ElementState.Warning)
                    .Select(n => $"{n.Name} ({n.GUID}) has no value").ToList()
            };
        }

        private static Node OutputOf(NodeModel node)
        {
            Node output;
            var value = ValueOf(node.CachedValue);
            // Type patterns never match null, so a null value, like a list, falls to the plain
            // OutputNode; an int 3 becomes an IntegerOutputNode holding 3.
            switch (value)
            {
                case bool flag:
                    output = new BooleanOutputNode { Value = flag };
                    break;
                case double number:
                    output = new FloatOutputNode { Value = number };
                    break;
                case int _:
                case long _:
                    output = new IntegerOutputNode { Value = Convert.ToInt64(value) };
                    break;
                case string text:
                    output = new StringOutputNode { Value = text };
                    break;
                default:
                    output = new OutputNode { Value = value };
                    break;
            }

            output.Id = node.GUID.ToString();
            output.Name = node.Name;
            return output;
        }

        private static object ValueOf(MirrorData data)
        {
            if (data == null)
            {
                return null;
            }
            // Recurses, so a nested list [1,[2,3]] becomes a List holding 1 and a List of 2 and 3.
            return data.IsCollection ? data.GetElements().Select(ValueOf).ToList() : data.Data;
        }
    }
}
