// Plain stand-in of the SAP2000 v20 API's frame objects: adding a frame records it in the model, where it can be read back.
using System.Collections.Generic;

namespace SAP2000v20
{
    public class cFrameObj
    {
        private readonly List<Frame> frames = new List<Frame>();

        public IReadOnlyList<Frame> Frames => frames;

        /// <summary>
        /// Ignores UserName, which SAP2000 names the frame by when that name is free; an empty Name
        /// becomes the count (third frame "3"); always returns 0.
        /// </summary>
        public int AddByCoord(double XI, double YI, double ZI, double XJ, double YJ, double ZJ, ref string Name,
            string PropName = "Default", string UserName = "", string CSys = "Global")
        {
            if (string.IsNullOrEmpty(Name))
            {
                Name = (frames.Count + 1).ToString();
            }
            frames.Add(new Frame(Name, new[] { XI, YI, ZI }, new[] { XJ, YJ, ZJ }, PropName, CSys));
            return 0;
        }
    }

    public class Frame
    {
        public Frame(string name, double[] pointI, double[] pointJ, string propName, string cSys)
        {
            Name = name;
            PointI = pointI;
            PointJ = pointJ;
            PropName = propName;
            CSys = cSys;
        }

        public string Name { get; }
        public double[] PointI { get; }
        public double[] PointJ { get; }
        public string PropName { get; }
        public string CSys { get; }

        public override string ToString()
        {
            return $"{Name}: ({string.Join(", ", PointI)}) -> ({string.Join(", ", PointJ)}) section {PropName} in {CSys}";
        }
    }
}
