/*
 * Dialog code-behind bound to a SubstitutionViewModel. Substitute closes the dialog with
 * DialogResult true, while Clear resets the view model's selection to Guid.Empty and null without
 * closing.
 */
using Autodesk.UI.Windows;
using System.Windows;

namespace TwinmotionForRevit
{
    /// <summary>
    /// Substitution selection with a dialog
    /// </summary>
    public partial class RenderingSubstitutionSelection : ChildWindow
    {
        public RenderingSubstitutionSelection(SubstitutionViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

        public void OnClickSubstitute(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        public void OnClearSelection(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is not SubstitutionViewModel vm) return;
            vm.SelectedItemGuid = System.Guid.Empty;
            vm.SelectedSubstitution = null;
        }
    }
}
