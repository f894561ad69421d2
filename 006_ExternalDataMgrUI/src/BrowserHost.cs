/*
 * Defines the JSON-shaped types that describe the data grid, its detail panel, toolbar tools,
 * menus and style flags, plus an abstract COM-visible BrowserHost that the webview script calls.
 * Each script-facing method returns a JSON string or a primitive. The base versions return empty
 * or default payloads such as "[]" or a default schema, and subclasses override them. List2Json
 * and getServerAndRows are shared helpers. The first serializes lists with camel-cased member
 * names; the second turns picked "server|row" ids back into row numbers grouped per server.
 */
using Autodesk.Revit.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ExternalDataMgrUI
{
    /// <summary>
    /// Member names serialize exactly as written, because getSchema passes no naming settings.
    /// </summary>
    public struct TableSchema
    {
        public string schemaId;
        public IList<ColumnDefinition> columnsDefinition;

        public TableSchema(string schemaIdValue, IList<ColumnDefinition> columnsDefinitionValue)
        {
            schemaId = schemaIdValue;
            columnsDefinition = columnsDefinitionValue;
        }
    }

    public struct DetailSchema<T>
    {
        public string detailsSchemaId;
        public DetailContolType controlType;
        public IList<T> itemsDefinition;

        public DetailSchema(string detailsSchemaIdValue, DetailContolType controlTypeValue, IList<T> itemsDefinitionValue)
        {
            detailsSchemaId = detailsSchemaIdValue;
            controlType = controlTypeValue;
            itemsDefinition = itemsDefinitionValue;
        }
    }

    public struct ColumnDefinition
    {
        public string field;
        public string headerName;
        public int width;
        public int maxWidth;
        public int minWidth;
        public bool sortable;
        public bool enableTooltip;
        public string textAlign; // "left", "right", "center"
        public bool isEditor;
        public BrowserDataType dataType;
        /// <summary>
        /// Each inner list is one set of key/value pairs. The constructor leaves this null.
        /// </summary>
        public IList<IList<KeyValuePair<string, string>>> choiceList;
        public string invalidValue;

        /// <summary>
        /// The defaults describe a left-aligned string column 100 wide, with a minimum of 50, an
        /// effectively unlimited maximum (int.MaxValue), isEditor false and no sorting or tooltip.
        /// Callers change fields after construction.
        /// </summary>
        public ColumnDefinition(string fieldValue, string headerValue)
        {
            field = fieldValue;
            headerName = headerValue;
            width = 100;
            maxWidth = int.MaxValue;
            minWidth = 50;
            sortable = false;
            enableTooltip = false;
            textAlign = "left";
            isEditor = false;
            dataType = BrowserDataType.String;
            choiceList = null;
            invalidValue = "";
        }
    }

    /// <summary>
    /// Same per-field settings as ColumnDefinition, minus width, sorting and alignment.
    /// </summary>
    public struct RowDefinition
    {
        public string field;
        public string headerName;
        public bool isEditor;
        public bool enableTooltip;
        public BrowserDataType dataType;
        public IList<IList<KeyValuePair<string, string>>> choiceList;
        public string invalidValue;

        public RowDefinition(string fieldValue, string headerValue)
        {
            field = fieldValue;
            headerName = headerValue;
            enableTooltip = false;
            isEditor = false;
            dataType = BrowserDataType.String;
            choiceList = null;
            invalidValue = "";
        }
    }

    public struct ServerDataInfo
    {
        public Guid serverId;
        public string serverName;
        public string data; // Json format.

        public ServerDataInfo(Guid serverIdValue, string serverNameValue, string dataValue)
        {
            serverId = serverIdValue;
            serverName = serverNameValue;
            data = dataValue;
        }
    }

    public struct InternalMenuItem
    {
        public string text;
        public string command;
        public bool disabled; // [24.2.0.16] to add "disabled" property.
        public IList<InternalMenuItem> menu;    // The sub-menu items if the item is a dropdown button.

        public InternalMenuItem(string textValue, string commandValue)
        {
            text = textValue;
            command = commandValue;
            disabled = false;
            menu = null;
        }
    }

    public struct InternalContentTool
    {
        public string type; // button, divider, dropdown.
        public string text;
        public string icon;
        public string command;
        public bool disabled; // [24.2.0.16] to add "disabled" property.
        public IList<InternalMenuItem> menu;    // The sub-menu items if the item is a dropdown button.

        public InternalContentTool(string typeValue, string textValue, string iconValue, string commandValue)
        {
            type = typeValue;
            text = textValue;
            icon = iconValue;
            command = commandValue;
            disabled = false;
            menu = null;
        }
    }

    /// <summary>
    /// Because the struct declares a parameterless constructor, new CustomizeStyle() gives
    /// enableErrorNotification true and every other flag false. By contrast,
    /// default(CustomizeStyle) or an unassigned field leaves all six flags false.
    /// </summary>
    public struct CustomizeStyle
    {
        public bool enableSnowmanButton;
        public bool enableCellDividerLine;
        public bool enableTypeFilter;
        public bool enableColumnSetting;
        public bool enableSidePanel;
        public bool enableErrorNotification;

        public CustomizeStyle()
        {
            enableSnowmanButton = false;
            enableCellDividerLine = false;
            enableTypeFilter = false;
            enableColumnSetting = false;
            enableSidePanel = false;
            enableErrorNotification = true;
        }
    }

    // COM visible, as registered as a COM object through widget manifest file.
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public abstract class BrowserHost
    {
        // These methods below are invoked from JS code of webview, as this class is registered
        // as a COM object for POC (model-host.json). Before invoking them, call chain is:
        // a) call Revit API and fetch data saved in this BrowserHost directly; 
        // b) raise a pickup event and update the data and fetch the data.
        //
        // Notes:
        // a) Input parameters and return value of these methods should be primitive types.
        // b) Input string parameters should be decoded.
        // c) Return string value should be encoded by Json.NET, to escape special JSON
        // characters like tab, quote, and escape chars.
        public virtual string getSchema()
        {
            // This is a default struct, so the payload carries null for both schemaId and
            // columnsDefinition.
            TableSchema schema = new TableSchema();
            return JsonConvert.SerializeObject(schema);
        }

        public virtual string getData()
        {
            // An empty JSON array, meaning no rows until a subclass overrides this.
            return "[]";
        }

        public virtual string getDetailsSchema(string rowsJson)
        {
            // Returns an empty string rather than JSON, unlike the other getters here.
            return "";
        }

        public virtual string getDetailsData(string rowsJson)
        {
            return "[]";
        }

        public virtual void onCommand(string cmdId, string rowsJson)
        {
        }

        public virtual void onValueChange(string rowId, string columnId, string newValue)
        {
            return;
        }

        public virtual string onValidateValue(string rowId, string columnId, string newValue)
        {
            return string.Empty;
        }

        public virtual string getContentToolsConfig(string rowsJson)
        {
            return "[]";
        }

        public virtual string getContextMenuConfig(string rowId)
        {
            return "[]";
        }

        public virtual string getCustomizeStyle()
        {
            // Goes through the explicit constructor, so the serialized style has error
            // notification switched on.
            var style = new CustomizeStyle();
            return JsonConvert.SerializeObject(style);
        }

        public virtual void logJournalComment(string jsonString)
        {
        }

        public virtual bool getIsLT()
        {
            return false;
        }

        public virtual string getLanguage()
        {
            return "en";
        }

        public virtual int getCurrentTheme()
        {
            // The script receives the enum's integer value, not its name.
            return (int)UITheme.Dark;
        }

        /// <summary>
        /// Null and empty lists both return "[]" without calling the serializer. Otherwise
        /// CamelCasePropertyNamesContractResolver lowers the first letter of member names, so names
        /// already camel-cased, like the struct fields above, stay the same.
        /// </summary>
        public string List2Json<T>(IList<T> data)
        {
            var settings = new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() };
            if (data == null || data.Count <= 0)
            {
                return "[]";
            }
            else
            {
                return JsonConvert.SerializeObject(data, settings);
            }
        }

        /// <summary>
        /// Groups picked row ids by server, where each id has the form
        /// "&lt;guid&gt;|&lt;number&gt;". Example: ["g|3", "g|7", "h|1"] gives g → [3, 7] and h →
        /// [1]. Ids that do not split into exactly two parts are skipped. A malformed GUID or
        /// number throws FormatException or OverflowException, duplicate ids are kept twice, and
        /// null input returns an empty dictionary.
        /// </summary>
        public Dictionary<Guid, IList<long>> getServerAndRows(IList<string> pickedRowIds)
        {
            Dictionary<Guid, IList<long>> serverAndRows = new Dictionary<Guid, IList<long>>();
            if (pickedRowIds != null)
            {
                foreach (string rowId in pickedRowIds)
                {
                    String[] ids = rowId.Split('|');
                    if (ids.Length == 2)
                    {
                        var serverId = new Guid(ids[0]);
                        if (serverAndRows.ContainsKey(serverId))
                        {
                            // Row numbers for one server keep the order in which they appear in
                            // the input.
                            serverAndRows[serverId].Add(Convert.ToInt64(ids[1]));
                        }
                        else
                        {
                            IList<long> rowIds = new List<long>()
                            {
                                Convert.ToInt64(ids[1])
                            };
                            serverAndRows.Add(serverId, rowIds);
                        }
                    }
                }
            }

            return serverAndRows;
        }
    }
}
