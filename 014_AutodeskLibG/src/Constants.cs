namespace Autodesk.LibGCoreInterface
{
    /// <summary>
    /// Numeric constants the hosts share.
    /// </summary>
    public static class Constants
    {
        public const double TWO_PI = 2 * System.Math.PI;
    }
}
