using IO.Swagger.Models;
using Newtonsoft.Json.Linq;

namespace RestDynamoCore.Services
{
    /// <summary>
    /// IDynamoRunnerService provides an interface to initialize Dynamo API and 
    /// execute a graph.
    /// </summary>
    public interface IDynamoRunnerService
    {
        /// <summary>
        /// Initializes the Dynamo Runtime.
        /// </summary>
        void Init(bool createThumbnails);

        /// <summary>
        /// Execute an Evaluation session in Dynamo Runtime.
        /// </summary>
        /// <param name="body">The graph json.</param>
        /// <param name="dependencyPath">Path to dependency file.</param>
        /// <returns>
        /// <c>true</c> if there are more than one Executions running, 
        /// <c>false</c> otherwise
        /// and 
        /// Execution results
        /// </returns>
        (bool busy, ExecuteResponse executeResponse) ExecuteGraph(object body, string dependencyPath = null);
    }
}
