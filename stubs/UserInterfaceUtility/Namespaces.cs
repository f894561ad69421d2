// Stand-in of the UI utility's EventType and UtilityMethod namespaces: 006 imports them and calls nothing there.
namespace UserInterfaceUtility.EventType
{
    /// <summary>Holds no members; it only makes the namespace that 006's files import exist.</summary>
    public static class EventTypeNamespace
    {
    }
}

namespace UserInterfaceUtility.UtilityMethod
{
    /// <summary>Holds no members; it only makes the namespace that 006's files import exist.</summary>
    public static class UtilityMethodNamespace
    {
    }
}
