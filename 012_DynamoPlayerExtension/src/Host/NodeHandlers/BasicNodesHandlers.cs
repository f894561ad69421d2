/*
 * Converts a Dynamo home workspace into a JSON list of player items for the nodes marked as inputs
 * or outputs. StringifyNodesWithRoles gives each node its role and copies its id, name and any
 * pinned note. It then tries StringifyInputNode and StringifyOutputNode in turn, and the first
 * that claims the node fills in its type, value and flags; otherwise the item is typed
 * unsupported. Input handling checks concrete node classes in a fixed order, and handles sliders
 * and selection nodes generically. Output values come from WatchNodeHandler as JSON trees.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using CoreNodeModels;
using CoreNodeModels.Input;
using Dynamo.Graph;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Workspaces;
using Dynamo.Wpf.Properties;
using DynamoPlayer;
using Newtonsoft.Json;
using UnitsUI;

namespace DynamoPlayerExtension.Host.NodeHandlers
{
    internal class BasicNodesHandlers
    {
        /// <summary>
        /// Serializes the node to XML and collects the id attribute of each direct child element
        /// named instance, joined by commas, so ids a1 and b2 give "a1,b2". Returns null rather
        /// than an empty string when none exist.
        /// </summary>
        public static string getSelectionNodeValue(NodeModel node)
        {
            var doc = new XmlDocument();
            var instances = node.Serialize(doc, SaveContext.File)
                .ChildNodes
                .Cast<XmlNode>()
                .Where(subNode => subNode.Name.Equals("instance") && subNode.Attributes != null && subNode.Attributes["id"] != null)
                .Select(subNode => subNode.Attributes["id"].Value)
                .ToList();

            if (instances.Count == 0) return null;

            return string.Join(",", instances);
        }

        public static List<string> getDropdownNodeChoiceList(DSDropDownBase dropDownNode)
        {
            var items = dropDownNode.Items;
            // Each entry is "index:name", with index the item's position in Items, for example
            // "0:Wall" and "1:Floor", so a chosen entry carries the index needed to pick it again.
            return items.Select((item, idx) => string.Format("{0}:{1}", idx, item.Name)).ToList();
        }

        public static bool isEmptyFileOrDir(FileSystemBrowser fsb)
        {
            // A path counts as empty when it has no characters or ends with the resource text the
            // browser node shows when nothing is chosen.
            return fsb.Value.Length == 0 || fsb.Value.EndsWith(Resources.BrowserNodeNoFileSelected);
        }

        /// <summary>
        /// Acts only on items already given the Output role, and returns false otherwise. Watch
        /// nodes go through their own value path, and any other output node goes through its
        /// MirrorData cache; both end as type watch holding a JSON tree or null.
        /// </summary>
        private static bool StringifyOutputNode(PlayerItemNode newNode, NodeModel node)
        {
            if (newNode.Role != PlayerItemNode.NodeRole.Output) return false;

            if (node is Watch watch)
            {
                newNode.Type = "watch";
                var value = WatchNodeHandler.getWatchNodeValue(watch);
                newNode.Value = value;
                return true;
            }

            // Handle all other output nodes
            newNode.Type = "watch";
            var defaultValue = WatchNodeHandler.getNodeCachedValue(node.CachedValue);
            newNode.Value = defaultValue;
            
            return true;
        }

        /// <summary>
        /// Returns false for a role other than Input, or when the node's class is not recognized.
        /// That includes a LengthFromString whose Measure is not a Length. The first matching class
        /// wins, and ActionNeeded marks inputs that still lack a usable value.
        /// </summary>
        private static bool StringifyInputNode(PlayerItemNode newNode, NodeModel node)
        {
            if (newNode.Role != PlayerItemNode.NodeRole.Input) return false;
            if (node is DoubleInput)
            {
                newNode.Type = "edit";
                newNode.Value = (node as DoubleInput).Value;
                if (string.IsNullOrEmpty(newNode.Value))
                {
                    newNode.ActionNeeded = true;
                }
                return true;
            }
            if (node is LengthFromString)
            {
                var lfs = node as LengthFromString;
                if (lfs.Measure is DynamoUnits.Length lengthInput)
                {
                    newNode.Type = "length";
                    newNode.Value = lengthInput.UnitValue.ToString(CultureInfo.InvariantCulture);
                    if (string.IsNullOrEmpty(newNode.Value))
                    {
                        newNode.ActionNeeded = true;
                    }
                    return true;
                }
                return false;
            }
            if (node is UnitsUI.UnitInput)
            {
                var up = node as UnitsUI.UnitInput;
                newNode.Type = "unit";
                // Invariant culture keeps a dot as the decimal separator whatever the machine
                // locale, so 2.5 never becomes "2,5".
                newNode.Value = up.Value.ToString(CultureInfo.InvariantCulture);
                newNode.UnitId = up.SelectedUnit.TypeId;
                return true;
            }
            if (node is StringInput)
            {
                newNode.Type = "string";
                newNode.Value = (node as StringInput).Value;
                return true;
            }
            if (node is BoolSelector)
            {
                newNode.Type = "bool";
                newNode.Value = (node as BoolSelector).Value.ToString();
                return true;
            }

            if (node is FileSystemBrowser fileNode)
            {
                // Filename nodes are reported as filename, and every other FileSystemBrowser as
                // directory.
                newNode.Type = node is Filename ? "filename" : "directory";
                if (isEmptyFileOrDir(fileNode))
                {
                    newNode.Value = "";
                    newNode.ActionNeeded = true;
                }
                else
                {
                    newNode.Value = fileNode.Value;
                }
                return true;
            }

            // Sliders are generic over their numeric type, so each supported type is tried in
            // turn; only int, long and double sliders are recognized.
            if (handleSliderNode<int>(node, newNode))
            {
                return true;
            }
            if (handleSliderNode<long>(node, newNode))
            {
                return true;
            }
            if (handleSliderNode<double>(node, newNode))
            {
                return true;
            }

            // Cast returns null unless the node derives from SelectionBase<,>. ExtraInfoText
            // carries the number of selected objects, and zero means input is still needed.
            var selectionNode = SelectionBaseNodeHandler.Cast(node);
            if (selectionNode != null)
            {
                newNode.Type = "selector";
                newNode.InfoText = selectionNode.Text;
                newNode.Value = getSelectionNodeValue(node);
                var selectionCount = selectionNode.Selection.Count();
                if (selectionCount == 0) newNode.ActionNeeded = true;
                newNode.ExtraInfoText = selectionCount.ToString();
                return true;
            }

            if (node is DSDropDownBase)
            {
                var dn = node as DSDropDownBase;

                newNode.Type = "dropdown";
                newNode.ChoiceList = getDropdownNodeChoiceList(dn);
                // A SelectedIndex below zero means nothing is chosen; otherwise the matching
                // "index:name" entry becomes the value, so index 1 gives "1:Floor".
                if (dn.SelectedIndex >= 0)
                {
                    var choice = newNode.ChoiceList[dn.SelectedIndex];
                    newNode.Value = choice;
                }
                else
                {
                    newNode.ActionNeeded = true;
                }
                
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns a JSON array of items, or null when the workspace is null or no node qualifies.
        /// With nodeId set, only the node whose GUID matches it case-insensitively is emitted. If
        /// no node with a role matches, one item carrying that id with IsValid false is returned
        /// instead.
        /// </summary>
        public static string StringifyNodesWithRoles(HomeWorkspaceModel workspace, string nodeId = null)
        {

            if (workspace == null)
            {
                DynamoPlayer.Logger.reportError("null workspace when stringifying inputs");
                return null;
            }
            List<PlayerItemNode> nodes = new List<PlayerItemNode>();
            foreach (var node in workspace.Nodes)
            {
                PlayerItemNode.NodeRole role = PlayerItemNode.NodeRole.None;

                PlayerItemNode newNode = new PlayerItemNode();

                if (node is Watch)
                {
                    // LegacyOutput is true for a Watch renamed from the default "watch" name and
                    // not set as output. Only watches still named watch and not set as output are
                    // skipped; every other Watch becomes an output.
                    newNode.LegacyOutput = !node.Name.Equals("watch", System.StringComparison.OrdinalIgnoreCase) && !node.IsSetAsOutput;
                    if (!newNode.LegacyOutput && !node.IsSetAsOutput) continue;
                    role = PlayerItemNode.NodeRole.Output;
                }
                else
                {
                    // Other nodes need both the capability and the user's flag. Input is checked
                    // first, so a node that qualifies for both is treated as an input.
                    if (node.IsInputNode && node.IsSetAsInput)
                    {
                        role = PlayerItemNode.NodeRole.Input;
                    }
                    else if (node.IsOutputNode && node.IsSetAsOutput)
                    {
                        role = PlayerItemNode.NodeRole.Output;
                    }
                    else
                    {
                        continue;
                    }
                }

                if (nodeId != null)
                {
                    // In single-node mode the list can only hold the requested node, so once it is
                    // filled the remaining nodes are not scanned.
                    if (nodes.Count > 0)
                    {
                        break;
                    }
                    if (!node.GUID.ToString().Equals(nodeId, StringComparison.OrdinalIgnoreCase))
                        continue;
                }

                newNode.Id = node.GUID.ToString();
                newNode.NickName = node.Name;
                newNode.Name = "Value";
                newNode.Role = role;

                // The first note pinned to this node supplies its description.
                var noteForNode = workspace.Notes.FirstOrDefault(n => n != null && n.PinnedNode != null && n.PinnedNode.GUID.Equals(node.GUID));
                if (noteForNode != null)
                {
                    newNode.Description = noteForNode.Text;
                }

                if (StringifyInputNode(newNode, node))
                {
                    nodes.Add(newNode);
                    continue;
                }
                if (StringifyOutputNode(newNode, node))
                {
                    nodes.Add(newNode);
                    continue;
                }
                // Nodes that have a role but no matching handler are still listed, with type
                // unsupported.
                newNode.Type = "unsupported";
                nodes.Add(newNode);
            }

            if (nodes.Count == 0)
            {
                if (nodeId != null)
                {
                    PlayerItemNode outdatedNode = new PlayerItemNode();
                    outdatedNode.Id = nodeId;
                    outdatedNode.IsValid = false;
                    nodes.Add(outdatedNode);
                }
                else
                {
                    return null;
                }
            }

            return JsonConvert.SerializeObject(nodes);
        }

        /// <summary>
        /// Returns false unless the node is a SliderBase of exactly this T, since a
        /// SliderBase&lt;int&gt; is not a SliderBase&lt;double&gt;. Values are converted with
        /// invariant culture; a double slider with step 0.1 gives Step "0.1" and IsInt false.
        /// </summary>
        private static bool handleSliderNode<T>(NodeModel node, PlayerItemNode newNode) where T: IComparable<T>
        {
            if (!(node is SliderBase<T>))
            {
                return false;
            }

            var dn = node as SliderBase<T>;
            newNode.Type = "slider";
            newNode.Value = Convert.ToString(dn.Value, CultureInfo.InvariantCulture);
            newNode.Min = Convert.ToString(dn.Min, CultureInfo.InvariantCulture);
            newNode.Max = Convert.ToString(dn.Max, CultureInfo.InvariantCulture);
            newNode.Step = Convert.ToString(dn.Step, CultureInfo.InvariantCulture);
            newNode.IsInt = typeof(T) == typeof(int) || typeof(T) == typeof(long);
            return true;
        }
    }
}
