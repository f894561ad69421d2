/*
 * Exposes a native list of solids as a managed, growable, indexable collection. Every member
 * forwards to a native call on the list handle, then rethrows any exception the native side left
 * pending. Managed-only constructors start from an empty native list and Add each item in turn.
 * The nested enumerator reads through the indexer and records the count when it is created. It
 * stops as soon as the native count differs from that recorded value.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.LibG {

public class SolidList : IDisposable, IEnumerable, IEnumerable<Solid> {
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper must delete the native list; it is cleared before the delete, so later
  /// Dispose calls skip it.
  /// </summary>
  protected bool swigCMemOwn;

  internal SolidList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SolidList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer path calls Dispose(false), but Dispose(bool) ignores the flag, so it frees the
  /// native list the same way.
  /// </summary>
  ~SolidList() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // After an explicit release the finalizer is skipped, which avoids a second pass over the
    // zeroed handle.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_SolidList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// this() first makes an empty owned native list, and each element is then appended by Add. An
  /// item that is not a Solid makes the foreach cast throw, leaving the earlier items already
  /// added.
  /// </summary>
  public SolidList(System.Collections.IEnumerable c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (Solid item in c)
    {
      Add(item);
    }
  }

  public SolidList(System.Collections.Generic.IEnumerable<Solid> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (Solid item in c)
    {
      Add(item);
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

  public Solid this[int index]  {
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
    set {
      // Shrinking below the current count is refused. With 3 elements, setting Capacity to 2
      // throws, while 5 reserves room for 5.
      if (value < size())
        throw new ArgumentOutOfRangeException("Capacity");
      reserve((uint)value);
    }
  }

  public int Count {
    get {
      // The native size is unsigned and is cast down to int here.
      return (int)size();
    }
  }

  public bool IsSynchronized {
    get {
      return false;
    }
  }

  public void CopyTo(Solid[] array)
  {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(Solid[] array, int arrayIndex)
  {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  public void CopyTo(int index, Solid[] array, int arrayIndex, int count)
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
    // Both the source and target spans are checked before any copy starts. With Count 3, index 1
    // and count 3 gives 1+3=4, which exceeds 3 and throws.
    if (index+count > this.Count || arrayIndex+count > array.Length)
      throw new ArgumentException("Number of elements to copy is too large.");
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  public Solid[] ToArray() {
    Solid[] array = new Solid[this.Count];
    this.CopyTo(array);
    return array;
  }

  IEnumerator<Solid> IEnumerable<Solid>.GetEnumerator() {
    return new SolidListEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new SolidListEnumerator(this);
  }

  /// <summary>
  /// The public overload returns the concrete enumerator type, so foreach binds to it without going
  /// through the interfaces.
  /// </summary>
  public SolidListEnumerator GetEnumerator() {
    return new SolidListEnumerator(this);
  }

  // Type-safe enumerator
  /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
  /// whenever the collection is modified. This has been done for changes in the size of the
  /// collection but not when one of the elements of the collection is modified as it is a bit
  /// tricky to detect unmanaged code that modifies the collection under our feet.
  public sealed class SolidListEnumerator : IEnumerator, IEnumerator<Solid>, IDisposable
  {
    private SolidList collectionRef;
    private int currentIndex;
    private object currentObject;
    /// <summary>
    /// Count recorded at construction; MoveNext and Reset compare the live count against it to
    /// detect a size change.
    /// </summary>
    private int currentSize;

    public SolidListEnumerator(SolidList collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    /// <summary>
    /// Gets the current element in the collection.
    /// </summary>
    /// <returns>The current element in the collection.</returns>
    public Solid Current {
      get {
        if (currentIndex == -1)
          throw new System.InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new System.InvalidOperationException("Enumeration finished.");
        // currentObject is null after a failed MoveNext while the index is still in range. With 3
        // elements read to index 0 and one Add, MoveNext returns false and Current then throws
        // here.
        if (currentObject == null)
          throw new System.InvalidOperationException("Collection modified.");
        return (Solid)currentObject;
      }
    }

    object System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    /// <summary>
    /// Advances the enumerator to the next element in the collection.
    /// </summary>
    /// <returns>
    /// <c>true</c> if the enumerator was successfully advanced to the next element; <c>false</c> if the enumerator has passed the end of the collection.
    /// </returns>
    public bool MoveNext() {
      int size = collectionRef.Count;
      // Advances only while the next index is in range and the live count still equals the
      // recorded one.
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay) {
        currentIndex++;
        // The element is read once per step through the indexer and cached for Current.
        currentObject = collectionRef[currentIndex];
      } else {
        currentObject = null;
      }
      return moveOkay;
    }

    /// <summary>
    /// Sets the enumerator to its initial position, which is before the first element in the collection.
    /// </summary>
    /// <exception cref="System.InvalidOperationException">
    /// The collection was modified after the enumerator was created.
    /// </exception>
    public void Reset() {
      // The position is cleared before the size check, so the enumerator is back at the start even
      // when the check throws.
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize) {
        throw new System.InvalidOperationException("Collection modified.");
      }
    }

    public void Dispose() {
        // Only the position is cleared; the list being enumerated is not disposed.
        currentIndex = -1;
        currentObject = null;
    }
  }

  public void Clear() {
    LibGPINVOKE.SolidList_Clear(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Add(Solid x) {
    LibGPINVOKE.SolidList_Add(swigCPtr, Solid.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = LibGPINVOKE.SolidList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private uint capacity() {
    uint ret = LibGPINVOKE.SolidList_capacity(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void reserve(uint n) {
    LibGPINVOKE.SolidList_reserve(swigCPtr, n);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Every managed-built list starts here, owning a new empty native list.
  /// </summary>
  public SolidList() : this(LibGPINVOKE.new_SolidList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Built from the native side's copy of other's list, and owns that copy.
  /// </summary>
  public SolidList(SolidList other) : this(LibGPINVOKE.new_SolidList__SWIG_1(SolidList.getCPtr(other)), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public SolidList(int capacity) : this(LibGPINVOKE.new_SolidList__SWIG_2(capacity), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private Solid getitemcopy(int index) {
    IntPtr cPtr = LibGPINVOKE.SolidList_getitemcopy(swigCPtr, index);
    // The wrapper owns the native object returned for this index; a zero pointer gives null.
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private Solid getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.SolidList_getitem(swigCPtr, index);
    // The indexer getter reads through here; a zero pointer gives null, and otherwise the wrapper
    // owns what the native call returned.
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, Solid val) {
    LibGPINVOKE.SolidList_setitem(swigCPtr, index, Solid.getCPtr(val));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(SolidList values) {
    LibGPINVOKE.SolidList_AddRange(swigCPtr, SolidList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public SolidList GetRange(int index, int count) {
    IntPtr cPtr = LibGPINVOKE.SolidList_GetRange(swigCPtr, index, count);
    // A zero pointer from the native call gives null; otherwise the new list owns the returned
    // native list.
    SolidList ret = (cPtr == IntPtr.Zero) ? null : new SolidList(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, Solid x) {
    LibGPINVOKE.SolidList_Insert(swigCPtr, index, Solid.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, SolidList values) {
    LibGPINVOKE.SolidList_InsertRange(swigCPtr, index, SolidList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    LibGPINVOKE.SolidList_RemoveAt(swigCPtr, index);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    LibGPINVOKE.SolidList_RemoveRange(swigCPtr, index, count);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public static SolidList Repeat(Solid value, int count) {
    IntPtr cPtr = LibGPINVOKE.SolidList_Repeat(Solid.getCPtr(value), count);
    // Builds a fresh owned native list holding value count times; a zero pointer gives null.
    SolidList ret = (cPtr == IntPtr.Zero) ? null : new SolidList(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    LibGPINVOKE.SolidList_Reverse__SWIG_0(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Reverse(int index, int count) {
    LibGPINVOKE.SolidList_Reverse__SWIG_1(swigCPtr, index, count);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, SolidList values) {
    LibGPINVOKE.SolidList_SetRange(swigCPtr, index, SolidList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
