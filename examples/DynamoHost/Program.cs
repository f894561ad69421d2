using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using CoreNodeModels.Input;
using Dynamo.Extensions;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Workspaces;
using Dynamo.Models;
using Dynamo.ViewModels;
using DynamoPlayer;
using DynamoPlayerExtension.Host;
using Newtonsoft.Json;

// The player extension's start: does the host's part only. It makes a model in test mode, calls the extension's
// Startup and Ready (which start the player server) and runs the Dispatcher, on which the extension works each
// request. Meanwhile it connects to the server as the player app does (a websocket on loopback, subprotocol
// "text"), sends the app's pid, then the requests on its command line, and prints each reply.
// With --ui the host instead shows its UI (the stand-in draws nothing): it leaves test mode, opens the graph
// given after --ui as its current graph and makes the server and the extension's host itself, with its view
// model and a player app process. With the UI it also makes 009's change summary chip over the graph's workspace view
// model, as the workspace's view does, and before the requests does each --chip step, printing what the chip shows.
// Usage: mono DynamoHost.exe [--ui <graph.dyn> [--chip <step>]...] [--wait <seconds>] [<request> [+ <request>]...]
//   a request is <action> [<path>] [<key>=<value>]... (id and path filled in) or a whole JSON object;
//   a step is an AI turn on the graph, "added=<id>,... changed=<id>,... deleted=<count>", or show or dismiss.
internal static class Program
{
    private static int Main(string[] args)
    {
        var options = args.ToList();
        string uiGraph = TakeOption(options, "--ui");
        double wait = double.Parse(TakeOption(options, "--wait") ?? "3", System.Globalization.CultureInfo.InvariantCulture);
        var chipSteps = new List<string>();
        for (string step; (step = TakeOption(options, "--chip")) != null;)
        {
            chipSteps.Add(step);
        }
        var requests = Requests(options);
        if (requests.Count + chipSteps.Count == 0 || (chipSteps.Count > 0 && uiGraph == null))
        {
            Console.Error.WriteLine("usage: DynamoHost.exe [--ui <graph.dyn> [--chip <step>]...] [--wait <seconds>] [<action> [<path>] [<key>=<value>]... [+ <request>]...]");
            return 2;
        }

        var model = new DynamoModel();
        PlayerServer server;
        PlayerAppProcess app = null;
        DynamoPlayerExtension.Extension.DynamoPlayerExtension extension = null;
        if (uiGraph == null)
        {
            DynamoModel.IsTestMode = true;
            extension = new DynamoPlayerExtension.Extension.DynamoPlayerExtension();
            extension.Startup(new StartupParams());
            extension.Ready(new ReadyParams(model));
            server = PlayerServer.GetExistingServer(PlayerServer.Owner.Extension);
            Console.WriteLine("host: test mode, " + extension.Name + " ready");
        }
        else
        {
            model.State = DynamoModel.DynamoModelState.StartedUI;
            model.OpenFileFromPath(Path.GetFullPath(uiGraph));
            app = new PlayerAppProcess();
            server = new PlayerServer(app);
            var viewModel = new DynamoViewModel(model);
            server.HostClient = new PlayerHostDynamoDefault(server, viewModel, model, Dispatcher.CurrentDispatcher);
            server.Start(PlayerServer.Owner.Dynamo);
            Console.WriteLine("host: UI shown, current graph " + model.CurrentWorkspace.FileName);
            Chip(new WorkspaceViewModel(model.CurrentWorkspace, viewModel), chipSteps);
        }
        if (server == null || !server.IsRunning)
        {
            Console.Error.WriteLine("the player server did not start");
            return 1;
        }
        Console.WriteLine("player server on port " + server.Port);

        var frame = new DispatcherFrame();
        var dispatcher = Dispatcher.CurrentDispatcher;
        int exitCode = 0;
        Task.Run(async () =>
        {
            try
            {
                await Talk(server.Port, requests, wait, app);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("client: " + e.GetBaseException().Message);
                exitCode = 1;
            }
            _ = dispatcher.BeginInvoke(DispatcherPriority.Send, (Action)(() => frame.Continue = false));
        });
        Dispatcher.PushFrame(frame);

        extension?.Shutdown();
        extension?.Dispose();
        return exitCode;
    }

