/*
 * Presents a native vector of T-spline vertices as a managed list: indexing, ranges, insertion,
 * removal and reversal each forward the handle and arguments to a LibGPINVOKE call and then
 * rethrow any pending native exception. Count and Capacity come from the private size and capacity
 * calls, and CopyTo, ToArray and the nested enumerator build on Count together with getitemcopy or
 * the indexer. Elements read out are wrapped as new TSplineVertex objects that own what the native
 * side returned, while elements passed in are sent only as handles. The list releases its native
 * vector through Dispose or its finalizer.
 */
namespace Autodesk.LibG {

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

public class TSplineVertexList : IDisposable, IEnumerable, IEnumerable<TSplineVertex> {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, disposing deletes the native vector; lists built by the public constructors,
  /// GetRange and Repeat own theirs.
  /// </summary>
  protected bool swigCMemOwn;

  internal
  static HandleRef getCPtr(TSplineVertexList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path: releases the native vector if Dispose was never called.
  /// </summary>
  ~TSplineVertexList() {
    Dispose(false);
  }

  public
  void Dispose() {
    Dispose(true);
    // After an explicit release the finalizer has nothing left to do, so it is suppressed.
    System.GC.SuppressFinalize(this);
  }

  protected
  virtual
  void Dispose(bool disposing) {
    // The lock and the flag cleared before delete_TSplineVertexList make a second Dispose, or a
    // finalizer racing with one, skip the delete; the handle is then zeroed so later calls pass a
    // null pointer.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_TSplineVertexList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  internal TSplineVertexList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /**
   * @brief Creates a one-dimensional array with a copy of the vector.
   */
  public TSplineVertex[] ToArray() {
    // The array is sized from Count once; CopyTo then fills it through getitemcopy, one native
    // call per element.
    TSplineVertex[] array = new TSplineVertex[Count];
    this.CopyTo(array);
    return array;
  }

  /// <summary>
  /// Both interface enumerators return the same nested type as the public GetEnumerator, so foreach
  /// through any of these static types gets the same checks.
  /// </summary>
  IEnumerator<TSplineVertex> IEnumerable<TSplineVertex>.GetEnumerator() {
    return new TSplineVertexListEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new TSplineVertexListEnumerator(this);
  }

  /**
   * @brief Gets an enumerator of this vector.
   */
  public TSplineVertexListEnumerator GetEnumerator() {
    return new TSplineVertexListEnumerator(this);
  }

  /**
   * @brief Clears the vector.
   */
  public
  void Clear() {
    LibGPINVOKE.TSplineVertexList_Clear(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /**
   * @brief Adds a object to the end of the vector.
   */
  public
  void Add(TSplineVertex x) {
    LibGPINVOKE.TSplineVertexList_Add(swigCPtr, TSplineVertex.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Native size as uint; Count converts it to int.
  /// </summary>
  private
  uint size() {
    uint ret = LibGPINVOKE.TSplineVertexList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private
  uint capacity() {
    uint ret = LibGPINVOKE.TSplineVertexList_capacity(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private
  void reserve(uint n) {
    LibGPINVOKE.TSplineVertexList_reserve(swigCPtr, n);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /**
   * @brief Creates a new vector.
   */
  public TSplineVertexList() : this(LibGPINVOKE.new_TSplineVertexList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /**
   * @brief Creates a copy of a vector.
   */
  public TSplineVertexList(TSplineVertexList other) : this(LibGPINVOKE.new_TSplineVertexList__SWIG_1(TSplineVertexList.getCPtr(other)), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /**
   * @brief Creates a new vector with a given initial capacity.
   */
  public TSplineVertexList(int capacity) : this(LibGPINVOKE.new_TSplineVertexList__SWIG_2(capacity), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Used by CopyTo, while getitem serves the indexer and the enumerator; both wrap a non-zero
  /// result as an owning TSplineVertex and return null for a zero pointer.
  /// </summary>
  private
  TSplineVertex getitemcopy(int index) {
    IntPtr cPtr = LibGPINVOKE.TSplineVertexList_getitemcopy(swigCPtr, index);
    TSplineVertex ret = (cPtr == IntPtr.Zero) ? null : new TSplineVertex(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private
  TSplineVertex getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.TSplineVertexList_getitem(swigCPtr, index);
    TSplineVertex ret = (cPtr == IntPtr.Zero) ? null : new TSplineVertex(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private
  void setitem(int index, TSplineVertex val) {
    LibGPINVOKE.TSplineVertexList_setitem(swigCPtr, index, TSplineVertex.getCPtr(val));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only the handle of values is passed; a null list becomes a zero handle.
  /// </summary>
  public
  void AddRange(TSplineVertexList values) {
    LibGPINVOKE.TSplineVertexList_AddRange(swigCPtr, TSplineVertexList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public
  TSplineVertexList GetRange(int index, int count) {
    IntPtr cPtr = LibGPINVOKE.TSplineVertexList_GetRange(swigCPtr, index, count);
    // The sub-list is a separate owning wrapper, disposed independently of this one.
    TSplineVertexList ret = (cPtr == IntPtr.Zero) ? null : new TSplineVertexList(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public
  void Insert(int index, TSplineVertex x) {
    LibGPINVOKE.TSplineVertexList_Insert(swigCPtr, index, TSplineVertex.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public
  void InsertRange(int index, TSplineVertexList values) {
    LibGPINVOKE.TSplineVertexList_InsertRange(swigCPtr, index, TSplineVertexList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public
  void RemoveAt(int index) {
    LibGPINVOKE.TSplineVertexList_RemoveAt(swigCPtr, index);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public
  void RemoveRange(int index, int count) {
    LibGPINVOKE.TSplineVertexList_RemoveRange(swigCPtr, index, count);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static: builds a new owning list from value and count, or returns null if the native side
  /// gives back a zero pointer.
  /// </summary>
  public static
  TSplineVertexList Repeat(TSplineVertex value, int count) {
    IntPtr cPtr = LibGPINVOKE.TSplineVertexList_Repeat(TSplineVertex.getCPtr(value), count);
    TSplineVertexList ret = (cPtr == IntPtr.Zero) ? null : new TSplineVertexList(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public
  void Reverse() {
    LibGPINVOKE.TSplineVertexList_Reverse__SWIG_0(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public
  void Reverse(int index, int count) {
    LibGPINVOKE.TSplineVertexList_Reverse__SWIG_1(swigCPtr, index, count);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public
  void SetRange(int index, TSplineVertexList values) {
    LibGPINVOKE.TSplineVertexList_SetRange(swigCPtr, index, TSplineVertexList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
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
  /// No index check is done here; any native error surfaces through the pending-exception check in
  /// getitem or setitem.
  /// </summary>
  public TSplineVertex this[int index] {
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
      // int and uint compare as long, so any negative value throws too; e.g. with 4 elements,
      // setting 3 throws and setting 10 calls reserve(10).
      if (value < size())
        throw new ArgumentOutOfRangeException("Capacity");
      this.reserve((uint)value);
    }
  }

  /// <summary>
  /// Converted from the native uint size; every CopyTo bound check and the enumerator's
  /// modification test rely on it.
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
  /**
  * @brief Copies the vector to a C# array.
  */
  public void CopyTo(TSplineVertex[] array) {
    // Copies the whole list into array starting at slot 0, so the array must hold at least Count
    // elements.
    CopyTo(0, array, 0, this.Count);
  }

  /**
  * @brief Copies the vector to a C# array.
  */
  public void CopyTo(TSplineVertex[] array, int arrayIndex) {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /**
  * @brief Copies a range of vector to a C# array.
  */
  public void CopyTo(int index, TSplineVertex[] array, int arrayIndex, int count) {
    // All arguments are checked before any native read, so a failed check leaves array untouched.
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
    // Example: Count 5, index 3, count 3 gives 6 > 5 and throws; with index 2 instead, elements 2
    // to 4 are copied.
    if (index+count > this.Count || arrayIndex+count > array.Length)
      throw new ArgumentException("Number of elements to copy is too large.");
    // Each slot receives a new owning wrapper from getitemcopy, so array entries are separate
    // objects from those the indexer returns.
    for (int i=0; i<count; i++)
      array.SetValue(getitemcopy(index+i), arrayIndex+i);
  }


  /// <summary>
  /// Walks the list by index through the indexer, taking a snapshot of Count at creation to detect
  /// changes.
  /// </summary>
  public sealed class TSplineVertexListEnumerator : IEnumerator, IEnumerator<TSplineVertex>
  {
    private TSplineVertexList collectionRef;
    private int currentIndex;
    /// <summary>
    /// Holds the element fetched by the last successful MoveNext; null before the start, after a
    /// failed move, and after Reset or Dispose.
    /// </summary>
    private object currentObject;
    private int currentSize;

    public TSplineVertexListEnumerator(TSplineVertexList collection)
    {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      // Snapshot compared against the live Count on every MoveNext and Reset.
      currentSize = collectionRef.Count;
    }

    /**
     * @brief Gets the current element in the collection.
     */
    public TSplineVertex Current
    {
      get
      {
        // The three checks tell apart not started (index -1), past the end, and a move that failed
        // with the current object cleared.
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (TSplineVertex)currentObject;
      }
    }

    object IEnumerator.Current
    {
      get { return Current; }
    }

    /**
     * @brief Advances the enumerator to the next element in the collection.
     */
    public bool MoveNext()
    {
      int size = collectionRef.Count;
      // Advancing needs both a next index and an unchanged Count; e.g. snapshot 3 with live Count
      // 4 returns false even at index 0.
      bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
      if (moveOkay)
      {
        currentIndex++;
        // Fetches through the indexer, so each step makes one native call and creates a new owning
        // wrapper.
        currentObject = collectionRef[currentIndex];
      }
      else
        currentObject = null;
      return moveOkay;
    }

    /**
     * @brief Sets the enumerator to its initial position, which is before the first element in the collection.
     */
    public void Reset()
    {
      // Position is reset before the Count check, so even when this throws the enumerator is back
      // before the first element.
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize)
        throw new InvalidOperationException("Collection modified.");
    }

    /// <summary>
    /// Only clears the position; the list itself is not disposed.
    /// </summary>
    public void Dispose() {
      currentIndex = -1;
      currentObject = null;
    }
  }

  /**
   * @brief Creates a new vector.
   */
  public TSplineVertexList(IEnumerable c) : this() {
    // Starts from an empty owning vector via this(), then adds elements one by one; each element
    // is cast to TSplineVertex, so an element of another type throws InvalidCastException.
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (TSplineVertex element in c) {
      this.Add(element);
    }
  }

  /**
   * @brief Creates a new vector.
   */
  public TSplineVertexList(IEnumerable<TSplineVertex> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (TSplineVertex element in c) {
      this.Add(element);
    }
  }

}

}
