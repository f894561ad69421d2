/*
 * Code-behind for the substitution list control. Pressing the search box's clear button empties
 * SearchText on the bound SubstitutionViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TwinmotionForRevit
{
    /// <summary>
    /// Interaction logic for SubstitutionCollectionView.xaml
    /// </summary>
    public partial class SubstitutionCollectionView : System.Windows.Controls.UserControl
    {
        public SubstitutionCollectionView()
        {
            InitializeComponent();
        }

        void PART_ContentHostClearButton_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var vm = this.DataContext as SubstitutionViewModel;
            vm.SearchText = "";
        }
    }


}
