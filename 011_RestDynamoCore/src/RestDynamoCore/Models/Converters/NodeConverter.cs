/*
 * Reads a JSON object describing a graph node and returns the matching Node subclass, chosen by
 * its "NodeType" string. It then fills that new instance with the serializer's normal property
 * rules. Only reading is handled; writing is left to the default serializer.
 */
using System;
using DynamoServices;
using IO.Swagger.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RestDynamoCore.Models.Converters
{
    public class NodeConverter : JsonConverter
    {
        /// <summary> 
        /// We need to override this to make sure we use the default serializer 
        /// </summary> 
        public override bool CanWrite
        {
            // Returning false makes Json.NET skip WriteJson and write nodes with its default
            // serialization instead.
            get { return false; }
        }
        public override bool CanRead
        {
            get { return true; }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The whole object is buffered as a token so "NodeType" can be inspected before a type
            // is chosen, and the same data can be replayed afterwards.
            JToken type = JToken.ReadFrom(reader);

            // If the object has no "NodeType" property, the indexer yields null and this line
            // throws.
            string nodeType = type["NodeType"].ToObject<string>();
            Node node;

            // Matching is exact and case-sensitive: "NumberInputNode" yields a NumberInputNode,
            // but "numberinputnode" falls through to the default branch.
            switch (nodeType)
            {
                case "BooleanInputNode":
                    node = new BooleanInputNode();
                    break;
                case "BooleanOutputNode":
                    node = new BooleanOutputNode();
                    break;
                case "CodeBlockNode":
                    node = new CodeBlockNode();
                    break;
                case "ColorInputNode":
                    node = new ColorInputNode();
                    break;
                case "ConvertBetweenUnitsNode":
                    node = new ConvertBetweenUnitsNode();
                    break;
                case "DateTimeInputNode":
                    node = new DateTimeInputNode();
                    break;
                case "ExtensionNode":
                    node = new ExtensionNode();
                    break;
                case "FloatOutputNode":
                    node = new FloatOutputNode();
                    break;
                case "FormulaNode":
                    node = new FormulaNode();
                    break;
                case "FunctionNode":
                    node = new FunctionNode();
                    break;
                case "InputNode":
                    node = new InputNode();
                    break;
                case "IntegerOutputNode":
                    node = new IntegerOutputNode();
                    break;
                case "NumberInputNode":
                    node = new NumberInputNode();
                    break;
                case "OutputNode":
                    node = new OutputNode();
                    break;
                case "PythonScriptNode":
                    node = new PythonScriptNode();
                    break;
                case "StringInputNode":
                    node = new StringInputNode();
                    break;
                case "StringOutputNode":
                    node = new StringOutputNode();
                    break;
                default:
                    // Any name not listed stops deserialization. The message joins the name
                    // directly to "Is", with no space between them.
                    throw new Exception($"{nodeType}Is an unrecognized Node type");
            }

            // Populate reads from a fresh reader over the buffered token and fills the instance
            // already created, so the concrete type picked above is kept.
            serializer.Populate(type.CreateReader(), node);
            return node;
        }

        /// <summary> 
        /// We need to override this to make sure we use the default serializer 
        /// </summary> 
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }

        public override bool CanConvert(Type objectType)
        {
            throw new NotImplementedException();
        }
    }
}
