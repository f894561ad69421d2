// Plain stand-ins of the host's JSON converters that write a graph back as .dyn JSON: the workspace with its nodes (their live values), connectors, inputs and bindings.
using System;
using System.Linq;
using Dynamo.Graph.Connectors;
using Dynamo.Graph.Nodes;
using Dynamo.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Dynamo.Graph.Workspaces
{
    /// <summary>
    /// Writes a workspace: "Nodes" (each named by its type under "$type", as the serializer names types, with "Id",
    /// "Name", "IsSetAsInput", "IsSetAsOutput" and its value, see <see cref="NodeModel.WriteJson"/>),
    /// "Connectors", "Inputs" (the nodes set as inputs, with their values) and "Bindings" (the stand-in host binds
    /// no elements to nodes: empty). <see cref="HomeWorkspaceModel.FromJson"/> reads it back once "$type" is
    /// named "ConcreteType". Writes only.
    /// </summary>
    public partial class WorkspaceWriteConverter : JsonConverter
    {
        /// <param name="logger">Where the host logs what it could not write; the stand-in writes every node.</param>
        public WorkspaceWriteConverter(ILogger logger)
        {
        }

        public override bool CanRead => false;

        public override bool CanConvert(Type objectType)
        {
            return typeof(WorkspaceModel).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException("The workspace converter only writes.");
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var workspace = (WorkspaceModel)value;
            var nodes = workspace.Nodes.Select(NodeToJson).ToList();

            writer.WriteStartObject();
            writer.WritePropertyName("Nodes");
            new JArray(nodes).WriteTo(writer);
            writer.WritePropertyName("Connectors");
            serializer.Serialize(writer, workspace.Connectors.ToList());
            writer.WritePropertyName("Inputs");
            new JArray(workspace.Nodes.Zip(nodes, (node, json) => (node, json))
                .Where(n => n.node.IsInputNode && n.node.IsSetAsInput)
                .Select(n => new JObject { ["Id"] = n.json["Id"], ["Name"] = n.node.Name, ["Value"] = n.json["Value"] })).WriteTo(writer);
            writer.WritePropertyName("Bindings");
            new JArray().WriteTo(writer);
            writer.WriteEndObject();
        }

        private static JObject NodeToJson(NodeModel node)
        {
            var type = node.GetType();
            var json = new JObject
            {
                ["$type"] = type.FullName + ", " + type.Assembly.GetName().Name,
                ["Id"] = node.GUID.ToString("N"),
                ["Name"] = node.Name,
                ["IsSetAsInput"] = node.IsSetAsInput,
                ["IsSetAsOutput"] = node.IsSetAsOutput
            };
            node.WriteJson(json);
            return json;
        }
    }

    /// <summary>
    /// Writes a connector as the ids of the nodes it joins ("Start", "End") and its own ("Id"). Writes only.
    /// </summary>
    public partial class ConnectorConverter : JsonConverter
    {
        /// <param name="logger">Where the host logs a connector it could not read; the converter only writes.</param>
        public ConnectorConverter(ILogger logger)
        {
        }

        public override bool CanRead => false;

        public override bool CanConvert(Type objectType)
        {
            return typeof(ConnectorModel).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException("The connector converter only writes.");
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var connector = (ConnectorModel)value;
            new JObject
            {
                ["Start"] = connector.Start.GUID.ToString("N"),
                ["End"] = connector.End.GUID.ToString("N"),
                ["Id"] = connector.GUID.ToString("N")
            }.WriteTo(writer);
        }
    }

    /// <summary>
    /// The host writes with it the nodes it opened without knowing their type. The stand-in opens no such node (it
    /// refuses a graph with a node type it lacks), so the converter takes no type.
    /// </summary>
    public partial class DummyNodeWriteConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return false;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The host writes with it the typed parameters of custom nodes and functions. The stand-in has neither, so the
    /// converter takes no type.
    /// </summary>
    public partial class TypedParameterConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return false;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
