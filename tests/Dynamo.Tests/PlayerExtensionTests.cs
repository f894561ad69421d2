/*
 * Drives a player server over a real websocket on loopback. Host starts a DynamoModel and the
 * server on its own dispatcher thread, connects a ClientWebSocket, and Send and Reply exchange
 * flat JSON string dictionaries. Request builds the common requests against Graphs/player.dyn,
 * Inputs serialises input values as PlayerItemNode lists for "nodedetails", and Nodes reads
 * "resultdetails" back the same way. The tests cover the pid handshake, requests left unanswered,
 * busy replies, and the play, resultgraph, nodeinfo, executenode, edit and save actions. Each Host
 * is disposed to stop its dispatcher frame, shut down any loaded extension and close the client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Dynamo.Extensions;
using Dynamo.Models;
using Dynamo.ViewModels;
using DynamoPlayer;
using DynamoPlayerExtension.Host;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Dynamo.Tests
{
    /// <summary>
    /// The player app's side of 012 and 005: each test starts a host whose Dispatcher runs on a thread of its own,
    /// connects to its player server on loopback and sends requests as the player app does.
    /// </summary>
    public class PlayerExtensionTests
    {
        private static readonly string Graph = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Graphs", "player.dyn");
        private const string Width = "11111111-1111-1111-1111-111111111111";
        private const string Source = "33333333-3333-3333-3333-333333333333";
        private const string Result = "44444444-4444-4444-4444-444444444444";

        private static string Inputs(params (string id, string value)[] inputs)
        {
            return JsonConvert.SerializeObject(inputs.Select(i => new PlayerItemNode { Id = i.id, Name = "Value", Value = i.value }));
        }

        private static Dictionary<string, string> Request(string action, params (string key, string value)[] more)
        {
            // The id is the action followed by the number of extra keys, so Request("nodeinfo")
            // gets "nodeinfo0" and a play with one extra key gets "play1". Ids are therefore
            // distinct only per action and key count.
            var request = new Dictionary<string, string> { { "id", action + more.Length }, { "action", action }, { "path", Graph } };
            // Extra keys are applied after the defaults and can overwrite id, action or path.
            foreach (var (key, value) in more) request[key] = value;
            return request;
        }

        private static List<PlayerItemNode> Nodes(Dictionary<string, string> reply)
        {
            return JsonConvert.DeserializeObject<List<PlayerItemNode>>(reply["resultdetails"]);
        }

        [Fact]
        public void ServerTakesThePidHandshakeAnswersNoInvalidRequestAndCleans()
        {
            var app = new PlayerAppProcess();
            using (var host = Host.WithUI(app, ui: false))
            {
                host.Send(new Dictionary<string, string> { { "pid", System.Diagnostics.Process.GetCurrentProcess().Id.ToString() } });
                // Polls for up to 100 × 20 ms, about two seconds, for the app to reach Started
                // after the pid handshake.
                for (int i = 0; i < 100 && app.State != PlayerAppProcess.AppState.Started; i++) Thread.Sleep(20);
                Assert.Equal(PlayerAppProcess.AppState.Started, app.State);
                Assert.Equal(host.Server.Port, app.Port);

                // None of the four requests before clean is expected to draw a reply. The first
                // reply must be cleanok, and nothing else may arrive within 300 ms.
                host.Send(Request("dance"));
                host.Send(new Dictionary<string, string> { { "id", "1" }, { "action", "play" }, { "path", "graph.txt" } });
                host.Send(new Dictionary<string, string> { { "action", "play" }, { "path", Graph } });
                host.Send(Request("play", ("a", "1"), ("b", "2"), ("c", "3"), ("d", "4"), ("e", "5"), ("f", "6")));
                host.Send(new Dictionary<string, string> { { "action", "clean" } });

                Assert.Equal("cleanok", host.Reply()["result"]);
                Assert.Null(host.Reply(300));
            }
        }

        [Fact]
        public void ASecondRequestWhileOneIsQueuedIsBusy()
        {
            using (var host = Host.FromExtension())
            using (var gate = new ManualResetEventSlim())
            {
                // Blocks the host's dispatcher thread at Send priority, so play stays queued
                // behind it and cannot run.
                host.Dispatcher.BeginInvoke(DispatcherPriority.Send, (Action)(() => gate.Wait()));
                host.Send(Request("play"));
                host.Send(Request("nodeinfo"));

                // The busy reply for nodeinfo arrives while the dispatcher is still blocked, so it
                // is answered without waiting on the dispatcher. Setting the gate then lets play
                // run and answer "play0".
                var busy = host.Reply();
                Assert.Equal(("nodeinfo0", "busy"), (busy["id"], busy["result"]));
                gate.Set();
                Assert.Equal("play0", host.Reply()["id"]);
            }
        }

        [Fact]
        public void AHostWithItsUIRefusesDbModeAndUnknownInputsAndEdits()
        {
            using (var host = Host.WithUI(new PlayerAppProcess(), ui: true))
            {
                // With the UI shown, dbmodeonly is answered with closehost, an input id the graph
                // lacks with reviewinputs, and edit with editcompleted.
                host.Send(Request("play", ("dbmodeonly", "true")));
                Assert.Equal("closehost", host.Reply()["result"]);

                host.Send(Request("play", ("nodedetails", Inputs(("99999999-9999-9999-9999-999999999999", "1")))));
                Assert.Equal("reviewinputs", host.Reply()["result"]);

                host.Send(Request("edit"));
                Assert.Equal("editcompleted", host.Reply()["result"]);
            }
        }

        [Fact]
        public void PlaySetsTheInputsRunsAndReportsErrorsWhileAnInputIsMissing()
        {
            using (var host = Host.FromExtension())
            {
                host.Send(Request("play"));
                // Without input values the run reports errors, and the Result watch has no value.
                var missing = host.Reply();
                Assert.Equal("errors", missing["result"]);
                Assert.Null(Nodes(missing).Single(n => n.Id == Result).Value);

                // With ignoreinputs the same inputless play counts as a success.
                host.Send(Request("play", ("ignoreinputs", "true")));
                Assert.Equal("success", host.Reply()["result"]);

                host.Send(Request("play", ("nodedetails", Inputs((Source, "/tmp/in.csv"), (Width, "4")))));
                var played = host.Reply();
                Assert.Equal("success", played["result"]);
                var nodes = Nodes(played);
                // The input-role nodes come back in graph order. The one input not set in the
                // request keeps "box" from the graph.
                Assert.Equal(new[] { "4", "box", "/tmp/in.csv" }, nodes.Where(n => n.Role == PlayerItemNode.NodeRole.Input).Select(n => n.Value));
                // The Result node's Value is itself JSON: a watch tree whose top Text is "List"
                // and whose children hold the list items.
                var watch = JObject.Parse(nodes.Single(n => n.Id == Result).Value);
                Assert.Equal("List", (string)watch["Text"]);
                Assert.Equal(new[] { "4", "box" }, watch["Children"].Select(c => (string)c["Text"]));
            }
        }

        [Fact]
        public void ResultGraphIsTheFileWithTheLiveValues()
        {
            using (var host = Host.FromExtension())
            {
                // The result graph is the whole file with the live values, returned as JSON text
                // under "resultgraph".
                host.Send(Request("play", ("nodedetails", Inputs((Source, "/tmp/in.csv"), (Width, "4"))), ("resultgraph", "true")));
                var graph = JObject.Parse(host.Reply()["resultgraph"]);

                Assert.Equal("player", (string)graph["Name"]);
                Assert.Equal("Width in metres", (string)graph["View"]["Notes"][0]["Text"]);
                Assert.Equal(3, ((JArray)graph["Inputs"]).Count);
                // Writes the graph to a temp file and reopens it in a fresh model, to show it
                // loads as a graph and keeps the width value "4".
                var file = Path.Combine(Path.GetTempPath(), "player-result.dyn");
                File.WriteAllText(file, graph.ToString());
                var model = new DynamoModel();
                model.OpenFileFromPath(file);
                var width = (CoreNodeModels.Input.DoubleInput)model.CurrentWorkspace.Nodes.Single(n => n.GUID == new Guid(Width));
                Assert.Equal("4", width.Value);
                // Node ids in the file are GUIDs in "N" format (32 hex digits, no hyphens), and
                // Result's Value is the list [4.0, "box"].
                Assert.Equal(new JArray(4.0, "box"), graph["Nodes"].Single(n => (string)n["Id"] == new Guid(Result).ToString("N"))["Value"]);
            }
        }

        [Fact]
        public void NodeInfoListsInputsAndOutputsWithTheGivenValues()
        {
            using (var host = Host.FromExtension())
            {
                host.Send(Request("nodeinfo", ("nodedetails", Inputs(("22222222-2222-2222-2222-222222222222", "lid")))));
                var reply = host.Reply();

                Assert.Equal("nodeinfocompleted", reply["result"]);
                var nodes = Nodes(reply);
                // Width reports its graph value 2.5, Label the "lid" given in the request, and
                // Source and Result no value.
                Assert.Equal(new[] { "Width:edit:2.5", "Label:string:lid", "Source:filename:", "Result:watch:" },
                    nodes.Select(n => n.NickName + ":" + n.Type + ":" + n.Value));
                // Of the four nodes, only Source, the filename input left empty, is flagged as
                // needing action.
                Assert.Equal(new[] { false, false, true, false }, nodes.Select(n => n.ActionNeeded));
                Assert.Equal("Width in metres", nodes[0].Description);
                Assert.Equal(PlayerItemNode.NodeRole.Output, nodes[3].Role);
            }
        }

        [Fact]
        public void ExecuteNodeAnswersThatNodeOrAnInvalidOneForAnUnknownId()
        {
            using (var host = Host.FromExtension())
            {
                host.Send(Request("executenode", ("nodetoexecuteid", Result)));
                var known = host.Reply();
                Assert.Equal("nodeexecuted", known["result"]);
                Assert.Equal("Result", Nodes(known).Single().NickName);

                host.Send(Request("executenode", ("nodetoexecuteid", "99999999-9999-9999-9999-999999999999")));
                // An unknown node id still gets a reply: a single node marked not valid, not a
                // different result.
                Assert.False(Nodes(host.Reply()).Single().IsValid);
            }
        }

        [Theory]
        [InlineData("edit")]
        [InlineData("save")]
        public void WithoutAUIEditAndSaveStayQueuedUnansweredAndTheHostIsBusy(string action)
        {
            using (var host = Host.FromExtension())
            {
                host.Send(Request(action));
                host.Send(new Dictionary<string, string> { { "action", "clean" } });

                // Without a UI, edit or save stays queued and unanswered. The clean sent after it
                // is refused as busy, and no further reply comes within 500 ms.
                Assert.Equal("busy", host.Reply()["result"]);
                Assert.Null(host.Reply(500));
            }
        }

        /// <summary>
        /// A host: its Dispatcher runs on a thread of its own, where the player server is started; a websocket
        /// client connected to the server as the player app connects.
        /// </summary>
        private sealed class Host : IDisposable
        {
            /// <summary>
            /// The dispatcher loop on the host thread runs until Dispose sets this frame's Continue
            /// to false.
            /// </summary>
            private readonly DispatcherFrame frame = new DispatcherFrame();
            private readonly ClientWebSocket client = new ClientWebSocket();
            /// <summary>
            /// A 64 KiB receive buffer. Receive appends successive chunks until the end of message,
            /// so longer messages are still read whole.
            /// </summary>
            private readonly byte[] buffer = new byte[1 << 16];
            private IExtension extension;
            /// <summary>
            /// An unfinished receive is kept across Reply calls. A Reply that times out does not
            /// lose the message, and the next Reply waits on the same receive instead of starting a
            /// second one.
            /// </summary>
            private Task<string> receiving;

            private Host(Func<DynamoModel, PlayerServer> start)
            {
                using (var started = new ManualResetEventSlim())
                {
                    // Dispatcher.CurrentDispatcher creates the dispatcher for this new thread, so
                    // the server is started and later driven on that thread.
                    new Thread(() =>
                    {
                        Dispatcher = Dispatcher.CurrentDispatcher;
                        Server = start(new DynamoModel());
                        started.Set();
                        Dispatcher.PushFrame(frame);
                    }) { IsBackground = true }.Start();
                    // Waiting here ensures Server and its Port are set before the client connects.
                    started.Wait();
                }
                client.Options.AddSubProtocol("text");
                client.ConnectAsync(new Uri("ws://" + IPAddress.Loopback + ":" + Server.Port + "/"), CancellationToken.None).Wait();
            }

            public Dispatcher Dispatcher { get; private set; }
            public PlayerServer Server { get; private set; }

            /// <summary>
            /// A host in test mode that loads the player extension: Startup, then Ready with its model.
            /// </summary>
            public static Host FromExtension()
            {
                IExtension extension = new DynamoPlayerExtension.Extension.DynamoPlayerExtension();
                var host = new Host(model =>
                {
                    // IsTestMode is static, so setting it on the host thread affects every
                    // DynamoModel in the process.
                    DynamoModel.IsTestMode = true;
                    extension.Startup(new StartupParams());
                    extension.Ready(new ReadyParams(model));
                    // Returns the server that the extension started during Ready.
                    return PlayerServer.GetExistingServer(PlayerServer.Owner.Extension);
                });
                // Kept so Dispose can shut the extension down; hosts built by WithUI leave it
                // null.
                host.extension = extension;
                return host;
            }

            /// <summary>
            /// A host that makes the server and the extension's host itself, with a player app process; with its UI
            /// shown (out of test mode, the graph open, a view model) or in test mode.
            /// </summary>
            public static Host WithUI(PlayerAppProcess app, bool ui)
            {
                return new Host(model =>
                {
                    DynamoModel.IsTestMode = !ui;
                    model.State = ui ? DynamoModel.DynamoModelState.StartedUI : DynamoModel.DynamoModelState.StartedUIless;
                    model.OpenFileFromPath(Graph);
                    var server = new PlayerServer(app);
                    // The host client is attached before Start. Dispatcher.CurrentDispatcher here
                    // is the host thread's, because this delegate runs on that thread.
                    server.HostClient = new PlayerHostDynamoDefault(server, new DynamoViewModel(model), model, Dispatcher.CurrentDispatcher);
                    server.Start(PlayerServer.Owner.Dynamo);
                    return server;
                });
            }

            public void Send(Dictionary<string, string> request)
            {
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request));
                // Each request goes as one complete text message, and the test thread blocks until
                // it is sent.
                client.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
            }

            /// <summary>
            /// The next message from the server, or null when none comes within the time given.
            /// </summary>
            public Dictionary<string, string> Reply(int milliseconds = 10000)
            {
                receiving = receiving ?? Receive();
                if (!receiving.Wait(milliseconds)) return null;
                // Result is read only after the wait has succeeded, so it no longer blocks.
                var text = receiving.Result;
                receiving = null;
                return JsonConvert.DeserializeObject<Dictionary<string, string>>(text);
            }

            private async Task<string> Receive()
            {
                var text = new StringBuilder();
                WebSocketReceiveResult result;
                do
                {
                    result = await client.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                }
                while (!result.EndOfMessage);
                return text.ToString();
            }

            public void Dispose()
            {
                // BeginInvoke hands the frame's end to the host thread, because Dispose runs on
                // the test thread. Send priority puts it ahead of queued work.
                Dispatcher.BeginInvoke(DispatcherPriority.Send, (Action)(() => frame.Continue = false));
                extension?.Shutdown();
                client.Dispose();
            }
        }
    }
}
