/*
 * Runs the service's three execute routes end to end. WebApplicationFactory<Program> starts the
 * app in memory, and the tests post JSON bodies built from graph files under Graphs in the output
 * folder, then compare status codes and body text. AssertValuesRun holds the expected result of
 * values.dyn. It is reused after failures, busy refusals and unsupported-option answers to show
 * that the service still runs graphs normally. The class fixture shares one server and client
 * across the tests, while the shutdown test builds its own factory so that stopping it leaves the
 * shared one running.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using IO.Swagger.Models;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RestDynamoCore.Tests
{
    /// <summary>
    /// The three routes, run through the service's own start in an in-process server (one class: the runs are one
    /// after the other, as the service's single runner wants).
    /// </summary>
    public class ExecuteControllerTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> factory;
        private readonly HttpClient client;

        public ExecuteControllerTests(WebApplicationFactory<Program> factory)
        {
            this.factory = factory;
            // CreateClient starts the in-memory server if needed and sets the client's base
            // address to it, which is why the relative routes resolve.
            client = factory.CreateClient();
        }

        /// <summary>
        /// The file is read relative to the test binaries' base directory, so the Graphs folder
        /// must be copied to the output.
        /// </summary>
        private static string Graph(string name) =>
            File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Graphs", name));

        /// <summary>
        /// A non-success status does not throw here. The code comes back as an int beside the raw
        /// body, so a test can compare a whole pair such as (429, message).
        /// </summary>
        private static async Task<(int status, string text)> Post(HttpClient http, string route, string body)
        {
            var response = await http.PostAsync(route, new StringContent(body, Encoding.UTF8, "application/json"));
            return ((int)response.StatusCode, await response.Content.ReadAsStringAsync());
        }

        private Task<(int status, string text)> Post(string route, string body) => Post(client, route, body);

        /// <summary>
        /// JsonConvert.ToString quotes and escapes the whole graph, so it travels as a JSON string
        /// value, and rest must start with a comma when given. For example, WithGraph("{}", ",
        /// \"x\": 1") yields {"graph": "{}", "x": 1}.
        /// </summary>
        private static string WithGraph(string graph, string rest = "") =>
            $"{{\"graph\": {JsonConvert.ToString(graph)}{rest}}}";

        /// <summary>
        /// What the values.dyn graph gives: each node set as output, typed by its value, and a warning for the one
        /// that got none.
        /// </summary>
        private static void AssertValuesRun((int status, string text) answer)
        {
            Assert.Equal(200, answer.status);
            var response = JsonConvert.DeserializeObject<ExecuteResponse>(answer.text);
            // The fifth output, Empty, carries no value, and that is what the single warning below
            // names.
            Assert.Equal(new[] { "Area", "Both", "Count out", "Flag out", "Empty" }, response.Outputs.Select(o => o.Name));
            Assert.Equal(2.5, Assert.IsType<FloatOutputNode>(response.Outputs[0]).Value);
            // A mixed list maps to no typed output class, so it stays a plain OutputNode whose
            // Value deserialises as a JArray.
            Assert.Equal(new object[] { 2.5, "wall" }, ((JArray)Assert.IsType<OutputNode>(response.Outputs[1]).Value).ToObject<object[]>());
            Assert.Equal(4, Assert.IsType<IntegerOutputNode>(response.Outputs[2]).Value);
            Assert.True(Assert.IsType<BooleanOutputNode>(response.Outputs[3]).Value);
            Assert.Null(Assert.IsType<OutputNode>(response.Outputs[4]).Value);
            Assert.Equal("Empty (99999999-9999-9999-9999-999999999999) has no value", Assert.Single(response.Warnings));
        }

        [Fact]
        public async Task ExecuteRunsTheGraphAndAnswersItsOutputs()
        {
            AssertValuesRun(await Post("api/execute", Graph("values.dyn")));
        }

        [Fact]
        public async Task ExecuteAnswers500WithTheMessageOfAGraphThatFails()
        {
            var (status, text) = await Post("api/execute", Graph("unknown-node.dyn"));

            Assert.Equal(500, status);
            // On failure the body is the plain message text, not JSON.
            Assert.Equal("There was an error during execution: Unknown node type 'Dynamo.Graph.Nodes.CodeBlockNodeModel, DynamoCore'. / ", text);
        }

        [Fact]
        public async Task ExecuteAnswers429WhileAnotherRunIsGoing()
        {
            // A long chain, listed from its end, keeps the runner busy for a while.
            const int length = 6000;
            // Each id puts the node's position in the first Guid field and zeros elsewhere, so ids
            // are distinct and repeatable.
            var ids = Enumerable.Range(0, length).Select(i => new Guid(i, 0, 0, new byte[8]).ToString()).ToList();
            // Node 0 is a number input holding 1, and every later node is a Watch fed by the
            // connector from the node before it. Only the last node is set as output, so the
            // single output must be that 1 carried down the whole chain.
            var chain = new JObject(
                new JProperty("Nodes", new JArray(ids.Select((id, i) => new JObject(
                    new JProperty("ConcreteType", i == 0 ? "CoreNodeModels.Input.DoubleInput" : "CoreNodeModels.Watch"),
                    new JProperty("Id", id), new JProperty("Value", 1), new JProperty("IsSetAsOutput", i == length - 1))).Reverse())),
                new JProperty("Connectors", new JArray(ids.Skip(1).Select((id, i) => new JObject(
                    new JProperty("Start", ids[i]), new JProperty("End", id))))));

            // Task.Run sends both posts at nearly the same moment, so one of them finds the runner
            // busy.
            var answers = await Task.WhenAll(Enumerable.Range(0, 2).Select(_ => Task.Run(() => Post("api/execute", chain.ToString()))));

            // Single with a predicate demands exactly one 200, and the other must be exactly the
            // 429 refusal.
            var done = Assert.Single(answers, a => a.status == 200);
            Assert.Equal(1.0, Assert.IsType<FloatOutputNode>(Assert.Single(JsonConvert.DeserializeObject<ExecuteResponse>(done.text).Outputs)).Value);
            Assert.Equal((429, "Runner is evaluating, try again later"), Assert.Single(answers, a => a.status != 200));
            // Once the winning run ends, the runner accepts work again.
            AssertValuesRun(await Post("api/execute", Graph("values.dyn")));
        }

        [Fact]
        public async Task DependencyAnswers501WithoutAGraphAndRunsAGraphGivenAsText()
        {
            // The file exists, so the missing graph is the only reason left for the 501.
            var existing = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Graphs", "values.dyn");

            Assert.Equal((501, "The request was not formatted correctly {\"graph\": Dyn Json, \"Dependency\": path}"),
                await Post("api/execute/dependency", $"{{\"dependency\": {JsonConvert.ToString(existing)}}}"));
            AssertValuesRun(await Post("api/execute/dependency", WithGraph(Graph("values.dyn"), $", \"dependency\": {JsonConvert.ToString(existing)}")));
        }

        [Fact]
        public async Task DependencyAnswers421AndStopsTheServiceWhenTheFileIsMissing()
        {
            // On Kestrel (loopback), which lets the answer go out before the stopped service is disposed.
            using var own = new WebApplicationFactory<Program>();
            own.UseKestrel(0);
            own.StartServer();
            // A fresh Guid folder under the temp path means the file cannot already exist.
            var missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "project.rvt");

            var ownClient = own.CreateClient();
            // The token is taken before the request so that it can still be read after the service
            // has begun to stop.
            var stopping = own.Services.GetRequiredService<IHostApplicationLifetime>().ApplicationStopping;

            // Unlike WithGraph, this places the graph as a raw JSON object rather than a quoted
            // string.
            var (status, text) = await Post(ownClient, "api/execute/dependency",
                $"{{\"graph\": {Graph("values.dyn")}, \"dependency\": {JsonConvert.ToString(missing)}}}");

            Assert.Equal(421, status);
            Assert.Equal($"Server shutting down: The dependency file {missing} was not found", text);
            // A cancelled ApplicationStopping token shows the host was asked to stop.
            Assert.True(stopping.IsCancellationRequested);
        }

        [Fact]
        public async Task GraphAnswers400ForAnInvalidBody()
        {
            // Graph is a required field, so model validation answers 400 with an error dictionary
            // keyed by Graph before the controller runs.
            var (status, text) = await Post("api/execute/graph", "{\"ExcludedNodes\": [\"1\"]}");
            Assert.Equal(400, status);
            Assert.Equal("{\"Graph\":[\"The Graph field is required.\"]}", text);
        }

        [Fact]
        public async Task GraphAnswers501ListingEachUnsupportedOptionElseRunsTheGraph()
        {
            // Every unsupported option is set at once, and the answer lists one message per
            // option, joined by Environment.NewLine, in the order asserted below.
            var (status, text) = await Post("api/execute/graph", WithGraph(Graph("values.dyn"),
                ", \"ExcludedNodes\": [\"1\"], \"Project\": \"p\", \"ResultPolicy\": 2, \"ResultsType\": 2, \"DependentGraphs\": [\"g\"]," +
                " \"Inputs\": [{\"NodeType\": \"NumberInputNode\", \"Id\": \"1\", \"Value\": 3}]"));

            Assert.Equal(501, status);
            Assert.Equal(new[]
            {
                "Excluded Nodes are not supported.",
                "Folder, Project, and Name specification for Forge DM is not supported.",
                "Results are not supported, Result Policy must me omitted or set as 'None'.",
                "Only Immediate results are supported, Results Type must be omitted or set as 'Immediate'.",
                "Dependent Graphs are not supported.",
                "Input specification is not supported."
            }, text.Split(Environment.NewLine));

            // Empty lists and the values None and Immediate are accepted as if omitted, so the
            // same graph runs.
            AssertValuesRun(await Post("api/execute/graph", WithGraph(Graph("values.dyn"),
                ", \"ExcludedNodes\": [], \"ResultPolicy\": \"None\", \"ResultsType\": \"Immediate\", \"Inputs\": []")));
        }

        [Fact]
        public async Task NodeConverterMakesEachNodeTypeItsClassAndFailsOnAnUnknownOne()
        {
            var body = Graph("node-types.json");

            // The converter chooses each input's class from its NodeType. The check below finds
            // each node's NodeType at position Id − 1, so the file's Ids must run from 1 to 17 in
            // order.
            var inputs = JsonConvert.DeserializeObject<ExecuteParametersGraph>(body).Inputs;
            Assert.Equal(17, inputs.Count);
            Assert.All(inputs, node => Assert.Equal(node.GetType().Name, (string)JObject.Parse(body)["Inputs"][int.Parse(node.Id) - 1]["NodeType"]));
            Assert.Equal(ConversionUnit.Meters, ((ConvertBetweenUnitsNode)inputs[4]).To);
            Assert.Equal(new DateTime(2024, 5, 1, 10, 30, 0), ((DateTimeInputNode)inputs[5]).Value);
            Assert.Equal("OUT = IN[0]", ((PythonScriptNode)inputs[14]).Script);
            // The service reads them all, then refuses the inputs.
            Assert.Equal((501, "Input specification is not supported."), await Post("api/execute/graph", body));

            var unknown = "{\"Graph\": \"{}\", \"Inputs\": [{\"NodeType\": \"SliderNode\", \"Id\": \"1\"}]}";
            // An unknown NodeType makes deserialisation throw a plain Exception, and through the
            // route the same text comes back inside a 500 body.
            Assert.Equal("SliderNodeIs an unrecognized Node type",
                Assert.Throws<Exception>(() => JsonConvert.DeserializeObject<ExecuteParametersGraph>(unknown)).Message);
            var (status, text) = await Post("api/execute/graph", unknown);
            Assert.Equal(500, status);
            Assert.Contains("SliderNodeIs an unrecognized Node type", text);
        }
    }
}
