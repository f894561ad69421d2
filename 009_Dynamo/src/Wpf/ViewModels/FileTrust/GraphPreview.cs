using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Dynamo.Wpf.ViewModels.FileTrust
{
    /// <summary>
    /// What the file trust window draws of a graph: its nodes, where they stand, and the connectors between them.
    /// </summary>
    internal sealed class GraphPreview
    {
        /// <summary>
        /// The gap between nodes placed in a row when the file gives no position.
        /// </summary>
        internal const double RowStep = 200;

        private GraphPreview(List<PreviewNode> nodes, List<PreviewConnector> connectors)
        {
            Nodes = nodes;
            Connectors = connectors;
        }

        internal IReadOnlyList<PreviewNode> Nodes { get; }
        internal IReadOnlyList<PreviewConnector> Connectors { get; }

        /// <summary>
        /// Reads the graph's JSON: its "Nodes" (by "Id", named by "Name" or else by the class of "ConcreteType"),
        /// their positions from "View"/"NodeViews" ("Id", "X", "Y"), and the "Connectors" ("Start" and "End" node
        /// ids). A node with no position is placed in a row below the others; a connector naming a node the graph
        /// lacks is left out. Text that is not JSON throws.
        /// </summary>
        internal static GraphPreview FromText(string text)
        {
            var graph = JObject.Parse(text);
            var views = (graph["View"]?["NodeViews"] as JArray ?? new JArray()).OfType<JObject>()
                .Where(v => v["Id"] != null)
                .GroupBy(v => (string)v["Id"])
                .ToDictionary(g => g.Key, g => g.First());

            var nodes = new List<PreviewNode>();
            var unplaced = new List<PreviewNode>();
            foreach (var item in (graph["Nodes"] as JArray ?? new JArray()).OfType<JObject>())
            {
                var id = (string)item["Id"] ?? string.Empty;
                views.TryGetValue(id, out var view);
                var node = new PreviewNode(id, (string)item["Name"] ?? (string)view?["Name"] ?? TypeName((string)item["ConcreteType"]));
                if (view?["X"] != null && view["Y"] != null)
                {
                    node.X = (double)view["X"];
                    node.Y = (double)view["Y"];
                }
                else
                {
                    unplaced.Add(node);
                }
                nodes.Add(node);
            }

            var placed = nodes.Except(unplaced).ToList();
            double rowY = placed.Count == 0 ? 0 : placed.Max(n => n.Y) + RowStep;
            double rowX = placed.Count == 0 ? 0 : placed.Min(n => n.X);
            for (int i = 0; i < unplaced.Count; i++)
            {
                unplaced[i].X = rowX + i * RowStep;
                unplaced[i].Y = rowY;
            }

            var byId = nodes.GroupBy(n => n.Id).ToDictionary(g => g.Key, g => g.First());
            var connectors = new List<PreviewConnector>();
            foreach (var item in (graph["Connectors"] as JArray ?? new JArray()).OfType<JObject>())
            {
                if (byId.TryGetValue((string)item["Start"] ?? string.Empty, out var start)
                    && byId.TryGetValue((string)item["End"] ?? string.Empty, out var end))
                {
                    connectors.Add(new PreviewConnector(start, end));
                }
            }

            return new GraphPreview(nodes, connectors);
        }

        /// <summary>
        /// "CoreNodeModels.Input.DoubleInput, CoreNodeModels" gives "DoubleInput".
        /// </summary>
        private static string TypeName(string concreteType)
        {
            var fullName = (concreteType ?? string.Empty).Split(',')[0].Trim();
            return fullName.Substring(fullName.LastIndexOf('.') + 1);
        }
    }

    internal sealed class PreviewNode
    {
        internal PreviewNode(string id, string name)
        {
            Id = id;
            Name = name;
        }

        internal string Id { get; }
        internal string Name { get; }
        internal double X { get; set; }
        internal double Y { get; set; }
    }

    internal sealed class PreviewConnector
    {
        internal PreviewConnector(PreviewNode start, PreviewNode end)
        {
            Start = start;
            End = end;
        }

        internal PreviewNode Start { get; }
        internal PreviewNode End { get; }
    }
}
