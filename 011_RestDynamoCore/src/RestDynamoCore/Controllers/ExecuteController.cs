using IO.Swagger.Models;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestDynamoCore.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RestDynamoCore.Controllers
{
    /// <summary>
    /// All Execute methods are part of this class
    /// </summary>
    public class ExecuteController : Controller
    {
        readonly IDynamoRunnerService _dynamoRunner;
        IApplicationLifetime _applicationLifetime { get; set; }

        /// <summary>
        /// Constructor for the ExecuteController
        /// Allows IDynamoRunner to be injected
        /// </summary>
        public ExecuteController(IDynamoRunnerService dynamoRunner, IApplicationLifetime appLifetime)
        {
            _dynamoRunner = dynamoRunner;
            _applicationLifetime = appLifetime;
        }

        /// <summary>
        /// Allows the user to post a Dynamo JSON file to be evaluated.
        /// </summary>
        /// <param name="graph">Your Dynamo File as a JSON</param>
        /// <returns>IActionResult</returns>
        /// <response code="200">Returns the results of the Dynamo graph</response>
        /// <response code="421">Typically the last issue and the server will be shut down
        /// Can be caused by file not found or intentionally shut down gracefully through /api/lifetime</response>
        /// <response code="429">Caused by concurrency (running multiple evaluations at one time)
        /// All instances of the dynamo runner are busy, please try again later, note that
        /// you can use GET /api/server_status and query the concurrent_instance response in order to
        /// determine if the service is busy. Response should be 0</response>
        [HttpPost, Route("api/execute")]
        [ProducesResponseType(typeof(JsonResult), 200)]
        [ProducesResponseType(421)]
        [ProducesResponseType(429)]
        [ProducesResponseType(500)]
        public IActionResult Execute([FromBody]JObject graph)
        {
            // All three endpoints map results the same way: a busy runner gives 429, an
            // ApplicationException gives 421 and stops the host, and any other exception gives 500
            // while the server keeps running.
            try
            {
                // When busy is true the result is ignored, so nothing from a rejected run is ever
                // returned.
                var (busy, result) = _dynamoRunner.ExecuteGraph(graph);
                if (busy)
                {
                    return StatusCode(429, "Runner is evaluating, try again later");
                }
                return Json(result);
            }
            catch (ApplicationException e)
            {
                // An ApplicationException is treated as fatal, so the host is asked to stop, but
                // this request still gets its 421 reply. This catch must stay above the general
                // one, because ApplicationException derives from Exception.
                _applicationLifetime.StopApplication();
                return StatusCode(421, $"Server shutting down: {e.Message}");
            }
            catch (Exception e)
            {
                // The text after the slash is empty when there is no inner exception.
                return StatusCode(500, $"There was an error during execution: {e.Message} / {e.InnerException?.Message}");
            }
        }

        /// <summary>
        /// Allows the user to post a Dynamo JSON file to be evaluated.
        /// </summary>
        /// <param name="body">
        /// This object has two properties:
        /// 
        ///     graph = Your Dynamo File as a JSON
        ///     dependency = path to an rvt project file
        /// 
        /// Sample:
        /// 
        ///     {"graph": "Dynamo File as Json", "dependency": "/project/my_file.rvt"}
        /// 
        /// </param>
        /// <returns>IActionResult</returns>
        /// <response code="200">Returns the results of the Dynamo graph</response>
        /// <response code="421">Typically the last issue and the server will be shut down
        /// Can be caused by file not found or intentionally shut down gracefully through /api/lifetime</response>
        /// <response code="429">Caused by concurrency (running multiple evaluations at one time)
        /// All instances of the dynamo runner are busy, please try again later, note that
        /// you can use GET /api/server_status and query the concurrent_instance response in order to
        /// determine if the service is busy. Response should be 0</response>
        [HttpPost, Route("api/execute/dependency")]
        [ProducesResponseType(typeof(JsonResult), 200)]
        [ProducesResponseType(421)]
        [ProducesResponseType(429)]
        [ProducesResponseType(500)]
        [ProducesResponseType(501)]
        public IActionResult ExecuteDependency([FromBody]JObject body)
        {
            try
            {
                // The JObject indexer is case-sensitive and returns null for a missing key, so
                // only the lowercase "graph" is found. The token is passed on as is, whether it
                // holds a string or an object.
                var graph = body["graph"];
                // The dependency is optional; when the key is missing it stays null and the runner
                // gets no path.
                var dependency = body["dependency"]?.ToString();

                // Only a missing graph is rejected here, with 501 rather than 400; a graph of any
                // JSON shape goes on to the runner.
                if (graph == null)
                {
                    return StatusCode(501, "The request was not formatted correctly {\"graph\": Dyn Json, \"Dependency\": path}");
                }

                var (busy, result) = _dynamoRunner.ExecuteGraph(graph, dependency);
                if (busy)
                {
                    return StatusCode(429, "Runner is evaluating, try again later");
                }
                return Json(result);
            }
            catch (ApplicationException e)
            {
                _applicationLifetime.StopApplication();
                return StatusCode(421, $"Server shutting down: {e.Message}");
            }
            catch (Exception e)
            {
                return StatusCode(500, $"There was an error during execution: {e.Message} / {e.InnerException?.Message}");
            }
        }

        /// <summary>
        /// Allows the user to post a Dynamo JSON file to be evaluated.
        /// </summary>
        /// <param name="body">
        /// This object has two properties:
        /// 
        ///     graph = Your Dynamo File as a JSON
        /// 
        /// Sample:
        /// 
        ///     {"graph": "Dynamo File as Json", "dependency": "/project/my_file.rvt"}
        /// 
        /// </param>
        /// <returns>IActionResult</returns>
        /// <response code="200">Returns the results of the Dynamo graph</response>
        /// <response code="421">Typically the last issue and the server will be shut down
        /// Can be caused by file not found or intentionally shut down gracefully through /api/lifetime</response>
        /// <response code="429">Caused by concurrency (running multiple evaluations at one time)
        /// All instances of the dynamo runner are busy, please try again later, note that
        /// you can use GET /api/server_status and query the concurrent_instance response in order to
        /// determine if the service is busy. Response should be 0</response>
        [HttpPost, Route("api/execute/graph")]
        [ProducesResponseType(typeof(JsonResult), 200)]
        [ProducesResponseType(421)]
        [ProducesResponseType(429)]
        [ProducesResponseType(501)]
        public IActionResult ExecuteGraph([FromBody]ExecuteParametersGraph body)
        {
            // Return validation errors
            if (!ModelState.IsValid)
            {
                // Model validation runs first, so malformed bodies get 400 before any
                // unsupported-option check.
                return BadRequest(ModelState);
            }
            // Unsupported options are checked before the runner is called, so such requests never
            // occupy it.
            var(areOptionsFullySupported, errorMessages) = CheckForUnsupportedCoGsApiOptions(body);

            if (!areOptionsFullySupported)
            {
                // Every unsupported option is reported at once, one message per line.
                return StatusCode(501, String.Join(System.Environment.NewLine, errorMessages));
            }

            try
            {
                // Only Graph is forwarded; this endpoint never passes a dependency path.
                var (busy, result) = _dynamoRunner.ExecuteGraph(body.Graph);
                if (busy)
                {
                    return StatusCode(429, "Runner is evaluating, try again later");
                }
                return Json(result);
            }
            catch (ApplicationException e)
            {
                _applicationLifetime.StopApplication();
                return StatusCode(421, $"Server shutting down: {e.Message}");
            }
            catch (Exception e)
            {
                return StatusCode(500, $"There was an error during execution: {e.Message} / {e.InnerException?.Message}");
            }
        }

        /// <summary>
        /// Tests the ExecuteParametersGraph object body to determine if all options are supported or if one or more of the options are not supported.
        /// </summary>
        /// <param name="body">The body of the Execute endpoint.</param>
        /// <returns></returns>
        private static (bool areOptionsFullySupported, List<string> errorMessages) CheckForUnsupportedCoGsApiOptions(ExecuteParametersGraph body)
        {
            // Check for unsupported options in the body of the /api/execute/graph endpoint
            var validationErrorMessages = new List<string>(); ;

            //Excluded Nodes
            if (body.ExcludedNodes != null && body.ExcludedNodes.Any())
            {
                // Null and empty lists both count as omitted, here and for DependentGraphs and
                // Inputs.
                validationErrorMessages.Add("Excluded Nodes are not supported.");
            }

            //Forge DM Specification
            if (!(string.IsNullOrEmpty(body.Folder) && string.IsNullOrEmpty(body.Project) && string.IsNullOrEmpty(body.Name)))
            {
                // A non-empty value in any one of Folder, Project or Name is rejected; null and
                // empty strings count as omitted.
                validationErrorMessages.Add("Folder, Project, and Name specification for Forge DM is not supported.");
            }

            // Result policy
            if (body.ResultPolicy != null)
            {
                // The comparison uses the ToString text, so only a value that prints exactly
                // "None" passes.
                if (body.ResultPolicy.ToString() != "None")
                {
                    validationErrorMessages.Add("Results are not supported, Result Policy must me omitted or set as 'None'.");
                }
            }

            // Result type
            if (body.ResultsType != null)
            {
                if (body.ResultsType.ToString() != "Immediate")
                {
                    validationErrorMessages.Add("Only Immediate results are supported, Results Type must be omitted or set as 'Immediate'.");
                }
            }

            //Dependent Graphs
            if (body.DependentGraphs != null && body.DependentGraphs.Any())
            {
                validationErrorMessages.Add("Dependent Graphs are not supported.");
            }

            // Inputs
            if (body.Inputs != null && body.Inputs.Any())
            {
                validationErrorMessages.Add("Input specification is not supported.");
            }

            // This is true only when no message was added; the list is returned even when it is
            // empty.
            var areOptionsFullySupported = !validationErrorMessages.Any();

            return (areOptionsFullySupported, validationErrorMessages);
        }
    }
}
