/*
 * Keeps a workspace chip in step with the most recent AI turn summary of the workspace model,
 * counting the nodes that turn added, changed and deleted. Workspace and preference events do not
 * refresh directly: they set a single pending flag and queue one background refresh on the
 * dispatcher captured at construction, so a burst of events costs one refresh. Refresh sets the
 * message, CanShow and IsVisible. Show maps the turn's node ids to live nodes and node view models
 * to replay the halo and fit the view. Dispose unsubscribes from every event the constructor
 * subscribed to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using Dynamo.Configuration;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Workspaces;
using Dynamo.UI.Commands;
using Dynamo.Wpf.Properties;

namespace Dynamo.ViewModels
{
    /// <summary>
    /// The changing-node chip, which summarises an agent graph edit as
    /// "Added N nodes · Changed N nodes · Deleted N nodes".
    ///
    /// The counts come from the latest AI turn summary of the workspace.
    /// </summary>
    internal sealed class AIChangeSummaryChipViewModel : ViewModelBase
    {
        private readonly WorkspaceViewModel workspaceViewModel;
        private readonly Dispatcher dispatcher;
        private readonly PreferenceSettings preferenceSettings;
        /// <summary>
        /// 0 when no refresh is queued, 1 while one is; changed only through Interlocked.Exchange
        /// so concurrent events queue at most one refresh.
        /// </summary>
        private int refreshPending;

        /// <summary>
        /// Initializes a new instance of the <see cref="AIChangeSummaryChipViewModel"/> class.
        /// </summary>
        /// <param name="workspaceViewModel">The workspace the chip summarises.</param>
        internal AIChangeSummaryChipViewModel(WorkspaceViewModel workspaceViewModel)
        {
            this.workspaceViewModel = workspaceViewModel ?? throw new ArgumentNullException(nameof(workspaceViewModel));
            // Captures the dispatcher of the constructing thread; every queued refresh runs there,
            // so the chip must be created on the thread that owns its bindings.
            this.dispatcher = Dispatcher.CurrentDispatcher;

            ShowCommand = new DelegateCommand(
                _ => Show(),
                _ => CanShow);

            DismissCommand = new DelegateCommand(
                _ => Dismiss(),
                _ => IsVisible);

            var workspace = workspaceViewModel.Model;
            workspace.AIChangesUpdated += OnAIChangesUpdated;
            workspace.NodeAdded += OnNodeAddedOrRemoved;
            workspace.NodeRemoved += OnNodeAddedOrRemoved;
            workspace.NodesCleared += OnAIChangesUpdated;

            // May be null, in which case the chip behaves as enabled (see IsEnabledInPreferences).
            preferenceSettings = workspaceViewModel.DynamoViewModel?.Model?.PreferenceSettings;
            if (preferenceSettings != null)
            {
                preferenceSettings.PropertyChanged += OnPreferenceSettingsChanged;
            }

            // Initial pass so a workspace that already holds a turn summary shows the chip without
            // waiting for an event.
            Refresh();
        }

        private bool isVisible;
        /// <summary>
        /// Whether the chip is showing.
        /// </summary>
        public bool IsVisible
        {
            get { return isVisible; }
            private set
            {
                if (isVisible == value)
                {
                    return;
                }

                isVisible = value;
                RaisePropertyChanged(nameof(IsVisible));
                // Dismiss is only executable while the chip is visible, so its command state
                // follows this flag.
                DismissCommand.RaiseCanExecuteChanged();
            }
        }

        private bool canShow;
        /// <summary>
        /// Whether the latest turn touched nodes that are still in the workspace,
        /// and therefore whether <see cref="Show"/> has anything to point at.
        /// </summary>
        public bool CanShow
        {
            get { return canShow; }
            private set
            {
                if (canShow == value)
                {
                    return;
                }

                canShow = value;
                RaisePropertyChanged(nameof(CanShow));
                ShowCommand.RaiseCanExecuteChanged();
            }
        }

        private string message = string.Empty;
        /// <summary>
        /// The summary line.
        /// </summary>
        public string Message
        {
            get { return message; }
            private set
            {
                if (message == value)
                {
                    return;
                }

                message = value;
                RaisePropertyChanged(nameof(Message));
            }
        }

        /// <summary>
        /// Brings the changed nodes into view.
        /// </summary>
        public DelegateCommand ShowCommand { get; }

        /// <summary>
        /// Dismisses the chip and clears the AI change marks of the workspace.
        /// </summary>
        public DelegateCommand DismissCommand { get; }

        internal void Show()
        {
            var turn = LatestTurn();
            // Ids of the turn whose nodes have since been removed are dropped, so a turn with only
            // deleted nodes yields an empty list here.
            var markedNodes = turn == null ? new List<NodeModel>() : TurnNodes(turn);
            if (markedNodes.Count == 0)
            {
                // Nothing left to point at; refreshing recomputes CanShow so the Show button
                // disables.
                Refresh();
                return;
            }

            // Grouping by GUID keeps the first view model per node, so a repeated GUID cannot make
            // ToDictionary throw.
            var viewModelsByNodeId = workspaceViewModel.Nodes
                .Where(n => n?.NodeModel != null)
                .GroupBy(n => n.NodeModel.GUID)
                .ToDictionary(g => g.Key, g => g.First());

            // Replay the halo on the nodes this click brings into view that are
            // still marked by the latest turn.
            foreach (var node in markedNodes.Where(n => IsMarkedBy(n, turn)))
            {
                if (viewModelsByNodeId.TryGetValue(node.GUID, out var viewModel))
                {
                    viewModel.ReplayAIHaloGlow();
                }
            }

            // The view fits all surviving nodes of the turn, including ones whose halo was not
            // replayed.
            workspaceViewModel.FitViewToNodes(markedNodes);
        }

        internal void Dismiss()
        {
            IsVisible = false;
            workspaceViewModel.Model.ClearAIChanges();
        }

        private bool IsEnabledInPreferences =>
            preferenceSettings?.ShowAIChangeSummaryChip ?? true;

        private void OnPreferenceSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(PreferenceSettings.ShowAIChangeSummaryChip))
            {
                OnAIChangesUpdated();
            }
        }

        private void OnNodeAddedOrRemoved(NodeModel node)
        {
            OnAIChangesUpdated();
        }

        private void OnAIChangesUpdated()
        {
            // Only the first event after a refresh queues work; later ones return until the queued
            // callback clears the flag.
            if (disposed || Interlocked.Exchange(ref refreshPending, 1) == 1)
            {
                return;
            }

            dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
            {
                // The flag is cleared before Refresh runs, so an event raised during or after this
                // refresh queues a fresh one.
                Interlocked.Exchange(ref refreshPending, 0);
                // Dispose may run between queueing and execution; this check keeps a disposed chip
                // from updating.
                if (!disposed)
                {
                    Refresh();
                }
            }));
        }

        internal void Refresh()
        {
            var turn = LatestTurn();
            int added = turn?.Nodes.Count(n => n.Kind == AIChangeKind.Added) ?? 0;
            // Every node of the turn that is not Added counts as changed. Example: 5 nodes with 2
            // Added and DeletedNodeCount 1 gives added 2, changed 3, deleted 1.
            int changed = (turn?.Nodes.Count ?? 0) - added;
            int deleted = turn?.DeletedNodeCount ?? 0;

            if (added + changed + deleted == 0)
            {
                CanShow = false;
                IsVisible = false;
                return;
            }

            Message = FormatMessage(added, changed, deleted);
            CanShow = TurnNodes(turn).Count > 0;
            // Counts can be non-zero while the preference hides the chip; CanShow is still kept
            // current.
            IsVisible = IsEnabledInPreferences;
        }

        /// <summary>
        /// Formats the three counts as a single readable line, skipping any count
        /// of zero so the message never reads "Added 2 nodes · Changed 0 nodes".
        /// </summary>
        internal static string FormatMessage(int added, int changed, int deleted)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            var parts = new List<string>();

            Append(added, Resources.AIChangeSummaryChipAddedOneNode, Resources.AIChangeSummaryChipAddedNodes, null);
            Append(changed, Resources.AIChangeSummaryChipChangedOneNode, Resources.AIChangeSummaryChipChangedNodes, Resources.AIChangeSummaryChipChangedCount);
            Append(deleted, Resources.AIChangeSummaryChipDeletedOneNode, Resources.AIChangeSummaryChipDeletedNodes, Resources.AIChangeSummaryChipDeletedCount);

            return string.Join(MessageSeparator, parts);

            // The first non-zero count uses the one or many form; later counts use the follow-up
            // form. Added is appended first, so its null follow-up is never reached. Example: (2,
            // 1, 0) gives the many-added text for 2, then the changed follow-up for 1, joined by
            // the separator; (0, 1, 3) starts with the changed one form. All zeros give an empty
            // string.
            void Append(int count, string one, string many, string followUp)
            {
                // Zero and negative counts add nothing.
                if (count <= 0)
                {
                    return;
                }

                string part = parts.Count > 0
                    ? string.Format(culture, followUp, count)
                    : count == 1 ? one : string.Format(culture, many, count);

                parts.Add(part);
            }
        }

        private AITurnSummary LatestTurn()
        {
            // The last summary in the returned sequence is taken as the latest turn; null when
            // there is none.
            return workspaceViewModel.Model.GetAITurnSummaries().LastOrDefault();
        }

        private List<NodeModel> TurnNodes(AITurnSummary turn)
        {
            // Built from the model's nodes at call time, so the result reflects nodes present now,
            // in the order of the turn's NodeIds.
            var nodesById = workspaceViewModel.Model.Nodes.GroupBy(n => n.GUID).ToDictionary(g => g.Key, g => g.First());
            return turn.NodeIds
                .Select(id => nodesById.TryGetValue(id, out var node) ? node : null)
                .Where(node => node != null)
                .ToList();
        }

        private static bool IsMarkedBy(NodeModel node, AITurnSummary turn)
        {
            // A node re-marked by another turn carries a different TurnId and is skipped; ids
            // compare ordinally.
            return node.AIChange != null
                && string.Equals(node.AIChange.TurnId, turn.TurnId, StringComparison.Ordinal);
        }

        /// <summary>
        /// Dispose and de-reference everything on unload.
        /// </summary>
        public override void Dispose()
        {
            // Repeated calls return early, so handlers are removed only once.
            if (disposed)
            {
                return;
            }

            disposed = true;

            var workspace = workspaceViewModel.Model;
            workspace.AIChangesUpdated -= OnAIChangesUpdated;
            workspace.NodeAdded -= OnNodeAddedOrRemoved;
            workspace.NodeRemoved -= OnNodeAddedOrRemoved;
            workspace.NodesCleared -= OnAIChangesUpdated;

            if (preferenceSettings != null)
            {
                preferenceSettings.PropertyChanged -= OnPreferenceSettingsChanged;
            }

            base.Dispose();
        }

        private const string MessageSeparator = " · ";
        /// <summary>
        /// Set only by Dispose; read by event handlers and queued refresh callbacks to stop further
        /// work.
        /// </summary>
        private bool disposed;
    }
}
