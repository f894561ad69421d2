/*
 * Builds the substitution picker's state. The constructor takes the library items whose category
 * is unset or matches, builds a path menu tree from their distinct paths, and selects "All".
 * Substitutions is recomputed on every read from the selected path and the search text, and
 * changing either raises PropertyChanged for Substitutions so the bound list reads it again. The
 * chosen Guid is kept apart from the list selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using DatasmithRevitExporter;

namespace TwinmotionForRevit
{
    /// <summary>
    /// The substitution picker: the library's assets for the type's category, narrowed to the library folder chosen
    /// in the path menu and to the names holding the search text, and the asset chosen.
    /// </summary>
    public class SubstitutionViewModel : INotifyPropertyChanged
    {
        private readonly List<RenderingSubstitutionItem> m_categoryItems;
        private PathMenuItem m_selectedPath;
        private string m_searchText = "";
        private RenderingSubstitutionItem m_selectedSubstitution;
        private SubstitutionLayoutType m_layoutType = SubstitutionLayoutType.Grid;

        public SubstitutionViewModel(Guid currentGuid, ElementId categoryId)
        {
            // An item with a null CategoryId is offered for every category.
            m_categoryItems = RenderingSubstitutionData.SubstitutionDataList
                .Where(item => item.CategoryId == null || item.CategoryId == categoryId).ToList();
            SelectedItemGuid = currentGuid;
            // If currentGuid names no item of this category, the list selection starts as null
            // while SelectedItemGuid still holds currentGuid.
            m_selectedSubstitution = m_categoryItems.FirstOrDefault(item => item.Guid == currentGuid);

            // The root and "All" both carry the path "/", which Substitutions treats as no folder
            // filter.
            var root = new PathMenuItem("/", "Library", null, true);
            var all = new PathMenuItem("/", "All", OnSelectMenu);
            root.SubMenuItems.Add(all);
            // AddPath reuses items that already exist, so sorting the distinct paths only sets the
            // order in which siblings are added.
            foreach (string path in m_categoryItems.Select(item => item.Path).Distinct().OrderBy(path => path))
            {
                AddPath(root, path);
            }
            PathMenuItems = new ObservableCollection<PathMenuItem> { root };
            // m_selectedPath is null until this call, so Substitutions must not be read before it.
            OnSelectMenu(all);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<PathMenuItem> PathMenuItems { get; }

        public PathMenuItem SelectedPath => m_selectedPath;

        /// <summary>
        /// With "/A" selected, items at "/A" and "/A/B" pass but "/AB" does not, because the prefix
        /// test appends "/". The name test ignores case, and an empty or null search text matches
        /// every name.
        /// </summary>
        public IList<RenderingSubstitutionItem> Substitutions => m_categoryItems
            .Where(item => m_selectedPath.Path == "/" || item.Path == m_selectedPath.Path || item.Path.StartsWith(m_selectedPath.Path + "/"))
            .Where(item => item.Name.Contains(m_searchText ?? "", StringComparison.OrdinalIgnoreCase))
            .ToList();

        public string SearchText
        {
            get => m_searchText;
            set
            {
                m_searchText = value;
                OnPropertyChanged(nameof(SearchText));
                OnPropertyChanged(nameof(Substitutions));
            }
        }

        /// <summary>The asset chosen: Guid.Empty for none.</summary>
        public Guid SelectedItemGuid { get; set; }

        /// <summary>The asset selected in the list; a selection lost to the filters keeps the asset chosen.</summary>
        public RenderingSubstitutionItem SelectedSubstitution
        {
            get => m_selectedSubstitution;
            set
            {
                m_selectedSubstitution = value;
                if (value != null)
                {
                    SelectedItemGuid = value.Guid;
                }
                OnPropertyChanged(nameof(SelectedSubstitution));
            }
        }

        public SubstitutionLayoutType LayoutType
        {
            get => m_layoutType;
            set
            {
                m_layoutType = value;
                OnPropertyChanged(nameof(LayoutType));
            }
        }

        private void OnSelectMenu(PathMenuItem item)
        {
            // Unchecks the previous item so that only one menu item is checked at a time.
            if (m_selectedPath != null)
            {
                m_selectedPath.IsChecked = false;
            }
            m_selectedPath = item;
            item.IsChecked = true;
            OnPropertyChanged(nameof(SelectedPath));
            OnPropertyChanged(nameof(Substitutions));
        }

        // "/TXT_Vegetation/TXT_Trees" gives the item of /TXT_Vegetation and, under it, that of /TXT_Vegetation/TXT_Trees.
        private void AddPath(PathMenuItem root, string path)
        {
            PathMenuItem parent = root;
            string current = "";
            foreach (string segment in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                current += "/" + segment;
                // Items are matched by their accumulated path, so "/A/B" and "/A/C" share one "/A"
                // item. The shown name removes every "TXT_" from the segment.
                PathMenuItem item = parent.SubMenuItems.FirstOrDefault(sub => sub.Path == current);
                if (item == null)
                {
                    parent.SubMenuItems.Add(item = new PathMenuItem(current, segment.Replace("TXT_", ""), OnSelectMenu));
                }
                parent = item;
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
