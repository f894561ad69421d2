/*
 * Turns the computed value of a Watch node, or any node's MirrorData cache, into a JSON tree of
 * WatchTreeItem objects. Both public entry points build an empty root, fill it through the
 * recursive processWatchTree, and return null when nothing was filled in. ProcessMirrorData first
 * turns MirrorData into nested ArrayLists, so one walker handles both sources. Lists and
 * dictionaries become parent items with indexed or keyed children, and other values become leaves.
 */
using System.Collections;
using System.Collections.Generic;
using CoreNodeModels;
using DesignScript.Builtin;
using Newtonsoft.Json;
using ProtoCore.Mirror;
using DynamoPlayer;

namespace DynamoPlayerExtension.Host.NodeHandlers
{
    internal class WatchNodeHandler
    {
        public static string getWatchNodeValue(Watch node)
        {
            if (node == null)
            {
                Logger.reportError("null watch node when getting value");
                return null;
            }

            if (node.CachedValue == null)
                return null;

            var watchTree = new WatchTreeItem();
            processWatchTree(watchTree, node.CachedValue);

            if (watchTree.IsEmpty()) return null;

            return JsonConvert.SerializeObject(watchTree);
        }

        /// <summary>
        /// Fills treeItem in place, labelling each child's Prefix with its list index or dictionary
        /// key before recursing. A list [5, "a"] gives a root with Text List and children 0 and 1
        /// whose Text is "5" and "a". A null value becomes the placeholder text ???.
        /// </summary>
        private static void processWatchTree(WatchTreeItem treeItem, object realItem)
        {
            if (treeItem == null)
            {
                Logger.reportError("unexpected null tree item when processing watch tree");
                return;
            }
            if (realItem == null)
            {
                treeItem.Text = "???";
                treeItem.Value = "";
                return;
            }
            if (realItem is ArrayList arr1)
            {
                int len = arr1.Count;
                for (int idx = 0; idx < len; ++idx)
                {
                    var newItem = new WatchTreeItem();

                    if (treeItem.Children == null)
                    {
                        treeItem.Children = new List<WatchTreeItem>();
                    }

                    newItem.Prefix = idx.ToString();
                    treeItem.Children.Add(newItem);

                    processWatchTree(newItem, arr1[idx]);
                }
                // Text is set after the loop, so an empty list still gets Text List and is not
                // treated as empty.
                treeItem.Text = "List";
                return;
            }
            if (realItem is Dictionary dic)
            {
                foreach (var key in dic.Keys)
                {
                    var newItem = new WatchTreeItem();

                    if (treeItem.Children == null)
                    {
                        treeItem.Children = new List<WatchTreeItem>();
                    }

                    newItem.Prefix = key;
                    treeItem.Children.Add(newItem);

                    processWatchTree(newItem, dic.ValueAtKey(key));
                }
                treeItem.Text = "Dictionary";
                return;
            }

            try
            {
                treeItem.Text = realItem.ToString();
                treeItem.Value = "";

                var type = realItem.GetType();
                // When the runtime type has an Id property, its value becomes Value. A null Id
                // throws on ToString and falls into the catch, which resets the item to ???.
                var propInfo = type.GetProperty("Id");
                if (propInfo != null)
                {
                    treeItem.Value = propInfo.GetValue(realItem, null).ToString();
                }
            }
            catch
            {
                treeItem.Text = "???";
                treeItem.Value = "";
                DynamoPlayer.Logger.reportError("exception when converting to string for watch");
            }
        }

        public static string getNodeCachedValue(MirrorData cachedValue)
        {
            if (cachedValue == null)
                return null;

            var outValue = ProcessMirrorData(cachedValue);

            var watchTree = new WatchTreeItem();
            processWatchTree(watchTree, outValue);

            if (watchTree.IsEmpty()) return null;

            return JsonConvert.SerializeObject(watchTree);
        }

        /// <summary>
        /// Collections are converted recursively into ArrayLists of their elements' data, and other
        /// values return their Data unchanged. A mirror of [[1,2],3] becomes an ArrayList holding
        /// an ArrayList of 1 and 2, followed by 3.
        /// </summary>
        private static object ProcessMirrorData(MirrorData cachedValue)
        {
            if (!cachedValue.IsCollection)
            {
                return cachedValue.Data;
            }

            var outArr = new ArrayList();
            foreach (var item in cachedValue.GetElements())
            {
                outArr.Add(ProcessMirrorData(item));
            }

            return outArr;
        }

        /// <summary>
        /// Serialized by Json.NET, so its property names become JSON keys; Prefix labels a child's
        /// position and Value holds an Id when one exists.
        /// </summary>
        private class WatchTreeItem
        {
            public string Text { get; set; }
            public string Value { get; set; }
            public string Prefix { get; set; }
            public List<WatchTreeItem> Children { get; set; }
            public bool IsEmpty()
            {
                // Empty means nothing at all was written. A root given ??? for null data, or given
                // Text List, is not empty.
                if (Children == null && string.IsNullOrEmpty(Text) && string.IsNullOrEmpty(Value))
                {
                    return true;
                }
                return false;
            }
        }
    }
}
