/*
 * Builds the coordination-model part of the test document. It writes sample model files into a
 * models subfolder, sets the project position, and adds five external data types through Add, each
 * with its own property dictionary. Only the first type also gets a link instance.
 */
using System.Collections.Generic;
using System.IO;
using Autodesk.CoordinationModelDB;
using Autodesk.Revit.DB;

// 004's part of the document made in code: coordination model link types as their server writes them, the
// models' files beside the project (one left missing), one placed instance, and the project's shared position.
internal static class CoordinationModelLinks
{
    public static void Fill(Document document, string folder)
    {
        // CreateDirectory returns the existing folder when an earlier run made it, so Fill can run
        // again over the same folder.
        string models = Directory.CreateDirectory(Path.Combine(folder, "models")).FullName;
        File.WriteAllText(Path.Combine(models, "site.nwc"), "site model");
        File.WriteAllText(Path.Combine(models, "site-old.nwc"), "older site model");
        File.WriteAllText(Path.Combine(models, "landscape.nwd"), "landscape model");
        // The MEP file is deleted rather than just never written, so a copy left by an earlier run
        // cannot hide the missing-file case. File.Delete does not throw when the file is already
        // absent.
        File.Delete(Path.Combine(models, "mep.nwc"));
        document.ProjectPosition = Transform.CreateTranslation(new XYZ(100, 50, 0));

        ElementId site = Add(document, "Site", Path.Combine(models, "site.nwc"), true, new Dictionary<string, string>
        {
            ["id"] = "Site", ["path"] = Path.Combine(models, "site.nwc"), ["pathType"] = "Absolute", ["size"] = "12.5 MB", ["modelVersion"] = "3",
        });
        // The instance is placed from the type looked up by the element id that Add returned.
        ExternalDataTypeManager.AddLink(document, ExternalDataTypeManager.GetExternalDataType(document, site));
        // Shares the id Site with the first type, but it is not loaded and is at version 1 against
        // 3.
        Add(document, "Site (older)", Path.Combine(models, "site-old.nwc"), false, new Dictionary<string, string>
        {
            ["id"] = "Site", ["path"] = Path.Combine(models, "site-old.nwc"), ["pathType"] = "Absolute", ["size"] = "9 MB", ["modelVersion"] = "1",
        });
        Add(document, "Tower", "Project A/Tower.nwc", false, new Dictionary<string, string>
        {
            ["id"] = "Structure", ["hubName"] = "Contoso", ["modelName"] = "Tower", ["path"] = "Project A/Tower.nwc",
            ["pathType"] = "Cloud", ["size"] = "240 MB", ["modelVersion"] = "12",
        });
        // Loaded, although its file was deleted above. Its path property is relative while its
        // data source is absolute.
        Add(document, "MEP", Path.Combine(models, "mep.nwc"), true, new Dictionary<string, string>
        {
            ["id"] = "MEP", ["path"] = Path.Combine("models", "mep.nwc"), ["pathType"] = "Relative", ["size"] = "0.5 MB", ["modelVersion"] = "7",
        });
        // Carries neither pathType nor modelVersion, so those properties are absent for this row.
        Add(document, "Landscape", Path.Combine(models, "landscape.nwd"), true, new Dictionary<string, string>
        {
            ["id"] = "Landscape", ["path"] = Path.Combine(models, "landscape.nwd"), ["size"] = "2 MB",
        });
    }

    private static ElementId Add(Document document, string name, string dataSource, bool loaded, IDictionary<string, string> properties)
    {
        return document.AddElement(new ExternalDataType(BIM360ExternalDataTypeServer.Id, dataSource, properties) { Name = name, IsLoaded = loaded });
    }
}