    /// <summary>
    /// What the workspace's view does with 009's chip, on the Dispatcher's thread: makes it over the workspace view
    /// model, then for each step records an AI turn on the graph or executes the chip's show or dismiss command, lets
    /// the Dispatcher run the refresh the chip queued and prints what the chip shows (after show, the nodes the view
    /// was fitted to). A turn's id the graph lacks is a node outside it: the chip counts it but cannot show it.
    /// </summary>
    private static void Chip(WorkspaceViewModel workspaceViewModel, List<string> steps)
    {
        var workspace = workspaceViewModel.Model;
        var chip = new AIChangeSummaryChipViewModel(workspaceViewModel);
        int turns = 0;
        foreach (var step in steps)
        {
            if (step == "show") chip.ShowCommand.Execute(null);
            else if (step == "dismiss") chip.DismissCommand.Execute(null);
            else
            {
                var changes = new List<KeyValuePair<NodeModel, AIChangeKind>>();
                int deleted = 0;
                foreach (var item in step.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(i => i.Split('=')))
                {
                    if (item[0] == "deleted")
                    {
                        deleted = int.Parse(item[1]);
                        continue;
                    }
                    var kind = (AIChangeKind)Enum.Parse(typeof(AIChangeKind), item[0], true);
                    foreach (var id in item[1].Split(',').Select(Guid.Parse))
                    {
                        var node = workspace.Nodes.FirstOrDefault(n => n.GUID == id) ?? new StringInput { GUID = id };
                        changes.Add(new KeyValuePair<NodeModel, AIChangeKind>(node, kind));
                    }
                }
                workspace.RecordAITurn("turn" + ++turns, changes, deleted);
            }

            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.SystemIdle, (Action)(() => frame.Continue = false));
            Dispatcher.PushFrame(frame);
            Console.WriteLine("chip after '" + step + "': \"" + chip.Message + "\", visible " + chip.IsVisible + ", can show " + chip.CanShow
                + (step == "show" ? ", view fitted to [" + string.Join(" ", workspaceViewModel.NodesInView.Select(n => n.GUID)) + "]" : ""));
        }
    }

    /// <summary>
    /// What the player app does: connects, sends its pid (the server answers nothing), sends every request and
    /// prints the replies, until each request has one or none came for the given seconds.
    /// </summary>
    private static async Task Talk(int port, List<string> requests, double wait, PlayerAppProcess app)
    {
        using (var client = new ClientWebSocket())
        {
            client.Options.AddSubProtocol("text");
            await client.ConnectAsync(new Uri("ws://" + IPAddress.Loopback + ":" + port + "/"), CancellationToken.None);
            await Send(client, JsonConvert.SerializeObject(new Dictionary<string, string> { { "pid", Process.GetCurrentProcess().Id.ToString() } }));
            if (app != null)
            {
                for (int i = 0; i < 50 && app.State != PlayerAppProcess.AppState.Started; i++)
                {
                    await Task.Delay(20);
                }
                Console.WriteLine("player app process: " + app.State + ", port " + app.Port);
            }
            foreach (var request in requests)
            {
                await Send(client, request);
            }

            var buffer = new byte[1 << 16];
            for (int replies = 0; replies < requests.Count; replies++)
            {
                var text = new StringBuilder();
                var receive = Receive(client, buffer, text);
                if (await Task.WhenAny(receive, Task.Delay(TimeSpan.FromSeconds(wait))) != receive)
                {
                    Console.WriteLine("(no reply within " + wait + " s)");
                    return;
                }
                Console.WriteLine("< " + await receive);
            }
            await client.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
        }
    }

    private static async Task Send(ClientWebSocket client, string message)
    {
        Console.WriteLine("> " + message);
        await client.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(message)), WebSocketMessageType.Text, true, CancellationToken.None);
    }

    private static async Task<string> Receive(ClientWebSocket client, byte[] buffer, StringBuilder text)
    {
        WebSocketReceiveResult result;
        do
        {
            result = await client.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
            text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
        }
        while (!result.EndOfMessage);
        return text.ToString();
    }

    /// <summary>
    /// The requests, separated by "+": a JSON object as it is, or an action with an optional path (made absolute)
    /// and key=value pairs; "clean" alone is the clean request. Each other request gets the id of its place.
    /// </summary>
    private static List<string> Requests(List<string> args)
    {
        var requests = new List<string>();
        var groups = new List<List<string>> { new List<string>() };
        foreach (var arg in args)
        {
            if (arg == "+") groups.Add(new List<string>());
            else groups.Last().Add(arg);
        }
        foreach (var group in groups.Where(g => g.Count > 0))
        {
            if (group[0].TrimStart().StartsWith("{"))
            {
                requests.Add(group[0]);
                continue;
            }
            var request = new Dictionary<string, string>();
            if (group.Count > 1 || group[0] != "clean")
            {
                request["id"] = (requests.Count + 1).ToString();
            }
            request["action"] = group[0];
            foreach (var item in group.Skip(1))
            {
                int equals = item.IndexOf('=');
                if (equals < 0) request["path"] = Path.GetFullPath(item);
                else request[item.Substring(0, equals)] = item.Substring(equals + 1);
            }
            requests.Add(JsonConvert.SerializeObject(request));
        }
        return requests;
    }

    private static string TakeOption(List<string> args, string name)
    {
        int at = args.IndexOf(name);
        if (at < 0 || at + 1 >= args.Count) return null;
        string value = args[at + 1];
        args.RemoveRange(at, 2);
        return value;
    }
}
