/*
 * Registers a Dynamo extension that builds a PlayerServer bound to the running DynamoModel once
 * Dynamo reports it is ready, but only in test mode. Ready gets the model, builds a default host
 * that links back to the server, and starts and stores the server as extension-owned. Shutdown
 * hands the same instance to PlayerServer.Dismiss, so the only state is the playerServer field set
 * by Ready.
 */
using System.Reflection;
using Dynamo;
using Dynamo.Extensions;
using Dynamo.Models;
using Dynamo.ViewModels;
using Dynamo.Wpf.Extensions;
using DynamoPlayer;
using DynamoPlayerExtension.Host;
using System.Windows.Threading;

namespace DynamoPlayerExtension.Extension
{
    public class DynamoPlayerExtension : IExtension
    {
        const string extensionName = "Dynamo Player Extension";
        /// <summary>
        /// Stays null unless Ready gets through its test-mode and model checks; Shutdown relies on
        /// that to skip dismissing when no server was started.
        /// </summary>
        PlayerServer playerServer;


        #region IExtension implementation

        /// <summary>
        /// Dynamo Player Extension name
        /// </summary>
        public string Name
        {
            get
            {
                return extensionName;
            }
        }

        /// <summary>
        /// Dynamo Player Extension Id
        /// </summary>
        public string UniqueId
        {
            get
            {
                return "3CD8E967-22D5-46C7-8E08-316BC53AEA1D";
            }
        }

        public void Startup(StartupParams sp) {}

        public void Ready(ReadyParams rp)
        {
            if (!DynamoModel.IsTestMode) return;

            // Get dynamoModel object
            var objType = rp.GetType();
            var dynamoModelFieldName = "dynamoModel";
            // ReadyParams is not read through a public member here; the model comes from its
            // non-public instance field dynamoModel, looked up by reflection.
            var dynamoModelField = objType.GetField(dynamoModelFieldName, BindingFlags.Instance | BindingFlags.NonPublic);
            var dynamoModelInst = dynamoModelField.GetValue(rp);
            var dm = dynamoModelInst as DynamoModel;
            if (dm == null) return;

            playerServer = new PlayerServer(null);

            // The server and host reference each other: the host is built around the server, then
            // assigned back as its HostClient before Start runs.
            var host = new PlayerHostDynamoDefault(playerServer, null, dm, Dispatcher.CurrentDispatcher);
            playerServer.HostClient = host;

            playerServer.Start(PlayerServer.Owner.Extension);

            PlayerServer.Store(playerServer);
        }

        public void Shutdown()
        {
            if (playerServer != null)
            {
                PlayerServer.Dismiss(playerServer);
            }
        }

        public void Dispose() {}

        #endregion
    }
}
