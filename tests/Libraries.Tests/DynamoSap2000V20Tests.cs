/*
 * Tests FrameModel, which pairs a line with a section name, and Bake, which adds that pairing to
 * the shared model's frame list. Bake uses the line's start and end as PointI and PointJ in the
 * Global coordinate system.
 */
using System.Linq;
using Autodesk.DesignScript.Geometry;
using Xunit;
using SapGeometry = DynamoSap2000V20.Geometry;

public class DynamoSap2000V20Tests
{
    private static Line LineOf(double x1, double y1, double z1, double x2, double y2, double z2)
    {
        return Line.ByStartPointEndPoint(Point.ByCoordinates(x1, y1, z1), Point.ByCoordinates(x2, y2, z2));
    }

    [Fact]
    public void FrameModelPairsTheLineWithTheSection()
    {
        var line = LineOf(0, 0, 0, 1, 2, 3);

        var frame = SapGeometry.FrameModel(line, "W12X26");

        Assert.Same(line, frame.Line);
        Assert.Equal("W12X26", frame.Section);
    }

    [Fact]
    public void BakeAddsTheFrameBetweenTheLineEndsInTheGlobalSystem()
    {
        // The model is static and shared across tests, so the test compares counts before and
        // after and reads the newest frame with Last.
        int before = SapGeometry.model.FrameObj.Frames.Count;

        SapGeometry.Bake(SapGeometry.FrameModel(LineOf(1, 2, 3, 4, 5, 6), "HSS4X4"));

        var added = SapGeometry.model.FrameObj.Frames.Last();
        Assert.Equal(before + 1, SapGeometry.model.FrameObj.Frames.Count);
        Assert.Equal(new[] { 1.0, 2.0, 3.0 }, added.PointI);
        Assert.Equal(new[] { 4.0, 5.0, 6.0 }, added.PointJ);
        Assert.Equal("HSS4X4", added.PropName);
        Assert.Equal("Global", added.CSys);
        Assert.False(string.IsNullOrEmpty(added.Name));
    }
}
