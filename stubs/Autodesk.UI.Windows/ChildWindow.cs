// Stand-in for the host's child window: a plain WPF window that the parts' dialogs derive from.
namespace Autodesk.UI.Windows
{
    public class ChildWindow : System.Windows.Window
    {
    }
}
