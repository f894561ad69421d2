// Plain stand-in of the host's Dynamo.Extensions: the extension contract the host loads (IExtension) and what it hands an extension at startup and once the model is ready.
using System;
using Dynamo.Models;

namespace Dynamo.Extensions
{
    /// <summary>
    /// An extension the host loads: it calls Startup, then Ready once its model is ready, and Shutdown when it closes.
    /// </summary>
    public partial interface IExtension : IDisposable
    {
        string Name { get; }
        void Startup(StartupParams sp);
        void Ready(ReadyParams sp);
        void Shutdown();
    }

    /// <summary>
    /// What the host hands an extension as it starts; the stand-in hands nothing more.
    /// </summary>
    public partial class StartupParams
    {
    }

    /// <summary>
    /// What the host hands an extension once its model is ready; the model is kept in a private field.
    /// </summary>
    public partial class ReadyParams
    {
        private readonly DynamoModel dynamoModel;

        public ReadyParams(DynamoModel dynamoModel)
        {
            this.dynamoModel = dynamoModel;
        }
    }
}
