using System.Windows;
using System.Windows.Interop;
using Autodesk.Revit.UI;
using Autodesk.UI.Windows;

namespace TwinmotionForRevit
{
    /// <summary>
    /// The substitution settings: whether substitution is on and the library's folder, edited in a
    /// SubstitutionSettingsViewModel; OK closes it with true.
    /// </summary>
    public partial class SubstitutionSettingsDialog : ChildWindow
    {
        public SubstitutionSettingsDialog(UIApplication application, SubstitutionSettingsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            new WindowInteropHelper(this).Owner = application.MainWindowHandle;
        }

        private void OnBrowse(object sender, RoutedEventArgs e)
        {
            var viewModel = (SubstitutionSettingsViewModel)DataContext;
            var dialog = new Microsoft.Win32.OpenFolderDialog { InitialDirectory = viewModel.TMLibPath };
            if (dialog.ShowDialog(this) == true)
            {
                viewModel.TMLibPath = dialog.FolderName;
            }
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
