/*
 * Adapts a native IndexGroup of three or four indices to the DesignScript index-group interface,
 * and converts interface arrays back into a native IndexGroupList. Every property reads or writes
 * the wrapped group directly, so changes show in the native object at once.
 */
using System.Linq;
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG {
    internal class IndexGroupHost : Autodesk.DesignScript.Interfaces.IIndexGroupEntity {
        public IndexGroup _indexGroup;

        public IndexGroupHost(IndexGroup indexGroup) {
            _indexGroup = indexGroup;
        }

        internal IndexGroupHost(uint a, uint b, uint c) {
            this._indexGroup = new IndexGroup(a, b, c);
        }

        internal IndexGroupHost(uint a, uint b, uint c, uint d) {
            this._indexGroup = new IndexGroup(a, b, c, d);
        }

        public uint A { get => _indexGroup.a(); set => _indexGroup.set_a(value); }
        public uint B { get => _indexGroup.b(); set => _indexGroup.set_b(value); }
        public uint C { get => _indexGroup.c(); set => _indexGroup.set_c(value); }
        public uint Count {
            get {
                return (uint)_indexGroup.count();
            }
            set {
                _indexGroup.set_count((int)value);
            }
        }
        public uint D { get => _indexGroup.d(); set => _indexGroup.set_d(value); }

        internal static IndexGroupList IndexGroupListFromIIndexGroupEntityArray(Autodesk.DesignScript.Interfaces.IIndexGroupEntity[] indices) {
            var il = new IndexGroupList(indices.Length);
            // Only a Count of exactly 4 yields a four-index group. Any other Count builds a
            // three-index group and drops D: Count 3 with A, B, C = 0, 1, 2 gives the group (0, 1,
            // 2).
            indices.ToList().ForEach(x => il.Add(x.Count == 4 ? new IndexGroup(x.A, x.B, x.C, x.D) : new IndexGroup(x.A, x.B, x.C)));
            return il;
        }
    }
}
