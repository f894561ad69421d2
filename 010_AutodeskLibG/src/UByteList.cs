/*
 * Wraps a native list of bytes, reached through a handle, as a .NET IList<byte>. Every member
 * forwards to a LibGPINVOKE entry point. After that call returns, the member rethrows any
 * exception that LibGPINVOKE.SWIGPendingException reports as pending. The wrapper deletes the
 * native list on Dispose or finalization only when it owns it. The nested enumerator reads
 * elements by index through the list's indexer. It stops as soon as the element count differs from
 * the count it saw when it was created.
 */
namespace Autodesk.LibG {
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class UByteList : IDisposable, IEnumerable, IList<byte>, ICollection<byte> {
  /// <summary>
  /// Handle to the native list. HandleRef keeps this wrapper reachable until each native call that
  /// uses it returns. After disposal it becomes a zero handle, so any further Dispose call does
  /// nothing.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native list; wrappers built with false leave deletion
  /// to whatever owns the pointer.
  /// </summary>
  protected bool swigCMemOwn;

  internal UByteList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps a null wrapper to a zero handle, so methods that take another list pass a null pointer to
  /// native code instead of throwing here.
  /// </summary>
  internal static HandleRef getCPtr(UByteList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was not called; Dispose(bool) does not read the flag, so the native
  /// delete happens the same way.
  /// </summary>
  ~UByteList() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // The native list is already released, so the finalizer has nothing left to do and is
    // suppressed.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // Ownership is cleared before the delete, so a second Dispose or the finalizer, both
          // serialized by the same lock, cannot delete twice.
          swigCMemOwn = false;
          LibGPINVOKE.delete_UByteList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Starts from an empty native list via this(), then appends one element at a time, one native
  /// Add per element. A null argument throws only after that empty list exists. The foreach casts
  /// each element to byte, so a boxed int or any other non-byte element throws
  /// InvalidCastException.
  /// </summary>
  public UByteList(IEnumerable c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (byte element in c) {
      this.Add(element);
    }
  }

  /// <summary>
  /// Same as the non-generic overload but with no per-element cast; each byte still costs one
  /// native Add call.
  /// </summary>
  public UByteList(IEnumerable<byte> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (byte element in c) {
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
  /// Reads and writes go straight to the native element at the given index; the managed side does
  /// no index check.
  /// </summary>
  public byte this[int index]  {
    get {
      return getitem(index);
    }
    set {
      setitem(index, value);
    }
  }

  /// <summary>
  /// Capacity cannot drop below Count. With 5 elements, setting 3 throws
  /// ArgumentOutOfRangeException, while setting 10 reserves room for 10. The native uint value is
  /// cast to int on read.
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

  public void CopyTo(byte[] array) {
    CopyTo(0, array, 0, this.Count);
  }

  public void CopyTo(byte[] array, int arrayIndex) {
    CopyTo(0, array, arrayIndex, this.Count);
  }

  /// <summary>
  /// All checks run before any copying, so a rejected call leaves the array untouched. Example:
  /// with Count 4, index 2 and count 3 give 2+3=5 &gt; 4, which throws ArgumentException. Each
  /// element is read through getitemcopy and stored with Array.SetValue.
  /// </summary>
  public void CopyTo(int index, byte[] array, int arrayIndex, int count) {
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
  /// Allocates exactly Count bytes; an empty list yields an empty array.
  /// </summary>
  public byte[] ToArray() {
    byte[] array = new byte[this.Count];
    this.CopyTo(array);
    return array;
  }

  /// <summary>
  /// Both interface forms return the same enumerator type as the public GetEnumerator, which
  /// foreach binds to directly.
  /// </summary>
  IEnumerator<byte> System.Collections.Generic.IEnumerable<byte>.GetEnumerator() {
    return new UByteListEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new UByteListEnumerator(this);
  }

  public UByteListEnumerator GetEnumerator() {
    return new UByteListEnumerator(this);
  }

  // Type-safe enumerator
  /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
  /// whenever the collection is modified. This has been done for changes in the size of the
  /// collection but not when one of the elements of the collection is modified as it is a bit
  /// tricky to detect unmanaged code that modifies the collection under our feet.
  public sealed class UByteListEnumerator : IEnumerator, IEnumerator<byte>, IDisposable {
    private UByteList collectionRef;
    private int currentIndex;
    /// <summary>
    /// Boxed copy of the element read by the last successful MoveNext; null means there is no valid
    /// current element.
    /// </summary>
    private object currentObject;
    /// <summary>
    /// Count captured at creation. MoveNext and Reset compare against it to detect additions or
    /// removals, but not in-place element writes.
    /// </summary>
    private int currentSize;

    public UByteListEnumerator(UByteList collection) {
      collectionRef = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = collectionRef.Count;
    }

    // Type-safe iterator Current
    public byte Current {
      get {
        // The checks run in order: before the first MoveNext the index is -1, and a failed
        // MoveNext clears currentObject, so reading Current after either throws.
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (byte)currentObject;
      }
    }

    // IEnumerator.Current
    object IEnumerator.Current {
      get {
        return Current;
      }
    }

    // Type-safe IEnumerator.MoveNext
    public bool MoveNext() {
      // Example: a list of 3 yields indexes 0, 1 and 2; the fourth call finds 3<3 false and
      // returns false. If an Add raised the count to 4 mid-loop, the size comparison fails and
      // enumeration stops.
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

    // Type-safe IEnumerator.Reset
    public void Reset() {
      // Index and element are cleared before the size check, so even when it throws, the
      // enumerator is back before the first element.
      currentIndex = -1;
      currentObject = null;
      if (collectionRef.Count != currentSize) {
        throw new InvalidOperationException("Collection modified.");
      }
    }

    /// <summary>
    /// Only resets the position; the enumerator holds no native resources of its own.
    /// </summary>
    public void Dispose() {
        currentIndex = -1;
        currentObject = null;
    }
  }

  /// <summary>
  /// size, capacity and reserve are private; Count and Capacity expose them as int.
  /// </summary>
  private uint size() {
    uint ret = LibGPINVOKE.UByteList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private uint capacity() {
    uint ret = LibGPINVOKE.UByteList_capacity(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void reserve(uint n) {
    LibGPINVOKE.UByteList_reserve(swigCPtr, n);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each public constructor creates a native list this wrapper owns. The pending-exception check
  /// runs after the chained constructor has already wrapped the pointer.
  /// </summary>
  public UByteList() : this(LibGPINVOKE.new_UByteList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null other is sent to the native copy constructor as a zero handle.
  /// </summary>
  public UByteList(UByteList other) : this(LibGPINVOKE.new_UByteList__SWIG_1(UByteList.getCPtr(other)), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public UByteList(int capacity) : this(LibGPINVOKE.new_UByteList__SWIG_2(capacity), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// getitemcopy serves CopyTo and getitem serves the indexer; both pass the index to native code
  /// without a managed check.
  /// </summary>
  private byte getitemcopy(int index) {
    byte ret = LibGPINVOKE.UByteList_getitemcopy(swigCPtr, index);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private byte getitem(int index) {
    byte ret = LibGPINVOKE.UByteList_getitem(swigCPtr, index);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, byte val) {
    LibGPINVOKE.UByteList_setitem(swigCPtr, index, val);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    LibGPINVOKE.UByteList_Clear(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Called once per element by the IEnumerable constructors.
  /// </summary>
  public void Add(byte x) {
    LibGPINVOKE.UByteList_Add(swigCPtr, x);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes the other wrapper's handle directly, so the values are combined natively without
  /// enumerating on the managed side.
  /// </summary>
  public void AddRange(UByteList values) {
    LibGPINVOKE.UByteList_AddRange(swigCPtr, UByteList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned list owns a new native object and should be disposed; a zero pointer from native
  /// code yields null.
  /// </summary>
  public UByteList GetRange(int index, int count) {
    IntPtr cPtr = LibGPINVOKE.UByteList_GetRange(swigCPtr, index, count);
    UByteList ret = (cPtr == IntPtr.Zero) ? null : new UByteList(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, byte x) {
    LibGPINVOKE.UByteList_Insert(swigCPtr, index, x);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, UByteList values) {
    LibGPINVOKE.UByteList_InsertRange(swigCPtr, index, UByteList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    LibGPINVOKE.UByteList_RemoveAt(swigCPtr, index);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    LibGPINVOKE.UByteList_RemoveRange(swigCPtr, index, count);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static: builds a fresh owned list holding count copies of value, or returns null for a zero
  /// pointer.
  /// </summary>
  public static UByteList Repeat(byte value, int count) {
    IntPtr cPtr = LibGPINVOKE.UByteList_Repeat(value, count);
    UByteList ret = (cPtr == IntPtr.Zero) ? null : new UByteList(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    LibGPINVOKE.UByteList_Reverse__SWIG_0(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Reverse(int index, int count) {
    LibGPINVOKE.UByteList_Reverse__SWIG_1(swigCPtr, index, count);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, UByteList values) {
    LibGPINVOKE.UByteList_SetRange(swigCPtr, index, UByteList.getCPtr(values));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Contains, IndexOf, LastIndexOf and Remove each search natively in one call; no managed
  /// enumeration is involved.
  /// </summary>
  public bool Contains(byte value) {
    bool ret = LibGPINVOKE.UByteList_Contains(swigCPtr, value);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int IndexOf(byte value) {
    int ret = LibGPINVOKE.UByteList_IndexOf(swigCPtr, value);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int LastIndexOf(byte value) {
    int ret = LibGPINVOKE.UByteList_LastIndexOf(swigCPtr, value);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool Remove(byte value) {
    bool ret = LibGPINVOKE.UByteList_Remove(swigCPtr, value);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
