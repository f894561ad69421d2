/*
 * Tests a view model that summarises the workspace's most recent AI turn. It covers the message
 * counting added, changed and deleted nodes, a visibility preference and a Show command that
 * brings the turn's nodes into view and replays their halo glow. It also covers refreshes queued
 * on the dispatcher after workspace changes, and Dismiss, which clears the turn marks. Each test
 * gets a fresh model whose current workspace holds the three string inputs a, b and c. Turns are
 * recorded through RecordTurn, and any test relying on queued refreshes pumps the dispatcher with
 * RunDispatcher before asserting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using CoreNodeModels.Input;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Workspaces;
using Dynamo.Models;
using Dynamo.ViewModels;
using Xunit;

namespace Dynamo.Tests
{
    public class AIChangeSummaryChipTests
    {
        private readonly DynamoModel model = new DynamoModel();
        private readonly WorkspaceViewModel workspaceViewModel;
        private readonly NodeModel a = new StringInput { Name = "a" };
        private readonly NodeModel b = new StringInput { Name = "b" };
        private readonly NodeModel c = new StringInput { Name = "c" };

        public AIChangeSummaryChipTests()
        {
            workspaceViewModel = new WorkspaceViewModel(model.CurrentWorkspace, new DynamoViewModel(model));
            foreach (var node in new[] { a, b, c })
            {
                Workspace.AddNode(node);
            }
        }

        private WorkspaceModel Workspace => model.CurrentWorkspace;

        private void RecordTurn(string turnId, int deleted, params (NodeModel node, AIChangeKind kind)[] changes)
        {
            // Only the added and changed nodes are passed as node/kind pairs; the deleted nodes
            // are given purely as a count.
            Workspace.RecordAITurn(turnId, changes.Select(x => new KeyValuePair<NodeModel, AIChangeKind>(x.node, x.kind)), deleted);
        }

        private int Replays(NodeModel node)
        {
            // Single throws unless exactly one node view model wraps the node, so this also checks
            // that the view model tracks nodes added after it was built.
            return workspaceViewModel.Nodes.Single(n => n.NodeModel == node).AIHaloGlowReplays;
        }

        /// <summary>
        /// Runs what the chip queued on the test thread's dispatcher, down to Background priority.
        /// </summary>
        private static void RunDispatcher()
        {
            var frame = new DispatcherFrame();
            // SystemIdle is the lowest dispatcher priority, so this callback runs only after
            // everything queued above it. It then ends the nested frame.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.SystemIdle, (Action)(() => frame.Continue = false));
            // Blocks the test thread in a nested message loop until the frame's Continue becomes
            // false.
            Dispatcher.PushFrame(frame);
        }

        [Fact]
        public void ChipSummarisesTheLatestTurnAndShowShowsItsNodes()
        {
            RecordTurn("t1", 0, (a, AIChangeKind.Added));
            RecordTurn("t2", 2, (b, AIChangeKind.Added), (c, AIChangeKind.Changed), (a, AIChangeKind.Changed));

            var chip = new AIChangeSummaryChipViewModel(workspaceViewModel);

            // Only the latest turn t2 is counted, not t1's add of a. That gives b added (1), c and
            // a changed (2) and the 2 passed as deleted. The word "node" follows only the leading
            // count.
            Assert.Equal("Added 1 node · Changed 2 · Deleted 2", chip.Message);
            Assert.True(chip.IsVisible);
            Assert.True(chip.ShowCommand.CanExecute(null));

            chip.ShowCommand.Execute(null);

            // The nodes come into view in the order t2 recorded them, b, c, a, rather than in the
            // order they were added to the workspace.
            Assert.Equal(new[] { b, c, a }, workspaceViewModel.NodesInView);
            // Each node replays its glow exactly once, including a, which appears in both turns.
            Assert.Equal(new[] { 1, 1, 1 }, new[] { a, b, c }.Select(Replays));
        }

        [Theory]
        [InlineData(2, 1, 0, "Added 2 nodes · Changed 1")]
        [InlineData(0, 1, 3, "Changed 1 node · Deleted 3")]
        [InlineData(0, 0, 1, "Deleted 1 node")]
        [InlineData(0, 4, 0, "Changed 4 nodes")]
        public void MessageLeadsWithTheFirstNonZeroCountAndSkipsZeros(int added, int changed, int deleted, string expected)
        {
            // For example, (0, 1, 3) drops the zero added count. It then leads with "Changed 1
            // node", and "Deleted 3" carries no noun.
            Assert.Equal(expected, AIChangeSummaryChipViewModel.FormatMessage(added, changed, deleted));
        }

        [Fact]
        public void ChipStaysHiddenWhenThePreferenceIsOff()
        {
            // The preference is switched off before the turn is recorded and before the chip
            // exists.
            model.PreferenceSettings.ShowAIChangeSummaryChip = false;
            RecordTurn("t1", 0, (a, AIChangeKind.Added));

            var chip = new AIChangeSummaryChipViewModel(workspaceViewModel);

            Assert.False(chip.IsVisible);
            // Visibility and showability are separate: the turn's node still exists, so Show stays
            // possible while the chip is hidden.
            Assert.True(chip.CanShow);
        }

        [Fact]
        public void WithTheTurnsNodesGoneTheChipStillCountsButHasNothingToShow()
        {
            RecordTurn("t1", 0, (a, AIChangeKind.Added), (b, AIChangeKind.Changed));
            Workspace.RemoveNode(a);
            Workspace.RemoveNode(b);

            // The counts come from the recorded turn, so they survive removing every node it
            // named.
            var chip = new AIChangeSummaryChipViewModel(workspaceViewModel);
            chip.Show();

            Assert.Equal("Added 1 node · Changed 1", chip.Message);
            Assert.True(chip.IsVisible);
            // With no node of the turn left in the workspace, CanShow is false and Show brings
            // nothing into view.
            Assert.False(chip.CanShow);
            Assert.Empty(workspaceViewModel.NodesInView);
        }

        [Fact]
        public void WorkspaceChangesRefreshTheChipOnTheDispatcher()
        {
            // The chip exists before the turn, so it can only learn of the turn through a refresh.
            var chip = new AIChangeSummaryChipViewModel(workspaceViewModel);

            RecordTurn("t1", 0, (a, AIChangeKind.Added), (b, AIChangeKind.Changed));
            Workspace.RemoveNode(a);
            // The refresh is queued rather than run synchronously, so nothing shows until the
            // dispatcher is pumped.
            Assert.False(chip.IsVisible);

            RunDispatcher();

            // Node a was removed, yet it still counts as added, and b alone keeps the chip
            // showable.
            Assert.Equal("Added 1 node · Changed 1", chip.Message);
            Assert.True(chip.IsVisible);
            Assert.True(chip.CanShow);
        }

        [Fact]
        public void AChangeDuringARefreshQueuesAnotherPass()
        {
            var chip = new AIChangeSummaryChipViewModel(workspaceViewModel);
            // When the refresh publishes "Added 1 node", the handler records turn t2 from inside
            // that refresh.
            chip.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(chip.Message) && chip.Message == "Added 1 node")
                {
                    RecordTurn("t2", 0, (b, AIChangeKind.Changed));
                }
            };

            RecordTurn("t1", 0, (a, AIChangeKind.Added));
            RunDispatcher();

            // The final message belongs to t2, so the change made mid-refresh was not lost but
            // queued another pass, which also ran before RunDispatcher returned.
            Assert.Equal("Changed 1 node", chip.Message);
        }

        [Fact]
        public void DismissHidesTheChipAndClearsTheMarks()
        {
            // A deleted count of 1 gives the turn something to summarise beyond a's mark.
            RecordTurn("t1", 1, (a, AIChangeKind.Added));
            var chip = new AIChangeSummaryChipViewModel(workspaceViewModel);

            chip.DismissCommand.Execute(null);
            RunDispatcher();

            Assert.False(chip.IsVisible);
            Assert.False(chip.DismissCommand.CanExecute(null));
            // Dismissing clears the AIChange mark on the turn's nodes and removes every stored
            // turn summary, not just hiding the chip.
            Assert.Null(a.AIChange);
            Assert.Empty(Workspace.GetAITurnSummaries());
        }
    }
}
