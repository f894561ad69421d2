// Plain stand-in of the host's external services: each service, found by its id, keeps the servers add-ins add.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.ExternalService
{
    public interface IExternalServer
    {
        string GetName();
        string GetDescription();
        string GetVendorId();
        Guid GetServerId();
        ExternalServiceId GetServiceId();
    }

    public class ExternalServiceId : GuidEnum
    {
        public ExternalServiceId(Guid guid) : base(guid)
        {
        }
    }

    public static class ExternalServices
    {
        public static class BuiltInExternalServices
        {
            public static readonly ExternalServiceId ExternalDataManagerService =
                new ExternalServiceId(new Guid("5c1f0e43-2a8b-4d6e-9f37-b1c2d3e4f501"));
        }
    }

    public class ExternalService
    {
        internal Dictionary<Guid, IExternalServer> Servers { get; } = new Dictionary<Guid, IExternalServer>();

        /// <summary>Adds the server; one added again under the same server id takes the place of the first.</summary>
        public void AddServer(IExternalServer server)
        {
            Servers[server.GetServerId()] = server;
        }
    }

    public static class ExternalServiceRegistry
    {
        private static readonly Dictionary<ExternalServiceId, ExternalService> s_services = new Dictionary<ExternalServiceId, ExternalService>
        {
            [ExternalServices.BuiltInExternalServices.ExternalDataManagerService] = new ExternalService()
        };

        /// <returns>The host's service with that id, or null when the host has none.</returns>
        public static ExternalService GetService(ExternalServiceId id)
        {
            return s_services.TryGetValue(id, out ExternalService service) ? service : null;
        }
    }
}
