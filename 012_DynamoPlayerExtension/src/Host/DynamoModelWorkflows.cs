/*
 * Chains the delegate helpers into single steps keyed by a graph path. Each path-based workflow
 * opens the graph through the model and, only if that succeeds, acts on the current workspace cast
 * to HomeWorkspaceModel. Because opening is skipped when the path already matches the current
 * workspace, several calls in a row for one graph reuse the same loaded workspace and its values.
 * It also reports a scheduler backlog as busy and writes raw graph JSON to a temporary .dyn file
 * so it can be opened in the UI.
 */
using Dynamo.Graph.Workspaces;
using Dynamo.Models;
using Dynamo.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
namespace DynamoPlayerExtension.Host
{
    public class DynamoModelWorkflows
    {
        /// <summary>
        /// A null model or scheduler counts as not busy, so a host whose model has not started
        /// accepts work.
        /// </summary>
        public static bool IsDynamoModelBusy(DynamoModel dynamoModel)
        {
            if (dynamoModel == null || dynamoModel.Scheduler == null)
            {
                return false;
            }
            if (dynamoModel.Scheduler.HasPendingTasks)
            {
                return true;
            }
            return false;
        }

        public static bool GetGraph(DynamoModel dynamoModel, string graphPath,out string resultGraph)
        {
            resultGraph = "";
            bool fSuccess = DynamoModelDelegates.OpenGraph(dynamoModel, graphPath);

            if (fSuccess) {
                // If the current workspace is not a HomeWorkspaceModel, the as cast gives null and
                // the delegate logs and returns false.
                fSuccess = DynamoModelDelegates.GetGraphFromWorkspace(dynamoModel.CurrentWorkspace as HomeWorkspaceModel, out resultGraph);
            }

            return fSuccess;
        }

        public static bool GetInputsFromGraph(DynamoModel dynamoModel, string graphPath, out string inputs)
        {
            inputs = null;
            bool fSuccess = DynamoModelDelegates.OpenGraph(dynamoModel, graphPath);

            if (fSuccess)
            {
                fSuccess = DynamoModelDelegates.GetInputsFromWorkspace(dynamoModel.CurrentWorkspace as HomeWorkspaceModel, out inputs);
            }

            return fSuccess;
        }

        public static bool SetInputsToGraph(DynamoModel dynamoModel, string graphPath, string inputs, bool openFromScratch = false)
        {
            bool fSuccess = DynamoModelDelegates.OpenGraph(dynamoModel, graphPath, openFromScratch);
            if (fSuccess)
            {
                fSuccess = DynamoModelDelegates.SetInputsToWorkspace(dynamoModel,  inputs);
            }
            return fSuccess;
        }

        public static bool ComputeGraphStatus(DynamoModel dynamoModel, string graphPath, bool ignoreMissingInputs, out GraphStatus graphStatus)
        {
            graphStatus = GraphStatus.Ok;
            bool fSuccess = DynamoModelDelegates.OpenGraph(dynamoModel, graphPath);
            if (fSuccess)
            {
                fSuccess = DynamoModelDelegates.ComputeGraphState(dynamoModel.CurrentWorkspace as HomeWorkspaceModel, ignoreMissingInputs, out graphStatus);
            }
            return fSuccess;
        }
        public static bool RunGraph(DynamoModel dynamoModel, string graphPath, string inputs)
        {
            // The run is skipped whenever inputs could not be applied, which includes a null or
            // empty inputs string.
            bool fSuccess = SetInputsToGraph(dynamoModel, graphPath, inputs);

            if (fSuccess )
            {
                fSuccess = DynamoModelDelegates.RunWorkspace(dynamoModel.CurrentWorkspace as HomeWorkspaceModel);
            }
            return fSuccess;
        }

        public static bool OpenJsonAsGraph(DynamoViewModel dynamoViewModel, string filecontents)
        {
            // The name is the sanitized Name value, a dash and the content string's hash code; a
            // missing Name becomes an empty string, so hash 123 gives -123.dyn in the temp folder.
            // An existing file with that name is reused without being rewritten.
            var json = JObject.Parse(filecontents);
            var nameFile = ToFileNamePart(json["Name"] + "") + "-" +filecontents.GetHashCode() + ".dyn";
            string path = Path.Combine(Path.GetTempPath(), nameFile);
            if (!File.Exists(path))
            {
                var graph = JObject.Parse(filecontents);
                using (StreamWriter file = File.CreateText(path))
                using (JsonTextWriter writer = new JsonTextWriter(file))
                {
                    graph.WriteTo(writer);
                }
            }

            return DynamoModelDelegates.OpenGraphUI(dynamoViewModel, path);
        }

        /// <summary>
        /// Replaces each character found in Path.GetInvalidFileNameChars with an underscore and
        /// keeps the length, so A:B becomes A_B.
        /// </summary>
        private static string ToFileNamePart(string name)
        {
            var invalidChars = Path.GetInvalidFileNameChars();
            var chars = name.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (System.Array.IndexOf(invalidChars, chars[i]) >= 0)
                {
                    chars[i] = '_';
                }
            }
            return new string(chars);
        }


    }
}
