/*
 * Wraps lines and section names as frames and adds them to a running SAP2000 model through API
 * objects fetched once, when the class is first used. Bake sends both endpoints in global
 * coordinates and throws on any nonzero return code.
 */
namespace DynamoSap2000V20
{
    public class Geometry
    {
        private Geometry() {}

        public static FrameObject FrameModel(
            Autodesk.DesignScript.Geometry.Line Line,
            string Section)
        {
            return new FrameObject(Line, Section);
        }

        public static void Bake(FrameObject Frame)
        {
            string name = "";
            int ret = model.FrameObj.AddByCoord(Frame.Line.StartPoint.X, Frame.Line.StartPoint.Y, Frame.Line.StartPoint.Z, Frame.Line.EndPoint.X, Frame.Line.EndPoint.Y, Frame.Line.EndPoint.Z, ref name, Frame.Section, "", "Global");
            if (ret != 0)
            {
                throw new System.Exception("Frame could not be added to the model (error code " + ret + ").");
            }
        }

        public static SAP2000v20.Helper myhelper = new SAP2000v20.Helper();
        public static SAP2000v20.cOAPI SapObject = myhelper.GetObject("CSI.SAP2000.API.SapObject");
        /// <summary>
        /// If no running instance was found, model is null and Bake throws on its first call.
        /// </summary>
        public static SAP2000v20.cSapModel model = SapObject != null ? SapObject.SapModel : null; 
    }
}
