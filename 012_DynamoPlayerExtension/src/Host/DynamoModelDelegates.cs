/*
 * Static helpers that each act on one Dynamo model or workspace and report success as a bool. They
 * open a graph file, either through the view model or directly on the model, and read or write
 * input node values as JSON. They also classify whether the graph is ready to run, serialize it
 * back to JSON, and start a run. Each helper first checks its arguments and, when a required one
 * is null or empty (or the file is absent, for the open helpers), logs an error and returns false,
 * so callers chain them on that flag. The open helpers do not reopen a graph whose path already
 * matches the current workspace, so later steps act on that already loaded workspace.
 */
using CoreNodeModels.Input;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Workspaces;
using Dynamo.Logging;
using Dynamo.Models;
using Dynamo.Utilities;
using Dynamo.ViewModels;
using DynamoPlayerExtension.Host.NodeHandlers;
using DynamoUtilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace DynamoPlayerExtension.Host
{
    /// <summary>
    /// Holds no state; every member is static and works only on the model, view model or workspace
    /// passed in.
    /// </summary>
    internal class DynamoModelDelegates
    {
        /// <summary>
        /// Opens through the view model's command rather than the model, so the open goes through
        /// the UI layer; the method returns true once the command has been executed and does not
        /// inspect whether loading succeeded.
        /// </summary>
        public static bool OpenGraphUI(DynamoViewModel dynamoViewModel, string graphPath, bool openFromScratch = false)
        {
            if (dynamoViewModel == null || string.IsNullOrEmpty(graphPath) || !System.IO.File.Exists(graphPath))
            {
                LogMessage.Error("Open Graph : invalid input params");
                return false;
            }

            // Paths are compared ignoring case, so with C:\G.dyn loaded a request for c:\g.dyn
            // returns true without reopening; openFromScratch set to true forces the open even
            // then.
            if (!openFromScratch && dynamoViewModel.CurrentSpace.FileName != null && dynamoViewModel.CurrentSpace.FileName.Equals(graphPath, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            dynamoViewModel.OpenIfSavedCommand.Execute(new DynamoModel.OpenFileCommand(graphPath, true));
            return true;
        }

        public static bool OpenGraph(DynamoModel dynamoModel, string graphPath, bool openFromScratch = false)
        {
            if (dynamoModel == null || string.IsNullOrEmpty(graphPath) || !System.IO.File.Exists(graphPath))
            {
                LogMessage.Error("Open Graph : invalid input params");
                return false;
            }

            // Same reuse rule as OpenGraphUI: a case-insensitive match on the current workspace's
            // file name skips the open and the view-info step below.
            if (!openFromScratch && dynamoModel.CurrentWorkspace.FileName != null && dynamoModel.CurrentWorkspace.FileName.Equals(graphPath, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            dynamoModel.OpenFileFromPath(graphPath, true);
            string json;
            System.Exception exception;
            // Only when the file parses as JSON is its extra view information pulled out and
            // applied to the newly current workspace; a file that does not parse still counts as
            // opened.
            if (PathHelper.isValidJson(graphPath, out json, out exception))
            {
                var extraViewInfo = WorkspaceViewModel.ExtraWorkspaceViewInfoFromJson(json);
                dynamoModel.CurrentWorkspace.UpdateWithExtraWorkspaceViewInfo(extraViewInfo);
            }

            return true;
        }


        public static bool GetInputsFromWorkspace(HomeWorkspaceModel workspace, out string inputs)
        {
            // inputs stays null when the workspace is missing; on success it holds the string
            // BasicNodesHandlers builds from the workspace's nodes.
            inputs = null;
            if (workspace == null)
            {
                LogMessage.Error("GetInputsFromWorkspace : invalid input params");
                return false;
            }

            inputs = BasicNodesHandlers.StringifyNodesWithRoles(workspace);
            return true;
        }

        public static bool SetInputsToWorkspace(DynamoModel dynamoModel, string inputs)
        {
            if (dynamoModel != null && !string.IsNullOrEmpty(inputs))
            {
                // Expects a JSON array of string-to-string objects; malformed JSON throws from
                // DeserializeObject and is not caught in this method.
                var updatedInputs = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(inputs);
                if (updatedInputs != null)
                {
                    foreach (var input in updatedInputs)
                    {
                        // An entry lacking any of Id, Name or Value is skipped with no log, so an
                        // array of three entries where one has no Value issues two update
                        // commands.
                        if (input.ContainsKey("Id") && input.ContainsKey("Name") && input.ContainsKey("Value"))
                        {
                            var command = new DynamoModel.UpdateModelValueCommand(input["Id"], input["Name"], input["Value"]);
                            command.Execute(dynamoModel);
                        }
                    }
                }
                // True even when the JSON was the literal null or every entry was skipped; only a
                // null model or empty string returns false.
                return true;
            }
            LogMessage.Error("SetInputsToWorkspace : invalid input params");
            return false;
        }

        /// <summary>
        /// Returns false only for a null workspace; the verdict is in graphStatus. Nodes are
        /// scanned in order: the first input found missing a value returns InputsNeeded at once,
        /// while other nodes outside Active or Dead set Warnings and the scan goes on, so
        /// InputsNeeded overrides Warnings whichever node comes first.
        /// </summary>
        public static bool ComputeGraphState(HomeWorkspaceModel workspace, bool ignoreMissingInputs, out GraphStatus graphStatus)
        {
            graphStatus = GraphStatus.Ok;
            if (workspace == null)
            {
                LogMessage.Error("ComputeGraphState : invalid input params");
                return false;
            }

            foreach (var node in workspace.Nodes)
            {
                FileSystemBrowser fileSystemBrowser = node as FileSystemBrowser;
                if (fileSystemBrowser != null)
                {
                    // File and directory browser nodes are judged only on emptiness and, through
                    // the continue below, never on their state, so they cannot produce Warnings.
                    bool isMissingInputs =  !ignoreMissingInputs && node.IsSetAsInput && BasicNodesHandlers.isEmptyFileOrDir(fileSystemBrowser);
                    if (isMissingInputs)
                    {
                        graphStatus = GraphStatus.InputsNeeded;
                        return true; //first missing input fail the checker
                    }
                    continue;
                }
                // For an input node set as input, Warning state is treated as a possibly missing
                // value; every such node ends in continue, so it never adds Warnings, even when
                // its value is present.
                if (node.State == ElementState.Warning)
                {
                    // handle missing inputs
                    if (node.IsInputNode && node.IsSetAsInput)
                    {
                        // inspired by SelectionBaseNodeHandler.IsModified
                        var selBaseNode = SelectionBaseNodeHandler.Cast(node);
                        if (selBaseNode != null)
                        {

                            bool isMissingInputs = (ignoreMissingInputs) ? false : !selBaseNode.Selection.Any(); //inspired from TryConvertToDisplayString 
                            if (isMissingInputs)
                            {
                                graphStatus = GraphStatus.InputsNeeded;
                                return true; //first missing input fail the checker
                            }
                            continue;
                        }

                        // inspired from DynamoDropdownNode to add peculiarities handling
                        var ddNode = node as CoreNodeModels.DSDropDownBase;
                        // SelectedIndex below zero, e.g. -1, means nothing is chosen in the
                        // dropdown.
                        if ((ddNode != null) && !ignoreMissingInputs && ddNode.SelectedIndex < 0)
                        {
                            graphStatus = GraphStatus.InputsNeeded;
                            return true; //first missing input fail the checker
                        }
                        continue;

                    }
                }
                 // Reached by nodes not handled above; any state other than Active or Dead, such
                 // as Warning on a non-input node, downgrades an Ok result to Warnings.
                 if ((node.State != ElementState.Active) && (node.State != ElementState.Dead))
                {
                    graphStatus = GraphStatus.Warnings;
                }
            }
            return true;
        }

        /// <summary>
        /// Serializes the live workspace, then splices its Nodes, Inputs and Bindings sections into
        /// the JSON read from the workspace's file on disk, so all other sections come from the
        /// saved file and these three from memory. Any exception, such as a workspace with no file
        /// name or an unreadable file, makes the method return false with resultGraph left null.
        /// </summary>
        public static bool GetGraphFromWorkspace(HomeWorkspaceModel workspace, out string resultGraph)
        {
            resultGraph = null;
            if (workspace == null)
            {
                LogMessage.Error("GetGraphFromWorkspace : invalid input params");
                return false;
            }

            bool fSuccess = true;

            resultGraph = null;
            try
            {
                var settings = new JsonSerializerSettings
                {
                    Error = ((sender, args) =>
                    {
                        // Marking each serializer error as handled lets Newtonsoft skip the
                        // failing member and keep writing the rest, instead of aborting the whole
                        // serialization.
                        args.ErrorContext.Handled = true;
                        Console.WriteLine(args.ErrorContext.Error);
                    }),
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    TypeNameHandling = TypeNameHandling.Auto,
                    Formatting = Newtonsoft.Json.Formatting.Indented,
                    Culture = System.Globalization.CultureInfo.InvariantCulture,
                    Converters = new List<JsonConverter> { new ConnectorConverter(null),
                        new WorkspaceWriteConverter(null), new DummyNodeWriteConverter(), new TypedParameterConverter() },
                    ReferenceResolverProvider = () => new IdReferenceResolver()
                };

                var json = JsonConvert.SerializeObject(workspace, settings);

                // The $type metadata written under TypeNameHandling.Auto is renamed to
                // ConcreteType everywhere in the JSON text.
                Regex replaceDollarType = new Regex("\\$type");
                json = replaceDollarType.Replace(json, "ConcreteType");

                var wstemp = Newtonsoft.Json.Linq.JObject.Parse(json);
                var nodestemp = wstemp.GetValue("Nodes");
                var inputstemp = wstemp.GetValue("Inputs");
                var bindingstemp = wstemp.GetValue("Bindings");

                var originalworkspace = Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(workspace.FileName));

                // Remove then Add puts each section at the end of the object; removing a key the
                // file lacks does nothing.
                originalworkspace.Remove("Nodes");
                originalworkspace.Add("Nodes", nodestemp);

                originalworkspace.Remove("Inputs");
                originalworkspace.Add("Inputs", inputstemp);

                originalworkspace.Remove("Bindings");
                originalworkspace.Add("Bindings", bindingstemp);

                resultGraph = originalworkspace.ToString();
            }
            catch (System.Exception) { fSuccess = false; }
            return fSuccess;
        }

        /// <summary>
        /// Returns true once Run returns; the outcome of evaluation is not examined here.
        /// </summary>
        public static bool RunWorkspace(HomeWorkspaceModel workspace)
        {
            if (workspace == null)
            {
                LogMessage.Error("RunWorkspace : invalid input params");
                return false;
            }
            workspace.Run();
            return true;
        }

    }


}
