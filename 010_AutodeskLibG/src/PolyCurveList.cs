/*
 * Wraps a native list of PolyCurve objects behind a .NET list API, with every operation forwarded
 * through LibGPINVOKE. The class holds a handle to the native list and a flag saying whether it
 * owns that memory. Disposal or finalization frees the native list only when that flag is set.
 * After each native call, any exception the native side recorded in SWIGPendingException is
 * rethrown before a result is returned. The nested enumerator walks items by index through the
 * indexer and stops once it sees the element count change.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.LibG {
public class PolyCurveList : IDisposable, IEnumerable, IEnumerable<PolyCurve> {
  /// <summary>
  /// Handle to the native list; replaced by a zero handle once disposed, which is how Dispose knows
  /// nothing is left to free.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native list; it is cleared before deletion so the list
  /// is never deleted twice.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer; cMemoryOwn decides whether Dispose later deletes it, so pass
  /// true only for lists this wrapper alone should free.
  /// </summary>
  internal PolyCurveList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PolyCurveList obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of this
    // line throwing.
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~PolyCurveList() {
    // Runs only when Dispose was never called, since Dispose suppresses finalization; the same
    // cleanup runs with disposing false.
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // The native list is already released, so the finalizer no longer needs to run.
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Locking on the instance makes a Dispose call and the finalizer run one at a time, and the
    // zero-handle check turns any repeated call into a no-op.
    lock(this) {
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_PolyCurveList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, System.IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Builds an empty native list through the parameterless constructor, then appends each element
  /// in order; the foreach casts each item to PolyCurve, so a non-PolyCurve item throws
  /// InvalidCastException partway through.
  /// </summary>
  public PolyCurveList(IEnumerable c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (PolyCurve element in c) {
      this.Add(element);
    }
  }

  /// <summary>
  /// Same as the non-generic overload, without the per-element cast.
  /// </summary>
  public PolyCurveList(IEnumerable<PolyCurve> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (PolyCurve element in c) {
      this.Add(element);
    }
  }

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

  public PolyCurve this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  public int Capacity {
    get {
      return (int)capacity();
    }
    // A value below the current count throws; with 5 items, Capacity = 3 throws and Capacity = 10
    // calls reserve(10). The int is compared with the unsigned size as a long, so any negative
    // value also throws.
    set {
      if (value < size())
        throw new ArgumentOutOfRangeException("Capacity");
      reserve((uint)value);
    }
  }

  public int Count {
    get {
      // The native size is unsigned and is cast to int here.
      return (int)size();
    }
  }

  public bool IsSynchronized {
    get {
      return false;
    }
  }

  public void CopyTo(PolyCurve[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(PolyCurve[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// All arguments are validated before anything is copied, so a failing call leaves array
  /// untouched; with Count 4, index 2 and count 3 give 5 &gt; 4 and throw. Each element is then
  /// fetched with its own getitemcopy native call.
  /// </summary>
  public void CopyTo(int index, PolyCurve[] array, int arrayIndex, int count)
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

  public PolyCurve[] ToArray() {
    PolyCurve[] array = new PolyCurve[Count];
    CopyTo(array);
    return array;
  }

  IEnumerator<PolyCurve> IEnumerable<PolyCurve>.GetEnumerator() {
    return new PolyCurveListEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new PolyCurveListEnumerator(this);
  }

  /// <summary>
  /// The public typed GetEnumerator lets foreach use the concrete enumerator directly; the two
  /// explicit interface versions return the same kind of object.
  /// </summary>
  public PolyCurveListEnumerator GetEnumerator() {
    return new PolyCurveListEnumerator(this);
  }

  public void Clear() {
    LibGPINVOKE.PolyCurveList_Clear(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Add(PolyCurve x) {
    LibGPINVOKE.PolyCurveList_Add(swigCPtr, PolyCurve.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = LibGPINVOKE.PolyCurveList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private uint capacity() {
    uint ret = LibGPINVOKE.PolyCurveList_capacity(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void reserve(uint n) {
    LibGPINVOKE.PolyCurveList_reserve(swigCPtr, n);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Allocates a new empty native list and takes ownership of it.
  /// </summary>
  public PolyCurveList() : this(LibGPINVOKE.new_PolyCurveList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native side builds a new list from other, and this wrapper owns that new list.
  /// </summary>
  public PolyCurveList(PolyCurveList other) : this(LibGPINVOKE.new_PolyCurveList__SWIG_1(PolyCurveList.getCPtr(other)), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes capacity to the native constructor; this wrapper owns the result.
  /// </summary>
  public PolyCurveList(int capacity) : this(LibGPINVOKE.new_PolyCurveList__SWIG_2(capacity), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private PolyCurve getitemcopy(int index) {
    IntPtr cPtr = LibGPINVOKE.PolyCurveList_getitemcopy(swigCPtr, index);
    // A zero pointer from the native side becomes null rather than a wrapper.
    PolyCurve ret = (cPtr == System.IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private PolyCurve getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.PolyCurveList_getitem(swigCPtr, index);
    // The returned wrapper is created with ownership set, the same as in getitemcopy.
    PolyCurve ret = (cPtr == System.IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, PolyCurve val) {
    LibGPINVOKE.PolyCurveList_setitem(swigCPtr, index, PolyCurve.getCPtr(val));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(PolyCurveList values) {
    LibGPINVOKE.PolyCurveList_AddRange(swigCPtr, PolyCurveList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public PolyCurveList GetRange(int index, int count) {
    IntPtr cPtr = LibGPINVOKE.PolyCurveList_GetRange(swigCPtr, index, count);
    // The result is a new owned list wrapper, or null when the native side returns a zero pointer.
    PolyCurveList ret = (cPtr == System.IntPtr.Zero) ? null : new PolyCurveList(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, PolyCurve x) {
    LibGPINVOKE.PolyCurveList_Insert(swigCPtr, index, PolyCurve.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, PolyCurveList values) {
    LibGPINVOKE.PolyCurveList_InsertRange(swigCPtr, index, PolyCurveList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    LibGPINVOKE.PolyCurveList_RemoveAt(swigCPtr, index);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    LibGPINVOKE.PolyCurveList_RemoveRange(swigCPtr, index, count);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public static PolyCurveList Repeat(PolyCurve value, int count) {
    IntPtr cPtr = LibGPINVOKE.PolyCurveList_Repeat(PolyCurve.getCPtr(value), count);
    // Static factory: the native side builds the list, which is wrapped as owned, or null on a
    // zero pointer.
    PolyCurveList ret = (cPtr == System.IntPtr.Zero) ? null : new PolyCurveList(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    LibGPINVOKE.PolyCurveList_Reverse__SWIG_0(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Reverse(int index, int count) {
    LibGPINVOKE.PolyCurveList_Reverse__SWIG_1(swigCPtr, index, count);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, PolyCurveList values) {
    LibGPINVOKE.PolyCurveList_SetRange(swigCPtr, index, PolyCurveList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  // Type-safe enumerator
  /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
  /// whenever the collection is modified. This has been done for changes in the size of the
  /// collection but not when one of the elements of the collection is modified as it is a bit
  /// tricky to detect unmanaged code that modifies the collection under our feet.
  public sealed class PolyCurveListEnumerator : IEnumerator, IEnumerator<PolyCurve>
  {
    /// <summary>
    /// The list being walked; items are read from it through the indexer on each MoveNext.
    /// </summary>
    private PolyCurveList collectionRef;
    /// <summary>
    /// -1 means before the first item; Reset and Dispose put it back there.
    /// </summary>
    private int currentIndex;
    /// <summary>
    /// Item fetched by the last successful MoveNext; set to null when MoveNext fails, and Current
    /// treats null as an error.
    /// </summary>
    private object currentObject;
    /// <summary>
    /// Count captured at construction; any later difference in Count ends enumeration.
    /// </summary>
    private int currentSize;

    public PolyCurveListEnumerator(PolyCurveList collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    // Type-safe iterator Current
    public PolyCurve Current {
      get {
        // Checks run in order: not started, past the end, then no current item.
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (PolyCurve)currentObject;
      }
    }

    // IEnumerator.Current
    object IEnumerator.Current {
      get {
        return Current;
      }
    }

    // Type-safe iterator MoveNext
    public bool MoveNext() {
      int size = collectionRef.Count;
      // The next index must be in range and the count must match the snapshot; a 3-item list that
      // gains an item after two moves gives size 4 against 3, so MoveNext returns false and
      // Current then throws "Collection modified."
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay) {
        currentIndex++;
        // Each step makes a fresh indexer call, so Current returns the wrapper fetched on that
        // step.
        currentObject = collectionRef[currentIndex];
      } else {
        currentObject = null;
      }
      return moveOkay;
    }

    // Type-safe IEnumerator.Reset
    public void Reset() {
      currentIndex = -1;
      currentObject = null;
      // The position is cleared before the check, so even when this throws the enumerator is back
      // at the start; currentSize is never refreshed, so once the count changes every later Reset
      // throws.
      if (collectionRef.Count != currentSize) {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    public void Dispose() {
      // Only clears the position; the list being walked is left as it is.
      currentIndex = -1;
      currentObject = null;
    }
  }

}

}
