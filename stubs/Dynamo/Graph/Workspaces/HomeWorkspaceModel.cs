// Plain stand-in of the host's Dynamo.Graph.Workspaces.HomeWorkspaceModel: a graph read from .dyn JSON, whose Run passes each input node's value along the connectors (no script engine).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dynamo.Graph.Connectors;
using Dynamo.Graph.Nodes;
using Newtonsoft.Json.Linq;

namespace Dynamo.Graph.Workspaces
{
    public partial class HomeWorkspaceModel : WorkspaceModel
    {
        private static Dictionary<string, Type> nodeTypes;

        /// <summary>
        /// Reads a .dyn graph: "Nodes", each with "ConcreteType" (a node class, by name or full name, an assembly
        /// part after a comma left aside), "Id", "Name", "IsSetAsInput", "IsSetAsOutput" and what its type keeps
        /// ("Value"...); "Connectors", each with the "Start" and "End" node ids. The "View" section is left to
        /// <see cref="WorkspaceModel.UpdateWithExtraWorkspaceViewInfo"/>.
        /// </summary>
        internal static HomeWorkspaceModel FromJson(string json, string fileName)
        {
            var graph = JObject.Parse(json);
            var workspace = new HomeWorkspaceModel { FileName = fileName };
            var nodesById = new Dictionary<Guid, NodeModel>();

            foreach (var item in (graph["Nodes"] as JArray ?? new JArray()).OfType<JObject>())
            {
                var node = CreateNode((string)item["ConcreteType"]);
                node.GUID = Guid.Parse((string)item["Id"]);
                node.Name = (string)item["Name"] ?? node.GetType().Name;
                node.IsSetAsInput = (bool?)item["IsSetAsInput"] ?? false;
                node.IsSetAsOutput = (bool?)item["IsSetAsOutput"] ?? false;
                node.ReadJson(item);
                nodesById[node.GUID] = node;
                workspace.AddNode(node);
            }

            foreach (var item in (graph["Connectors"] as JArray ?? new JArray()).OfType<JObject>())
            {
                workspace.AddConnector(NodeOf(nodesById, item, "Start"), NodeOf(nodesById, item, "End"));
            }

            return workspace;
        }

        private static NodeModel NodeOf(Dictionary<Guid, NodeModel> nodesById, JObject connector, string end)
        {
            var id = (string)connector[end];
            if (!Guid.TryParse(id, out var guid) || !nodesById.TryGetValue(guid, out var node))
            {
                throw new InvalidDataException($"A connector's {end} names no node of the graph: '{id}'.");
            }
            return node;
        }

        private static NodeModel CreateNode(string concreteType)
        {
            if (nodeTypes == null)
            {
                var types = typeof(NodeModel).Assembly.GetTypes()
                    .Where(t => typeof(NodeModel).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition)
                    .ToList();
                nodeTypes = types.GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());
                foreach (var type in types)
                {
                    nodeTypes[type.FullName] = type;
                }
            }

            var name = (concreteType ?? string.Empty).Split(',')[0].Trim();
            if (!nodeTypes.TryGetValue(name, out var nodeType))
            {
                throw new InvalidDataException($"Unknown node type '{concreteType}'.");
            }
            return (NodeModel)Activator.CreateInstance(nodeType);
        }

        /// <summary>
        /// Runs the graph: each node, once the nodes connected to it have run, passes on the value it gives (an
        /// input its own, another what reached it along its connectors, in connector order). A node on a cycle
        /// gets no value.
        /// </summary>
        public void Run()
        {
            RunSettings.RunEnabled = false;
            var incoming = Nodes.Distinct().ToDictionary(n => n, n => new List<ConnectorModel>());
            foreach (var connector in Connectors)
            {
                incoming[connector.End].Add(connector);
            }

            var values = new Dictionary<NodeModel, object>();
            var waiting = incoming.Keys.ToList();
            bool progressed = true;
            while (waiting.Count > 0 && progressed)
            {
                progressed = false;
                foreach (var node in waiting.ToList())
                {
                    var connectors = incoming[node];
                    if (!connectors.All(c => values.ContainsKey(c.Start)))
                    {
                        continue;
                    }

                    var value = node.Evaluate(connectors.Select(c => values[c.Start]).ToList());
                    node.OnEvaluated(value);
                    values[node] = value;
                    waiting.Remove(node);
                    progressed = true;
                }
            }

            foreach (var node in waiting)
            {
                node.OnEvaluated(null);
            }
            RunSettings.RunEnabled = true;
        }
    }
}
