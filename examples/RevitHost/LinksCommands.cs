using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

// The links manager's side of the external data manager servers, played from the command line the way the
// Manage Links dialog asks the servers: list rows, show the tools for the picked rows, click a command.
// Rows are comma-separated row ids; a command is named by its registered name without spaces (run:OriginToOrigin:1).
internal static class LinksCommands
{
    public static Dictionary<string, Action<Document, string>> Create()
    {
        return new Dictionary<string, Action<Document, string>>
        {
            ["links"] = Links,          // links                    every server's rows
            ["tools"] = Tools,          // tools:<rows>             the Add menu and the toolbar for the rows (none when empty)
            ["run"] = Run,              // run:<command>[:<rows>]   clicks the command with the rows picked
            ["pathtype"] = PathType,    // pathtype:<row>:<type>    picks a path type (RelativePathType, AbsolutePathType)
            ["pick"] = Pick,            // pick:<file>              the file the user picks in the host's next file dialogs; pick: cancels
        };
    }

    private static void Links(Document document, string arg)
    {
        foreach (IExternalDataManagerServer server in ExternalDataManagerUtils.GetServers())
        {
            Console.WriteLine("  " + server.GetTitle());
            foreach (ExternalDataManagerDataItem row in server.GetData(document))
            {
                Console.WriteLine("  row " + row.Id + ": " + row.Name + " | " + row.Path + " | " + row.Size + " bytes | "
                    + row.Count + " instance(s) | version " + row.Version + " | " + row.Status + " | " + row.PathType);
            }
        }
    }

    private static void Tools(Document document, string arg)
    {
        IList<long> rows = ParseRows(arg);
        IEnumerable<IExternalDataManagerServer> servers = ServersFor(document, rows);
        foreach (IExternalDataManagerServer server in servers)
        {
            IList<ExternalDataManagerTool> tools = server.GetContentTools(document);
            IList<ExternalDataManagerCommandId> disabled = server.GetDisabledCommands(document, rows);
            Console.WriteLine("  add: " + string.Join(", ", server.GetCommandsForAdd().Select(id => NameOf(id, disabled))));
            foreach (ExternalDataManagerTool tool in tools)
            {
                IList<ExternalDataManagerCommandId> children = tool.GetChildCommandIds();
                Console.WriteLine("  tool: " + NameOf(tool.CommandId, disabled)
                    + (children.Count > 0 ? " [" + string.Join(", ", children.Select(id => NameOf(id, disabled))) + "]" : ""));
            }
        }
    }

    private static void Run(Document document, string arg)
    {
        string[] parts = arg.Split(':', 2);
        IList<long> rows = ParseRows(parts.Length > 1 ? parts[1] : "");
        ExternalDataManagerCommand command = ExternalDataManagerUtils.GetAllCommands()
            .FirstOrDefault(c => string.Equals(c.Name.Replace(" ", ""), parts[0], StringComparison.OrdinalIgnoreCase))
            ?? throw new ArgumentException("No command is named " + parts[0]);
        IExternalDataManagerServer server = rows.Count > 0
            ? ServersFor(document, rows).FirstOrDefault()
            : ExternalDataManagerUtils.GetServers().First(s => s.GetCommandsForAdd().Contains(command.Id));
        if (server == null)
        {
            return;
        }
        server.GetContentTools(document);
        if (!command.Executable || server.GetDisabledCommands(document, rows).Contains(command.Id))
        {
            Console.WriteLine("  not run: " + command.Name + " is disabled for these rows");
            return;
        }
        server.OnCommand(document, command.Id, rows);
    }

    private static void PathType(Document document, string arg)
    {
        string[] parts = arg.Split(':', 2);
        long row = long.Parse(parts[0]);
        ServersFor(document, new[] { row }).FirstOrDefault()?.OnPathTypeChanged(document, row, parts[1]);
    }

    private static void Pick(Document document, string arg)
    {
        StandInHost.PickedFile = arg.Length > 0 ? arg : null;
    }

    // Lists every server's rows, as the dialog does on opening, and gives the servers that list the first row
    // (each lists its own rows), or every server when no row is picked.
    private static IEnumerable<IExternalDataManagerServer> ServersFor(Document document, IList<long> rows)
    {
        List<IExternalDataManagerServer> servers = ExternalDataManagerUtils.GetServers().Where(server =>
        {
            IList<ExternalDataManagerDataItem> data = server.GetData(document);
            return rows.Count == 0 || data.Any(item => item.Id == rows[0]);
        }).ToList();
        if (servers.Count == 0)
        {
            Console.WriteLine("  no server lists row " + rows[0]);
        }
        return servers;
    }

    private static IList<long> ParseRows(string text)
    {
        return text.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(long.Parse).ToList();
    }

    private static string NameOf(ExternalDataManagerCommandId id, IList<ExternalDataManagerCommandId> disabled)
    {
        ExternalDataManagerCommand command = ExternalDataManagerUtils.GetAllCommands().FirstOrDefault(c => c.Id.Equals(id));
        return (command?.Name ?? id.ToString()) + (disabled.Contains(id) ? " (disabled)" : "");
    }
}
