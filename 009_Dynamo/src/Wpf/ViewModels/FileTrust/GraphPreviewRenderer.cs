using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace Dynamo.Wpf.ViewModels.FileTrust
{
    /// <summary>
    /// Draws a <see cref="GraphPreview"/>: each node a box with its name, each connector a line from the right of
    /// its start to the left of its end.
    /// </summary>
    internal static class GraphPreviewRenderer
    {
        internal const double NodeWidth = 160;
        internal const double NodeHeight = 40;
        private const double TextPadding = 8;
        private const double FontSize = 12;

        /// <summary>
        /// Returns a frozen image, so it can be built off the UI thread and shown on it; null for a graph with no
        /// nodes. <paramref name="pixelsPerDip"/> is the DPI scale of the window the image is shown in.
        /// </summary>
        internal static ImageSource Render(GraphPreview preview, double pixelsPerDip)
        {
            if (preview.Nodes.Count == 0)
            {
                return null;
            }

            var wire = Frozen(new Pen(Brushes.Gray, 2));
            var outline = Frozen(new Pen(Brushes.DimGray, 1));
            var typeface = new Typeface("Segoe UI");

            var drawing = new DrawingGroup();
            using (DrawingContext context = drawing.Open())
            {
                foreach (var connector in preview.Connectors)
                {
                    context.DrawLine(wire,
                        new Point(connector.Start.X + NodeWidth, connector.Start.Y + NodeHeight / 2),
                        new Point(connector.End.X, connector.End.Y + NodeHeight / 2));
                }

                foreach (var node in preview.Nodes)
                {
                    context.DrawRoundedRectangle(Brushes.WhiteSmoke, outline, new Rect(node.X, node.Y, NodeWidth, NodeHeight), 4, 4);
                    var name = new FormattedText(node.Name ?? string.Empty, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                        typeface, FontSize, Brushes.Black, pixelsPerDip)
                    {
                        MaxTextWidth = NodeWidth - 2 * TextPadding,
                        MaxLineCount = 1,
                        Trimming = TextTrimming.CharacterEllipsis
                    };
                    context.DrawText(name, new Point(node.X + TextPadding, node.Y + (NodeHeight - name.Height) / 2));
                }
            }

            var image = new DrawingImage(drawing);
            image.Freeze();
            return image;
        }

        private static Pen Frozen(Pen pen)
        {
            pen.Freeze();
            return pen;
        }
    }
}
