// Plain stand-in of the host's categories: a small fixed set of model, annotation and internal categories, the
// document's category list and its iterator, and sets of categories.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// The numbers differ from Revit's (its OST_Walls is -2000011), so only the names carry over to
    /// the real enum.
    /// </summary>
    public enum BuiltInCategory : long
    {
        OST_Walls = -101,
        OST_Doors = -102,
        OST_Furniture = -103,
        OST_Planting = -104,
        OST_Lines = -105,
        OST_Dimensions = -201,
        OST_Views = -301
    }

    /// <summary>
    /// Revit's CategoryType also has AnalyticalModel, which this stub lacks.
    /// </summary>
    public enum CategoryType
    {
        Invalid,
        Model,
        Annotation,
        Internal
    }

    public class Category
    {
        // The host's categories: which kind each is and whether parameters may be bound to it.
        private static readonly Category[] s_categories =
        {
            new Category(BuiltInCategory.OST_Walls, "Walls", CategoryType.Model, true),
            new Category(BuiltInCategory.OST_Doors, "Doors", CategoryType.Model, true),
            new Category(BuiltInCategory.OST_Furniture, "Furniture", CategoryType.Model, true),
            new Category(BuiltInCategory.OST_Planting, "Planting", CategoryType.Model, true),
            new Category(BuiltInCategory.OST_Lines, "Lines", CategoryType.Model, false),
            new Category(BuiltInCategory.OST_Dimensions, "Dimensions", CategoryType.Annotation, true),
            new Category(BuiltInCategory.OST_Views, "Views", CategoryType.Internal, false),
        };

        private Category(BuiltInCategory builtInCategory, string name, CategoryType categoryType, bool allowsBoundParameters)
        {
            Id = new ElementId((long)builtInCategory);
            BuiltInCategory = builtInCategory;
            Name = name;
            CategoryType = categoryType;
            AllowsBoundParameters = allowsBoundParameters;
        }

        public ElementId Id { get; }
        public BuiltInCategory BuiltInCategory { get; }
        public string Name { get; }
        public CategoryType CategoryType { get; }
        public bool AllowsBoundParameters { get; }

        /// <summary>
        /// Takes no document, unlike Revit's Category.GetCategory(Document, BuiltInCategory), and
        /// gives null for any category outside the seven above.
        /// </summary>
        public static Category GetCategory(BuiltInCategory category) => s_categories.FirstOrDefault(c => c.BuiltInCategory == category);

        internal static IEnumerable<Category> All => s_categories;

        public override string ToString() => Name;
    }

    public class Settings
    {
        public Categories Categories { get; } = new Categories();
    }

    public class Categories
    {
        /// <summary>
        /// Walks the same seven categories whatever the document, where Revit walks that document's
        /// own categories.
        /// </summary>
        public CategoryNameMapIterator ForwardIterator() => new CategoryNameMapIterator(Category.All.GetEnumerator());
    }

    public class CategoryNameMapIterator
    {
        private readonly IEnumerator<Category> m_categories;

        internal CategoryNameMapIterator(IEnumerator<Category> categories)
        {
            m_categories = categories;
        }

        public object Current => m_categories.Current;

        public bool MoveNext() => m_categories.MoveNext();
    }

    public class CategorySet : IEnumerable<Category>
    {
        private readonly List<Category> m_categories = new List<Category>();

        public int Size => m_categories.Count;

        /// <returns>False when the set holds the category already.</returns>
        public bool Insert(Category category)
        {
            if (m_categories.Contains(category))
            {
                return false;
            }
            m_categories.Add(category);
            return true;
        }

        public IEnumerator<Category> GetEnumerator() => m_categories.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
