// Plain stand-in of the host's external data manager: the server contract, commands registered by id (the
// host's built-in ones first), toolbar tools and rows, and the lists of servers and commands it holds.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;

namespace Autodesk.Revit.UI
{
    public interface IExternalDataManagerServer : IExternalServer
    {
        string GetTitle();
        IList<ExternalDataManagerCommandId> GetCommandsForAdd();
        IList<ExternalDataManagerCommandId> GetDisabledCommands(Document document, IList<long> rowIds);
        IList<ExternalDataManagerDataItem> GetData(Document document);
        void OnCommand(Document document, ExternalDataManagerCommandId commandId, IList<long> rows);
        void OnPathTypeChanged(Document document, long rowId, string newPathType);
        IList<ExternalDataManagerTool> GetContentTools(Document document);
        bool IsEnabledInFamilyDocuments();
    }

    public class ExternalDataManagerCommandId : GuidEnum
    {
        public ExternalDataManagerCommandId(Guid guid) : base(guid)
        {
        }
    }

    public static partial class ExternalDataManagerCommands
    {
        public static partial class BuiltInExternalDataManagerCommands
        {
            public static readonly ExternalDataManagerCommandId Reload = new ExternalDataManagerCommandId(new Guid("0e6b1a57-6c1d-4c43-8d2e-1f0a9b3c5d01"));
            public static readonly ExternalDataManagerCommandId ReloadFrom = new ExternalDataManagerCommandId(new Guid("0e6b1a57-6c1d-4c43-8d2e-1f0a9b3c5d02"));
            public static readonly ExternalDataManagerCommandId Unload = new ExternalDataManagerCommandId(new Guid("0e6b1a57-6c1d-4c43-8d2e-1f0a9b3c5d03"));
            public static readonly ExternalDataManagerCommandId Remove = new ExternalDataManagerCommandId(new Guid("0e6b1a57-6c1d-4c43-8d2e-1f0a9b3c5d04"));
            public static readonly ExternalDataManagerCommandId Show = new ExternalDataManagerCommandId(new Guid("0e6b1a57-6c1d-4c43-8d2e-1f0a9b3c5d05"));
        }
    }

    public partial class ExternalDataManagerCommand
    {
        private static readonly Dictionary<Guid, ExternalDataManagerCommand> s_registered = new Dictionary<Guid, ExternalDataManagerCommand>();

        static ExternalDataManagerCommand()
        {
            RegisterCommand(new ExternalDataManagerCommand(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Reload) { Name = "Reload" });
            RegisterCommand(new ExternalDataManagerCommand(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.ReloadFrom) { Name = "Reload From" });
            RegisterCommand(new ExternalDataManagerCommand(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Unload) { Name = "Unload" });
            RegisterCommand(new ExternalDataManagerCommand(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Remove) { Name = "Remove" });
            RegisterCommand(new ExternalDataManagerCommand(ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Show) { Name = "Show" });
        }

        public ExternalDataManagerCommand(ExternalDataManagerCommandId id)
        {
            Id = id;
        }

        public ExternalDataManagerCommandId Id { get; set; }
        public string Name { get; set; }
        public bool Executable { get; set; } = true;

        /// <summary>
        /// Keeps a copy of the command as it is now, so later changes to the object given change nothing
        /// registered; a command registered again under the same id takes the place of the first.
        /// </summary>
        public static void RegisterCommand(ExternalDataManagerCommand command)
        {
            s_registered[command.Id.Guid] = (ExternalDataManagerCommand)command.MemberwiseClone();
        }

        internal static IList<ExternalDataManagerCommand> Registered => s_registered.Values.ToList();
    }

    /// <summary>A toolbar tool: its command and the commands of its drop-down.</summary>
    public class ExternalDataManagerTool
    {
        private IList<ExternalDataManagerCommandId> m_children = new List<ExternalDataManagerCommandId>();

        public ExternalDataManagerTool(ExternalDataManagerCommandId commandId)
        {
            CommandId = commandId;
        }

        public ExternalDataManagerCommandId CommandId { get; }

        public void SetChildCommandIds(IList<ExternalDataManagerCommandId> commandIds) => m_children = new List<ExternalDataManagerCommandId>(commandIds);

        public IList<ExternalDataManagerCommandId> GetChildCommandIds() => new List<ExternalDataManagerCommandId>(m_children);
    }

    /// <summary>One row of the links manager.</summary>
    public class ExternalDataManagerDataItem
    {
        public ExternalDataManagerDataItem(long id)
        {
            Id = id;
        }

        public long Id { get; }
        public string Name { get; set; }
        public string Path { get; set; }
        /// <summary>In bytes.</summary>
        public int Size { get; set; }
        public int Count { get; set; }
        public string Version { get; set; }
        public LinkedFileStatus Status { get; set; }
        public string PathType { get; set; }
    }

    public static partial class ExternalDataManagerUtils
    {
        /// <summary>The servers added to the external data manager service, in the order added.</summary>
        public static IList<IExternalDataManagerServer> GetServers()
        {
            return ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.ExternalDataManagerService)
                .Servers.Values.OfType<IExternalDataManagerServer>().ToList();
        }

        /// <summary>Every registered command: the host's built-in ones, then those of the add-ins.</summary>
        public static IList<ExternalDataManagerCommand> GetAllCommands()
        {
            return ExternalDataManagerCommand.Registered;
        }
    }
}
