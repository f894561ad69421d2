/*
 * Tests two things against the text of Graphs/preview.dyn, read once for all tests. The first is
 * the graph preview's node names, positions and connectors. The second is the content hash that
 * tells a file changed since its preview from the one that was shown.
 */
using System;
using System.IO;
using System.Linq;
using Dynamo.Exceptions;
using Dynamo.Wpf.ViewModels.FileTrust;
using Xunit;

namespace Dynamo.Tests
{
    public class FileTrustPreviewTests
    {
        private static readonly string GraphText = File.ReadAllText(
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Graphs", "preview.dyn"));

        [Fact]
        public void PreviewPlacesNodesFromTheViewAndLeavesOutBrokenConnectors()
        {
            var preview = GraphPreview.FromText(GraphText);

            Assert.Equal(new[] { "Width", "Watch", "Label" }, preview.Nodes.Select(n => n.Name));
            Assert.Equal(new[] { (10.0, 20.0), (10.0, 50.0 + GraphPreview.RowStep), (300.0, 50.0) },
                preview.Nodes.Select(n => (n.X, n.Y)));
            var connector = Assert.Single(preview.Connectors);
            Assert.Equal(("Width", "Watch"), (connector.Start.Name, connector.End.Name));
        }

        [Fact]
        public void ContentHashTellsAChangedFileFromTheOnePreviewed()
        {
            var previewed = FileChangedSincePreviewException.ComputeContentHash(GraphText);

            // string.Copy gives a separate string with equal contents, so equal hashes show the
            // hash depends on the text, not the instance.
            Assert.Equal(previewed, FileChangedSincePreviewException.ComputeContentHash(string.Copy(GraphText)));
            // Changing a single value in the graph text is enough to change the hash.
            Assert.NotEqual(previewed, FileChangedSincePreviewException.ComputeContentHash(GraphText.Replace("\"Value\": 3", "\"Value\": 4")));
        }
    }
}
