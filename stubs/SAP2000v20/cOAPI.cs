// Plain stand-in of the SAP2000 v20 API's running program and its model.
namespace SAP2000v20
{
    public class cOAPI
    {
        public cSapModel SapModel { get; } = new cSapModel();
    }

    public class cSapModel
    {
        public cFrameObj FrameObj { get; } = new cFrameObj();
    }
}
