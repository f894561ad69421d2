// Plain stand-in of the host engine's ProtoCore.Mirror.MirrorData: a value a run left on a node, a list seen as its elements.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ProtoCore.Mirror
{
    public partial class MirrorData
    {
        public MirrorData(object data)
        {
            Data = data;
        }

        public object Data { get; }

        /// <summary>
        /// Whether the value is a list (a string is not).
        /// </summary>
        public bool IsCollection => Data is IList;

        public IEnumerable<MirrorData> GetElements()
        {
            return IsCollection ? ((IList)Data).Cast<object>().Select(e => new MirrorData(e)) : Enumerable.Empty<MirrorData>();
        }
    }
}
