/*
 * Wraps a native list of booleans, reached through a handle, as a .NET IList<bool>. Each operation
 * passes the handle to a LibGPINVOKE entry and then throws any exception the native side left
 * pending, so errors surface at the call that caused them. Dispose or the finalizer releases the
 * handle, and deletes the native list only when this wrapper owns it; afterwards the handle is
 * zero. Enumeration reads elements by index and stops if the element count changes during the
 * walk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Autodesk.LibG {
using System;
using System.Runtime.InteropServices;

public class BoolList: IDisposable, IEnumerable, IList<bool> {
  /// <summary>
  /// Native handle, set to zero after dispose. A HandleRef keeps this wrapper reachable until a
  /// native call returns, so the finalizer cannot free the list during that call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native list. It is cleared before the delete, so a
  /// second Dispose cannot delete twice.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer; cMemoryOwn decides whether Dispose deletes it. The public
  /// constructors, GetRange and Repeat all pass true.
  /// </summary>
  internal BoolList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BoolList obj) {
    // A null wrapper maps to a zero handle, so native calls can receive null arguments.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BoolList() {
    // Finalizer path: disposing is false, but an owned native list is still deleted.
    Dispose(false);
  }

  public  void Dispose() {
    Dispose(true);
    // The native memory is already released, so the finalizer no longer needs to run.
    GC.SuppressFinalize(this);
  }

  protected virtual  void Dispose(bool disposing) {
    // The lock makes the check-then-clear of the handle atomic when Dispose is called
    // concurrently.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_BoolList(swigCPtr);
        }
        // Cleared even when not owned, so later Dispose calls do nothing.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  #region IList implementation
  /// <summary>
  /// Starts from an empty owned native list and appends each element with a separate native call.
  /// An element that is not a boolean makes the foreach cast throw.
  /// </summary>
  public BoolList(System.Collections.IEnumerable c)
      : this() {
       if (c == null)
          throw new ArgumentNullException("c");
      foreach (bool element in c)
      {
          this.Add(element);
      }
  }
    public BoolList(System.Collections.Generic.IEnumerable<bool> c)
        : this()
  {
      if (c == null)
              throw new ArgumentNullException("c");
      foreach (bool element in c)
      {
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
  /// Each read or write is a single native call; no index check happens on this side.
  /// </summary>
  public bool this[int index]  {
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
      // Capacity below the current count is rejected. For example, with 5 elements, setting 3
      // throws, while setting 10 reserves room for 10.
      if (value < size())
        throw new ArgumentOutOfRangeException("Capacity");
      reserve((uint)value);
    }
  }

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

  public void CopyTo(bool[] array)	 {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(bool[] array, int arrayIndex) {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// All arguments are validated before anything is copied, so a failure leaves the array
  /// untouched. For example, with Count 4, index 2 and count 3, 2+3 &gt; 4, so it throws.
  /// </summary>
  public void CopyTo(int index, bool[] array, int arrayIndex, int count) {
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
    // Each element is fetched by its own native getitemcopy call.
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }

  public bool[] ToArray() {
    bool[] array = new bool[this.Count];
    this.CopyTo(array);
    return array;
  }

  IEnumerator<bool> System.Collections.Generic.IEnumerable<bool>.GetEnumerator() {
    return new BoolListEnumerator(this);
  }

  IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new BoolListEnumerator(this);
  }

  /// <summary>
  /// Returns the concrete enumerator type, so foreach binds to it directly instead of going through
  /// the interface.
  /// </summary>
  public BoolListEnumerator GetEnumerator() {
    return new BoolListEnumerator(this);
  }

  // Type-safe enumerator
  /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
  /// whenever the collection is modified. This has been done for changes in the size of the
  /// collection but not when one of the elements of the collection is modified as it is a bit
  /// tricky to detect unmanaged code that modifies the collection under our feet.
  public sealed class BoolListEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<bool>, IDisposable
  {
    /// <summary>
    /// The list being walked; elements are read from it on demand, not copied up front.
    /// </summary>
    private BoolList collectionRef;
    private int currentIndex;
    /// <summary>
    /// Boxed current element. Null means not positioned, past a failed move, or disposed.
    /// </summary>
    private object currentObject;
    /// <summary>
    /// Count captured at creation. MoveNext compares against it to detect size changes.
    /// </summary>
    private int currentSize;

    public BoolListEnumerator(BoolList collection)
    {
      collectionRef = collection;
      // Index -1 means positioned before the first element.
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    // Type-safe iterator Current
    public bool Current
    {
      get
      {
        // The checks run in order. A failed MoveNext leaves currentIndex where it was and nulls
        // currentObject. So on a 2-element list, after the failing third MoveNext, index 1 passes
        // the second check and the third check throws.
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (bool)currentObject;
      }
    }

    // Type-unsafe IEnumerator.Current
    object System.Collections.IEnumerator.Current
    {
      get
      {
        return Current;
      }
    }

    public bool MoveNext()
    {
      int size = collectionRef.Count;
      // Advances only while elements remain and the count still equals the captured one. For
      // example, captured 3 but now 4, the first MoveNext already returns false.
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay)
      {
        currentIndex++;
        // One native read per step through the indexer, boxed for Current.
        currentObject = collectionRef[currentIndex];
      }
      else
      {
        currentObject = null;
      }
      return moveOkay;
    }

    /// <summary>
    /// Rewinds first, then throws if the count changed. currentSize is not refreshed, so a resized
    /// list keeps failing after Reset.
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

    public void Dispose() {
      currentIndex = -1;
      currentObject = null;
    }
  }
  #endregion

  public void Clear() {
    LibGPINVOKE.BoolList_Clear(swigCPtr);
    // If the native call left an exception pending, it is retrieved and thrown here. Every method
    // below repeats this check right after its native call.
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Add(bool x) {
    LibGPINVOKE.BoolList_Add(swigCPtr, x);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Native counts are unsigned; Count and Capacity cast them to int.
  /// </summary>
  private uint size() {
    uint ret = LibGPINVOKE.BoolList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private uint capacity() {
    uint ret = LibGPINVOKE.BoolList_capacity(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void reserve(uint n) {
    LibGPINVOKE.BoolList_reserve(swigCPtr, n);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Creates an owned, empty native list; both enumerable constructors chain to it.
  /// </summary>
  public BoolList() : this(LibGPINVOKE.new_BoolList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies other on the native side; a null other is passed as a zero handle.
  /// </summary>
  public BoolList(BoolList other) : this(LibGPINVOKE.new_BoolList__SWIG_1(BoolList.getCPtr(other)), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public BoolList(int capacity) : this(LibGPINVOKE.new_BoolList__SWIG_2(capacity), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// CopyTo reads through this method, while the indexer and enumerator read through getitem.
  /// </summary>
  private bool getitemcopy(int index) {
    bool ret = LibGPINVOKE.BoolList_getitemcopy(swigCPtr, index);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private bool getitem(int index) {
    bool ret = LibGPINVOKE.BoolList_getitem(swigCPtr, index);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, bool val) {
    LibGPINVOKE.BoolList_setitem(swigCPtr, index, val);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(BoolList values) {
    LibGPINVOKE.BoolList_AddRange(swigCPtr, BoolList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public BoolList GetRange(int index, int count) {
    IntPtr cPtr = LibGPINVOKE.BoolList_GetRange(swigCPtr, index, count);
    // The new wrapper owns the returned native list and deletes it on Dispose. A zero pointer
    // yields null.
    BoolList ret = (cPtr == IntPtr.Zero) ? null : new BoolList(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, bool x) {
    LibGPINVOKE.BoolList_Insert(swigCPtr, index, x);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, BoolList values) {
    LibGPINVOKE.BoolList_InsertRange(swigCPtr, index, BoolList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    LibGPINVOKE.BoolList_RemoveAt(swigCPtr, index);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    LibGPINVOKE.BoolList_RemoveRange(swigCPtr, index, count);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public static BoolList Repeat(bool value, int count) {
    IntPtr cPtr = LibGPINVOKE.BoolList_Repeat(value, count);
    // Like GetRange, this returns an owned new list, or null for a zero pointer.
    BoolList ret = (cPtr == IntPtr.Zero) ? null : new BoolList(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    LibGPINVOKE.BoolList_Reverse__SWIG_0(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Reverse(int index, int count) {
    LibGPINVOKE.BoolList_Reverse__SWIG_1(swigCPtr, index, count);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, BoolList values) {
    LibGPINVOKE.BoolList_SetRange(swigCPtr, index, BoolList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool Contains(bool value) {
    bool ret = LibGPINVOKE.BoolList_Contains(swigCPtr, value);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int IndexOf(bool value) {
    int ret = LibGPINVOKE.BoolList_IndexOf(swigCPtr, value);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int LastIndexOf(bool value) {
    int ret = LibGPINVOKE.BoolList_LastIndexOf(swigCPtr, value);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool Remove(bool value) {
    bool ret = LibGPINVOKE.BoolList_Remove(swigCPtr, value);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
