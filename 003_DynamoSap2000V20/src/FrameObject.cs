/*
 * Pairs a line with a section name so both travel together until Bake adds them to the model.
 */
namespace DynamoSap2000V20
{
    public class FrameObject
    {
        public Autodesk.DesignScript.Geometry.Line Line { get; set; }
        public string Section { get; set; }

        public FrameObject(Autodesk.DesignScript.Geometry.Line Line, string Section)
        {
            this.Line = Line;
            this.Section = Section;
        }
    }
}
