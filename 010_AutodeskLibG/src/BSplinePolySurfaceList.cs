/*
 * Presents a native vector of B-spline poly-surfaces as a C# list that supports indexing, range
 * operations and foreach. Count, Capacity and the indexer each make a native call on every access,
 * and every read of an element wraps the native result in a new owning BSplinePolySurface. The
 * nested enumerator records Count when it is created. It stops, or reports a modified collection,
 * as soon as the live Count differs from that snapshot. Range and element changes go straight to
 * native functions, and any pending native error is thrown after each one returns.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

using System.Collections;
using System.Collections.Generic;

public class BSplinePolySurfaceList : IDisposable, IEnumerable<BSplinePolySurface>
 {
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper must delete the native vector; Dispose clears it before the delete so
  /// the delete happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal BSplinePolySurfaceList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BSplinePolySurfaceList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BSplinePolySurfaceList() {
    Dispose();
  }

  /// <summary>
  /// There is no base class to release, so Dispose ends after freeing the native vector and
  /// suppressing finalization.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_BSplinePolySurfaceList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Starts from an empty native list and adds elements one by one; an element of c that is not a
  /// BSplinePolySurface makes the foreach cast throw InvalidCastException.
  /// </summary>
  public BSplinePolySurfaceList(ICollection c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (BSplinePolySurface element in c) {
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

  /// <summary>
  /// Each get builds a fresh owning wrapper through getitem, so two reads of one index give two
  /// different C# objects.
  /// </summary>
  public BSplinePolySurface this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// The setter compares an int with a uint, so both are widened to long and a negative value
  /// always throws. With 5 elements, setting 3 throws and setting 10 calls reserve(10).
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
  /// The native size is a uint cast to int.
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

  /// <summary>
  /// Copies the whole list into array starting at slot 0.
  /// </summary>
  public void CopyTo(BSplinePolySurface[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(BSplinePolySurface[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// The bounds check is done on sums: with Count 4, index 2 and count 3, 2+3 &gt; 4 throws before
  /// anything is copied. Slots are filled with getitemcopy results, while the indexer uses getitem.
  /// </summary>
  public void CopyTo(int index, BSplinePolySurface[] array, int arrayIndex, int count)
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

  IEnumerator<BSplinePolySurface> IEnumerable<BSplinePolySurface>.GetEnumerator() {
    return new BSplinePolySurfaceListEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new BSplinePolySurfaceListEnumerator(this);
  }

  /// <summary>
  /// The public overload returns the concrete enumerator type, so foreach over a
  /// BSplinePolySurfaceList binds to it directly.
  /// </summary>
  public BSplinePolySurfaceListEnumerator GetEnumerator() {
    return new BSplinePolySurfaceListEnumerator(this);
  }

  public sealed class BSplinePolySurfaceListEnumerator : IEnumerator, IEnumerator<BSplinePolySurface>
  {
    private BSplinePolySurfaceList collectionRef;
    /// <summary>
    /// -1 means MoveNext has not yet succeeded; Current throws in that state.
    /// </summary>
    private int currentIndex;
    /// <summary>
    /// Set to null whenever a move fails, which Current reports as a modified collection.
    /// </summary>
    private object currentObject;
    /// <summary>
    /// Count when enumeration began; every later step compares the live Count against it.
    /// </summary>
    private int currentSize;

    public BSplinePolySurfaceListEnumerator(BSplinePolySurfaceList collection)
    {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    // Type-safe iterator Current
    public BSplinePolySurface Current
    {
      // The checks run in order: not started, past the end, then a failed move.
      get
      {
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (BSplinePolySurface)currentObject;
      }
    }

    // Type-unsafe IEnumerator.Current
    object IEnumerator.Current
    {
      get
      {
        return Current;
      }
    }

    /// <summary>
    /// Only a change in Count ends enumeration; replacing an element in place does not. With 3
    /// elements, the fourth call finds 3 &lt; 3 false and returns false. If an element was added
    /// after the start, the live size 4 no longer matches 3 and the call also returns false.
    /// </summary>
    public bool MoveNext()
    {
      int size = collectionRef.Count;
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay)
      {
        currentIndex++;
        // Reads through the indexer, so each step wraps a new C# object.
        currentObject = collectionRef[currentIndex];
      }
      else
      {
        currentObject = null;
      }
      return moveOkay;
    }

    /// <summary>
    /// The position is cleared before the check, and currentSize is not refreshed, so while the
    /// Count still differs from the snapshot every Reset throws.
    /// </summary>
    public void Reset()
    {
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize)
      {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    /// <summary>
    /// Only clears the position; the list itself is not touched.
    /// </summary>
    public void Dispose()
    {
        currentIndex = -1;
        currentObject = null;
    }
  }

  public void Clear() {
    LibGPINVOKE.BSplinePolySurfaceList_Clear(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes the handle of x to the native Add.
  /// </summary>
  public void Add(BSplinePolySurface x) {
    LibGPINVOKE.BSplinePolySurfaceList_Add(swigCPtr, BSplinePolySurface.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Private because it returns the raw uint; callers use Count.
  /// </summary>
  private uint size() {
    uint ret = LibGPINVOKE.BSplinePolySurfaceList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private uint capacity() {
    uint ret = LibGPINVOKE.BSplinePolySurfaceList_capacity(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Used only by the Capacity setter, after it has checked the value against the size.
  /// </summary>
  private void reserve(uint n) {
    LibGPINVOKE.BSplinePolySurfaceList_reserve(swigCPtr, n);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public BSplinePolySurfaceList() : this(LibGPINVOKE.new_BSplinePolySurfaceList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a separate native list from other; the new wrapper owns it.
  /// </summary>
  public BSplinePolySurfaceList(BSplinePolySurfaceList other) : this(LibGPINVOKE.new_BSplinePolySurfaceList__SWIG_1(BSplinePolySurfaceList.getCPtr(other)), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The capacity is passed to the native constructor unchecked.
  /// </summary>
  public BSplinePolySurfaceList(int capacity) : this(LibGPINVOKE.new_BSplinePolySurfaceList__SWIG_2(capacity), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private BSplinePolySurface getitemcopy(int index) {
    IntPtr cPtr = LibGPINVOKE.BSplinePolySurfaceList_getitemcopy(swigCPtr, index);
    BSplinePolySurface ret = (cPtr == IntPtr.Zero) ? null : new BSplinePolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private BSplinePolySurface getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.BSplinePolySurfaceList_getitem(swigCPtr, index);
    BSplinePolySurface ret = (cPtr == IntPtr.Zero) ? null : new BSplinePolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, BSplinePolySurface val) {
    LibGPINVOKE.BSplinePolySurfaceList_setitem(swigCPtr, index, BSplinePolySurface.getCPtr(val));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(BSplinePolySurfaceList values) {
    LibGPINVOKE.BSplinePolySurfaceList_AddRange(swigCPtr, BSplinePolySurfaceList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a new owning list wrapper, or null if the native call yields a zero pointer.
  /// </summary>
  public BSplinePolySurfaceList GetRange(int index, int count) {
    IntPtr cPtr = LibGPINVOKE.BSplinePolySurfaceList_GetRange(swigCPtr, index, count);
    BSplinePolySurfaceList ret = (cPtr == IntPtr.Zero) ? null : new BSplinePolySurfaceList(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, BSplinePolySurface x) {
    LibGPINVOKE.BSplinePolySurfaceList_Insert(swigCPtr, index, BSplinePolySurface.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, BSplinePolySurfaceList values) {
    LibGPINVOKE.BSplinePolySurfaceList_InsertRange(swigCPtr, index, BSplinePolySurfaceList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    LibGPINVOKE.BSplinePolySurfaceList_RemoveAt(swigCPtr, index);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    LibGPINVOKE.BSplinePolySurfaceList_RemoveRange(swigCPtr, index, count);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static, so no existing list is involved; the new list is owned by the returned wrapper, or
  /// null for a zero pointer.
  /// </summary>
  public static BSplinePolySurfaceList Repeat(BSplinePolySurface value, int count) {
    IntPtr cPtr = LibGPINVOKE.BSplinePolySurfaceList_Repeat(BSplinePolySurface.getCPtr(value), count);
    BSplinePolySurfaceList ret = (cPtr == IntPtr.Zero) ? null : new BSplinePolySurfaceList(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    LibGPINVOKE.BSplinePolySurfaceList_Reverse__SWIG_0(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Reverses only the count elements starting at index.
  /// </summary>
  public void Reverse(int index, int count) {
    LibGPINVOKE.BSplinePolySurfaceList_Reverse__SWIG_1(swigCPtr, index, count);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overwrites elements starting at index with the contents of values, natively.
  /// </summary>
  public void SetRange(int index, BSplinePolySurfaceList values) {
    LibGPINVOKE.BSplinePolySurfaceList_SetRange(swigCPtr, index, BSplinePolySurfaceList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
