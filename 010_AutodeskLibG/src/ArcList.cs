/*
 * Presents a native list of arcs as a .NET collection. The indexer, Count, Capacity, range,
 * insert, remove and copy members each forward to LibGPINVOKE, and every call checks for a pending
 * native error. Elements come out as new Arc wrappers that own the pointer returned for them, so
 * reading the same index twice gives two managed objects. ArcListEnumerator walks the list by
 * index and stops once Count differs from its starting value.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class ArcList : IDisposable, IEnumerable 
    , global::System.Collections.Generic.IEnumerable<Arc>
 {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ArcList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ArcList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ArcList() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_ArcList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

    /// <summary>
    /// Starts from an empty native list via this() and adds items one by one. The foreach casts
    /// each element to Arc, so a non-Arc item throws InvalidCastException partway through, and the
    /// partly filled list is lost along with the constructor.
    /// </summary>
    public ArcList(IEnumerable c) : this() {
      if (c == null)
        throw new ArgumentNullException("c");
      foreach (Arc i in c) {
        Add(i);
      }
    }

    /// <summary>
    /// Fills the list the same way as the non-generic form, but the elements are already typed Arc,
    /// so no per-item cast can fail.
    /// </summary>
    public ArcList(global::System.Collections.Generic.IEnumerable<Arc> c) : this() {
      if (c == null)
        throw new ArgumentNullException("c");
      foreach (Arc i in c) {
        Add(i);
      }
    }

    /// <summary>
    /// Both this flag and IsReadOnly are fixed at false: the list can grow and accepts writes.
    /// </summary>
    public bool IsFixedSize {
      get {
        return false;
      }
    }

    public bool IsReadOnly {
      get {
        return false;
      }
    }

    public Arc this[int index]  {
      get {
        return getitem(index);
      }
      set {
        setitem(index, value);
      }
    }

    /// <summary>
    /// Capacity is a native uint count cast to int. Setting it below the current Count throws
    /// before reserve runs. For example, with Count 5, setting Capacity to 3 throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public int Capacity {
      get {
        return (int)capacity();
      }
      set {
        if (value < size())
          throw new ArgumentOutOfRangeException("Capacity");
        reserve((uint)value);
      }
    }

    /// <summary>
    /// Each read makes a fresh native size call, which the enumerator and CopyTo rely on to see the
    /// current length.
    /// </summary>
    public int Count {
      get {
        return (int)size();
      }
    }

    public bool IsSynchronized {
      get {
        return false;
      }
    }

    public void CopyTo(Arc[] array)
    {
      CopyTo(0, array, 0, this.Count);
    }

    public void CopyTo(Arc[] array, int arrayIndex)
    {
      CopyTo(0, array, arrayIndex, this.Count);
    }

    /// <summary>
    /// All arguments are validated before the array is touched. For example, with Count 4, index 2
    /// and count 3, 2+3 = 5 exceeds 4, so it throws ArgumentException and nothing is written. Each
    /// slot is then filled from getitemcopy via SetValue.
    /// </summary>
    public void CopyTo(int index, Arc[] array, int arrayIndex, int count)
    {
      if (array == null)
        throw new ArgumentNullException("array");
      if (index < 0)
        throw new ArgumentOutOfRangeException("index", "Value is less than zero");
      if (arrayIndex < 0)
        throw new ArgumentOutOfRangeException("arrayIndex", "Value is less than zero");
      if (count < 0)
        throw new ArgumentOutOfRangeException("count", "Value is less than zero");
      if (array.Rank > 1)
        throw new ArgumentException("Multi dimensional array.", "array");
      if (index+count > this.Count || arrayIndex+count > array.Length)
        throw new ArgumentException("Number of elements to copy is too large.");
      for (int i=0; i<count; i++)
        array.SetValue(getitemcopy(index+i), arrayIndex+i);
    }

    /// <summary>
    /// An empty list gives a zero-length array, since the copy loop runs zero times.
    /// </summary>
    public Arc[] ToArray() {
      Arc[] array = new Arc[this.Count];
      this.CopyTo(array);
      return array;
    }

    global::System.Collections.Generic.IEnumerator<Arc> global::System.Collections.Generic.IEnumerable<Arc>.GetEnumerator() {
      return new ArcListEnumerator(this);
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return new ArcListEnumerator(this);
    }

  /// <summary>
  /// Returns the concrete enumerator type, so foreach over an ArcList variable binds to it without
  /// going through the interfaces. The two explicit interface versions above build the same kind of
  /// object.
  /// </summary>
  public ArcListEnumerator GetEnumerator() {
    return new ArcListEnumerator(this);
  }

  public void Clear() {
    LibGPINVOKE.ArcList_Clear(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only the arc's handle is passed. A null x reaches native code as a zero handle through
  /// Arc.getCPtr.
  /// </summary>
  public void Add(Arc x) {
    LibGPINVOKE.ArcList_Add(swigCPtr, Arc.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = LibGPINVOKE.ArcList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private uint capacity() {
    uint ret = LibGPINVOKE.ArcList_capacity(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void reserve(uint n) {
    LibGPINVOKE.ArcList_reserve(swigCPtr, n);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public ArcList() : this(LibGPINVOKE.new_ArcList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public ArcList(ArcList other) : this(LibGPINVOKE.new_ArcList__SWIG_1(ArcList.getCPtr(other)), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public ArcList(int capacity) : this(LibGPINVOKE.new_ArcList__SWIG_2(capacity), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// CopyTo uses this method, while the indexer uses getitem. Both wrap a non-zero pointer as an
  /// owned Arc and return null for a zero one.
  /// </summary>
  private Arc getitemcopy(int index) {
    IntPtr cPtr = LibGPINVOKE.ArcList_getitemcopy(swigCPtr, index);
    Arc ret = (cPtr == IntPtr.Zero) ? null : new Arc(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private Arc getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.ArcList_getitem(swigCPtr, index);
    Arc ret = (cPtr == IntPtr.Zero) ? null : new Arc(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Used by the indexer setter. The index is passed to native code without a managed range check.
  /// </summary>
  private void setitem(int index, Arc val) {
    LibGPINVOKE.ArcList_setitem(swigCPtr, index, Arc.getCPtr(val));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(ArcList values) {
    LibGPINVOKE.ArcList_AddRange(swigCPtr, ArcList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns null when native code yields a zero pointer, and otherwise a new list owned by the
  /// caller.
  /// </summary>
  public ArcList GetRange(int index, int count) {
    IntPtr cPtr = LibGPINVOKE.ArcList_GetRange(swigCPtr, index, count);
    ArcList ret = (cPtr == IntPtr.Zero) ? null : new ArcList(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, Arc x) {
    LibGPINVOKE.ArcList_Insert(swigCPtr, index, Arc.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, ArcList values) {
    LibGPINVOKE.ArcList_InsertRange(swigCPtr, index, ArcList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    LibGPINVOKE.ArcList_RemoveAt(swigCPtr, index);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    LibGPINVOKE.ArcList_RemoveRange(swigCPtr, index, count);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static: builds a new ArcList from one arc handle and a count, and returns null on a zero
  /// pointer.
  /// </summary>
  public static ArcList Repeat(Arc value, int count) {
    IntPtr cPtr = LibGPINVOKE.ArcList_Repeat(Arc.getCPtr(value), count);
    ArcList ret = (cPtr == IntPtr.Zero) ? null : new ArcList(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    LibGPINVOKE.ArcList_Reverse__SWIG_0(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Reverse(int index, int count) {
    LibGPINVOKE.ArcList_Reverse__SWIG_1(swigCPtr, index, count);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, ArcList values) {
    LibGPINVOKE.ArcList_SetRange(swigCPtr, index, ArcList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }


    /// <summary>
    /// Holds the list, a position that starts at -1, the last fetched Arc, and the Count read at
    /// construction, which is the size MoveNext and Reset compare against.
    /// </summary>
    public sealed class ArcListEnumerator : 
        global::System.Collections.IEnumerator
        , global::System.Collections.Generic.IEnumerator<Arc>
    {
      private ArcList collectionRef;
      private int currentIndex;
      private object currentObject;
      private int currentSize;

      public ArcListEnumerator(ArcList collection) {
        collectionRef = collection;
        currentIndex = -1;
        currentObject = null;
        currentSize = collectionRef.Count;
      }

      // Type-safe iterator Current
      public Arc Current {
        // The checks run in order: not started (-1), past the recorded size, then no current
        // object. After MoveNext returns false, the object is cleared but the index stays put.
        // With 2 items, a third MoveNext leaves the index at 1, so Current then throws the third
        // message.
        get {
          if (currentIndex == -1)
            throw new InvalidOperationException("Enumeration not started.");
          if (currentIndex > currentSize - 1)
            throw new InvalidOperationException("Enumeration finished.");
          if (currentObject == null)
            throw new InvalidOperationException("Collection modified.");
          return (Arc)currentObject;
        }
      }

      // Type-unsafe IEnumerator.Current
      object IEnumerator.Current {
        get {
          return Current;
        }
      }

      /// <summary>
      /// Advances only while a next index exists and Count still equals the size recorded at
      /// construction. For example, built over 3 arcs with one arc added later, MoveNext returns
      /// false and clears the current object instead of throwing.
      /// </summary>
      public bool MoveNext() {
        int size = collectionRef.Count;
        bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
        if (moveOkay) {
          currentIndex++;
          currentObject = collectionRef[currentIndex];
        } else {
          currentObject = null;
        }
        return moveOkay;
      }

      /// <summary>
      /// Rewinds before comparing counts, so even when it throws for a changed list, the enumerator
      /// is already back at -1.
      /// </summary>
      public void Reset() {
        currentIndex = -1;
        currentObject = null;
        if (collectionRef.Count != currentSize) {
          throw new InvalidOperationException("Collection modified.");
        }
      }
      
      /// <summary>
      /// Only resets the position. It does not dispose the Arc it last fetched.
      /// </summary>
      public void Dispose() {
        currentIndex = -1;
        currentObject = null;
      }
    }

}

}
