namespace Autodesk.LibG {

/// <summary>
/// The direction of the seam along which surfaces are joined. It reaches the native side as its
/// integer value; no caller here names a member.
/// </summary>
public enum SeamDirection {
}

}
