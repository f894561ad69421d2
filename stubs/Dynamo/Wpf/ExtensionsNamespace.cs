// Stand-in of the host's Dynamo.Wpf.Extensions namespace (view extensions): 012's extension imports it and calls nothing in it.
namespace Dynamo.Wpf.Extensions
{
    /// <summary>
    /// Holds no members; it only makes the namespace that 012's extension imports exist.
    /// </summary>
    public static class ExtensionsNamespace
    {
    }
}
