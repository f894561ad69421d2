using System.IO;
using Autodesk.Revit.DB;

namespace Autodesk.CoordinationModelDB
{
   /// <summary>
   /// Converts link paths against the folder of the saved document. A path is returned unchanged when the
   /// document was never saved or the path is already of the asked kind.
   /// </summary>
   public static class PathUtilities
   {
      /// <summary>
      /// The path relative to the document's folder; a path on another root stays rooted.
      /// </summary>
      public static string MakeRelativePathToDocument(Document document, string path)
      {
         string folder = GetDocumentFolder(document);
         if (folder == null || string.IsNullOrEmpty(path) || !Path.IsPathRooted(path))
         {
            return path;
         }
         return Path.GetRelativePath(folder, path);
      }

      public static string MakeAbsolutePathFromDocument(Document document, string path)
      {
         string folder = GetDocumentFolder(document);
         if (folder == null || string.IsNullOrEmpty(path) || Path.IsPathRooted(path))
         {
            return path;
         }
         return Path.GetFullPath(Path.Combine(folder, path));
      }

      private static string GetDocumentFolder(Document document)
      {
         return string.IsNullOrEmpty(document?.PathName) ? null : Path.GetDirectoryName(Path.GetFullPath(document.PathName));
      }
   }
}
