/*
 * Serves player requests against a Dynamo model in two phases for each queued item.
 * ExecutePlayerItem performs the requested action (open the graph, apply inputs, possibly run it)
 * and moves the item's status from a request value to the matching started or in-progress value.
 * RemovePlayerItemInProgress later, when the connection holds and the scheduler is idle, builds
 * the response for a head item in one of those states, sends it and dequeues it.
 * CanSchedulePlayerItem admits or rejects new requests based on model state, a busy scheduler, run
 * settings and whether the item's node ids exist in the open graph. Subclasses supply the dispatch
 * loop and may override ExecuteNode and LoadDependencies, which do nothing here.
 */
using Dynamo.Graph.Workspaces;
using Dynamo.Models;
using Dynamo.ViewModels;
using DynamoPlayer;
using DynamoPlayerExtension.Host.NodeHandlers;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace DynamoPlayerExtension.Host
{
    public class PlayerHostDynamo : PlayerHost
    {
        /// <summary>
        /// May be null; getDynamoModelState then reports NotStarted.
        /// </summary>
        protected DynamoModel DynamoModel { get; set; }
        protected DynamoViewModel DynamoViewModel { get; set; }

        public PlayerHostDynamo(DynamoPlayer.PlayerServer server, DynamoViewModel dynamoViewModel, DynamoModel dynamoModel
            ) : base(server)
        {
            this.DynamoViewModel = dynamoViewModel;
            this.DynamoModel = dynamoModel;
        }

        /// <summary>
        /// Test mode is reported as StartedUIless whatever the model's own State says.
        /// </summary>
        public DynamoModel.DynamoModelState getDynamoModelState()
        {
            if (DynamoModel == null)
            {
                return DynamoModel.DynamoModelState.NotStarted;
            }

            if (DynamoModel.IsTestMode)
            {
                return DynamoModel.DynamoModelState.StartedUIless;
            }
            return DynamoModel.State;
        }
        /// <summary>
        /// Checks run in order and the first rejection wins: a busy scheduler gives busy; a
        /// DbModeOnly verification, node info, node execution or close request while the UI is up
        /// gives closehost; a null or not-started model accepts; with the UI up, a workspace with
        /// RunEnabled false gives busy, and an item for the open file naming a node the workspace
        /// lacks gives reviewinputs.
        /// </summary>
        public override bool CanSchedulePlayerItem(PlayerItemDescriptor newItem, ref string rejectionResult)
        {
            if (DynamoModelWorkflows.IsDynamoModelBusy(this.DynamoModel))
            {
                rejectionResult = "busy";
                return false;
            }

            if (DynamoModel == null)
            {
                return true; // Dynamo Host will be started as soon as schedulled process begins
            }

            DynamoModel.DynamoModelState dynamoModelState = getDynamoModelState();
            if (newItem.DbModeOnly && dynamoModelState == DynamoModel.DynamoModelState.StartedUI)
            {
                if (newItem.Status == PlayerItemDescriptor.ProcessingStatus.VerificationRequest ||
                    newItem.Status == PlayerItemDescriptor.ProcessingStatus.NodeInfoRequested ||
                    newItem.Status == PlayerItemDescriptor.ProcessingStatus.NodeExecutionRequest ||
                    newItem.Status == PlayerItemDescriptor.ProcessingStatus.CloseRequested)
                {
                    rejectionResult = "closehost";
                    return false; // not accepting these requests in db mode
                }
            }

            if (dynamoModelState == DynamoModel.DynamoModelState.NotStarted)
            {
                return true; // Dynamo Host will be started as soon as schedulled process begins
            }

            bool fReviewInputsMissmatch = false;
            bool acceptTask = true;
            // some schedulings are subordinated to a on going graph verification
            if (dynamoModelState == DynamoModel.DynamoModelState.StartedUI)
            {
                var hWorkspaceModel = this.DynamoModel.CurrentWorkspace as HomeWorkspaceModel;

                if (hWorkspaceModel != null)
                {
                    if (!hWorkspaceModel.RunSettings.RunEnabled)
                    {
                        acceptTask = false; // handling running workspaces not accepting new task despite uistarted
                    }
                    else if (hWorkspaceModel.FileName.Equals(newItem.Path, System.StringComparison.OrdinalIgnoreCase) &&
                     !string.IsNullOrEmpty(newItem.NodeDetails))
                    {
                        try
                        {
                            var inputNodes = JsonConvert.DeserializeObject<List<PlayerItemNode>>(newItem.NodeDetails);

                            foreach (var itemNode in inputNodes)
                            {
                                // Ids are matched ignoring case against node GUID strings; an id
                                // of a node deleted from the open graph leaves currentNode null
                                // and rejects the item with reviewinputs.
                                var currentNode = hWorkspaceModel.Nodes.FirstOrDefault(node => itemNode.Id.Equals(node.GUID.ToString(), System.StringComparison.OrdinalIgnoreCase));
                                if (currentNode == null)
                                {
                                    acceptTask = false;
                                    fReviewInputsMissmatch = true;
                                    break;
                                }
                            }
                        }
                        catch (System.Exception e)
                        {
                            // A parse failure is only logged; acceptTask stays true, so the item
                            // is admitted.
                            Dynamo.Logging.LogMessage.Error("Exception parsing NodeDetails: " + e.Message);
                        }
                    }
                }
            }
            if (!acceptTask)
            {
                rejectionResult = fReviewInputsMissmatch ? "reviewinputs" : "busy";
            }

            return acceptTask;
        }

        /// <summary>
        /// Sends the response and dequeues only when the head item is in a started or cancelled
        /// state. If the connection is down or the model is busy, it leaves the item at the head,
        /// so responses stay in order; ExecuteNextPlayerItem reschedules while it stays there.
        /// </summary>
        protected void RemovePlayerItemInProgress()
        {
            lock (PlayerItems)
            {
                if (PlayerItems.Count > 0)
                {
                    // check first element and return result if some
                    var item = PlayerItems.First();
                    if ((item.Status == PlayerItemDescriptor.ProcessingStatus.NodeInfoStarted) ||
                        (item.Status == PlayerItemDescriptor.ProcessingStatus.EditInProgress) ||
                        (item.Status == PlayerItemDescriptor.ProcessingStatus.NodeExecutionStarted) ||
                        (item.Status == PlayerItemDescriptor.ProcessingStatus.VerificationStarted) ||
                        (item.Status == PlayerItemDescriptor.ProcessingStatus.Cancelled) ||
                        (item.Status == PlayerItemDescriptor.ProcessingStatus.CloseStarted)
                      )
                    {
                        if (!CheckConnection() || DynamoModelWorkflows.IsDynamoModelBusy(this.DynamoModel))
                        {
                            return;
                        }

                        var returnDetails = new Dictionary<string, string>();
                        returnDetails["id"] = item.Id;
                        returnDetails["path"] = item.Path;
                        // Building the result can open the graph at item.Path again through the
                        // workflows, which does nothing when that path is already current.
                        var execResult = ComputePlayerItemExecutionResult(item);
                        returnDetails["result"] = execResult.Result;
                        returnDetails["resultdetails"] = execResult.ResultDetails;
                        returnDetails["resultgraph"] = execResult.ResultGraph;
                        var serialization = JsonConvert.SerializeObject(returnDetails);
                        PlayerServer.RespondToClient(serialization);
                        // Sending and dequeuing happen under one lock, so the head cannot change
                        // between the response and its removal.
                        PlayerItems.RemoveAt(0);
                    }
                }
            }
        }

        /// <summary>
        /// Maps the item's status to result text and details; since RemovePlayerItemInProgress
        /// filters by status, only started, in-progress and cancelled items normally arrive here,
        /// and any other status yields errors.
        /// </summary>
        protected PlayerItemExecutionResult ComputePlayerItemExecutionResult(PlayerItemDescriptor item)
        {
            PlayerItemExecutionResult result = new PlayerItemExecutionResult();

            if (item.IncludeGraphInResult)
            {
                string resultGraph = "";
                // When the graph cannot be produced, the failure is only logged and ResultGraph
                // keeps its default value.
                if (DynamoModelWorkflows.GetGraph(this.DynamoModel, item.Path, out resultGraph))
                {
                    result.ResultGraph = resultGraph;
                }
                else
                {
                    Dynamo.Logging.LogMessage.Error("Failed to set graph in result for Player item : " + item.Path);
                }
            }

            switch (item.Status)
            {
                case PlayerItemDescriptor.ProcessingStatus.VerificationStarted:
                    string inputs;
                    // The success flag is ignored; inputs is null when the graph could not be
                    // opened or read.
                    DynamoModelWorkflows.GetInputsFromGraph(this.DynamoModel, item.Path, out inputs);
                    result.ResultDetails = inputs;
                    GraphStatus graphStatus;
                    // Only GraphStatus.Ok gives success; Warnings, InputsNeeded or a failed check
                    // all give errors.
                    if (DynamoModelWorkflows.ComputeGraphStatus(this.DynamoModel, item.Path, item.IgnoreInputs, out graphStatus))
                    {
                        if (graphStatus == GraphStatus.Ok)
                        {
                            result.Result = "success";
                        }
                        else 
                        {
                            result.Result = "errors";
                        }
                    }
                    else
                    {
                        result.Result = "errors";
                    }
                    break;

                case PlayerItemDescriptor.ProcessingStatus.EditInProgress:
                    result.Result = "editcompleted";
                    break;
         
                case PlayerItemDescriptor.ProcessingStatus.NodeInfoStarted:
                    string inputs2;
                    DynamoModelWorkflows.GetInputsFromGraph(this.DynamoModel, item.Path, out inputs2);
                    result.ResultDetails = inputs2;
                    result.Result = "nodeinfocompleted";
                    break;
                case PlayerItemDescriptor.ProcessingStatus.NodeExecutionStarted:
                    {
                        // ExecuteNode is empty in this class, so unless a subclass overrides it,
                        // the details describe the workspace as it already is, built for
                        // NodeToExecuteId.
                        ExecuteNode(this.DynamoModel.CurrentWorkspace as HomeWorkspaceModel, item.NodeToExecuteId);
                        result.ResultDetails = BasicNodesHandlers.StringifyNodesWithRoles(this.DynamoModel.CurrentWorkspace as HomeWorkspaceModel, item.NodeToExecuteId);
                        result.Result = "nodeexecuted";
                    }
                    break;

                case PlayerItemDescriptor.ProcessingStatus.CloseStarted:
                    result.Result = "cleanok";
                    break;

                case PlayerItemDescriptor.ProcessingStatus.Cancelled:
                    // A cancelled item reports whatever ProcessingResult was stored on it.
                    result.Result = item.ProcessingResult;                  
                    break;

                default:
                    result.Result = "errors"; // this result is not expected and consider and error
                    break;
            }

            return result;
        }

        protected virtual void ExecuteNode(HomeWorkspaceModel workspace, string nodeGUID)
        {
        }

        protected virtual void LoadDependencies(PlayerItemDescriptor item)
        {
        }
        /// <summary>
        /// Performs the action for one item and advances its status; the response is sent later by
        /// RemovePlayerItemInProgress. On a missing model, an edit requested without the UI, or the
        /// UI state with no view model, it only logs and returns, leaving the item's status
        /// unchanged.
        /// </summary>
        protected void ExecutePlayerItem(PlayerItemDescriptor itemToExecute)
        {
            DynamoModel.DynamoModelState dynamoModelState = getDynamoModelState();
            if (DynamoModel == null || dynamoModelState == DynamoModel.DynamoModelState.NotStarted)
            {
                Dynamo.Logging.LogMessage.Error("Missing Dynamo Model when executing Player item " + itemToExecute.Path);
                return;
            }

            if (dynamoModelState != DynamoModel.DynamoModelState.StartedUI
                && itemToExecute.Status == PlayerItemDescriptor.ProcessingStatus.EditRequest)
            {
                Dynamo.Logging.LogMessage.Error("Missmatch between Dynamo Model State and Player item action" + itemToExecute.Path);
                return; //can't open graph in edit mode without ui
            }

            if ((dynamoModelState == DynamoModel.DynamoModelState.StartedUI) && (DynamoViewModel == null))
            {
                Dynamo.Logging.LogMessage.Error("Missmatch between Dynamo Model State and Player item action" + itemToExecute.Path);
                return; //can't acces Ui without DynamoVM
            }
            LoadDependencies(itemToExecute);
            if (!string.IsNullOrEmpty(itemToExecute.NodeDetails))
            {
                try
                {
                    // Filtering is idempotent, so calling this again on an already trimmed item,
                    // as the default host can do for a head item that is still waiting, gives the
                    // same list; three nodes with one unsupported become two.
                    var inputNodesOnly = JsonConvert.DeserializeObject<List<PlayerItemNode>>(itemToExecute.NodeDetails).Where(item => item.Type != "unsupported").ToList();
                    inputNodesOnly.ForEach(node => node.ChoiceList = null); //choicelist packets of info could be large and unused in this process. Making ResultDetails lighter to avoid crash
                    itemToExecute.NodeDetails = JsonConvert.SerializeObject(inputNodesOnly);
                }
                catch (System.Exception e)
                {
                    Dynamo.Logging.LogMessage.Error("Exception parsing NodeDetails: " + e.Message);
                }
            }

            switch (itemToExecute.Status)
            {
                case PlayerItemDescriptor.ProcessingStatus.VerificationRequest:
                    {
                        if (dynamoModelState == DynamoModel.DynamoModelState.StartedUI)
                        {
                            DynamoModelDelegates.OpenGraphUI(DynamoViewModel, itemToExecute.Path);

                        }

                        // The last argument forces a fresh open only when running UI-less, so
                        // inputs there are applied to a newly loaded copy of the file.
                        DynamoModelWorkflows.SetInputsToGraph(DynamoModel, itemToExecute.Path, itemToExecute.NodeDetails, dynamoModelState == DynamoModel.DynamoModelState.StartedUIless);
                        itemToExecute.Status = PlayerItemDescriptor.ProcessingStatus.VerificationStarted;

                        //why  having ComputeGraphStatus things : 
                        // avoid crash while executing playeritems which metadata doesn't match running graph input
                        // the goal is to allow reviewinputs and player api clean closing
                        GraphStatus graphStatus;
                        if (!DynamoModelWorkflows.ComputeGraphStatus(DynamoModel, itemToExecute.Path, itemToExecute.IgnoreInputs, out graphStatus) ||
                        (graphStatus != GraphStatus.InputsNeeded))
                        {
                            DynamoModelDelegates.RunWorkspace(this.DynamoModel.CurrentWorkspace as HomeWorkspaceModel);
                        }
                        

                    }
                    break;
                case PlayerItemDescriptor.ProcessingStatus.EditRequest:
                    {
                        // Status is set before any open, so even with both Path and FileContents
                        // empty the item completes with editcompleted.
                        itemToExecute.Status = PlayerItemDescriptor.ProcessingStatus.EditInProgress;
                        if (!string.IsNullOrEmpty(itemToExecute.Path))
                        {
                            DynamoModelDelegates.OpenGraphUI(DynamoViewModel, itemToExecute.Path);
                        }
                        else if (!string.IsNullOrEmpty(itemToExecute.FileContents))
                        {
                            DynamoModelWorkflows.OpenJsonAsGraph(DynamoViewModel, itemToExecute.FileContents);
                        }
                    }
                    break;
                case PlayerItemDescriptor.ProcessingStatus.NodeInfoRequested:
                    {
                        itemToExecute.Status = PlayerItemDescriptor.ProcessingStatus.NodeInfoStarted;
                        // UI-less mode forces a fresh open; the SetInputsToGraph call that follows
                        // then applies NodeDetails to the graph at the same path.
                        if (dynamoModelState == DynamoModel.DynamoModelState.StartedUIless)
                        {
                            DynamoModelDelegates.OpenGraph(DynamoModel, itemToExecute.Path,true);
                        }
                        else 
                        {
                            DynamoModelDelegates.OpenGraphUI(DynamoViewModel, itemToExecute.Path);
                        }

                        DynamoModelWorkflows.SetInputsToGraph(DynamoModel, itemToExecute.Path, itemToExecute.NodeDetails);
                    }
                    break;
                case PlayerItemDescriptor.ProcessingStatus.NodeExecutionRequest:
                    {
                        if (dynamoModelState == DynamoModel.DynamoModelState.StartedUI)
                        {
                            DynamoModelDelegates.OpenGraphUI(DynamoViewModel, itemToExecute.Path);
                        }
                        else
                        {
                            DynamoModelDelegates.OpenGraph(DynamoModel, itemToExecute.Path);
                        }
                        // Only opens the graph here; the node itself is run when the response is
                        // built, through ExecuteNode.
                        itemToExecute.Status = PlayerItemDescriptor.ProcessingStatus.NodeExecutionStarted;
                    }
                    break;
        

                case PlayerItemDescriptor.ProcessingStatus.CloseRequested:
                    // Closing needs no model work in this class; the status change alone makes the
                    // next response report cleanok.
                    itemToExecute.Status = PlayerItemDescriptor.ProcessingStatus.CloseStarted;
                    break;
                default:
                    break;
            }
        }
    }
}
