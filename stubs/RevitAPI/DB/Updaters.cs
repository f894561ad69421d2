// Plain stand-in of the host's dynamic model update: add-ins register updaters with triggers (an element filter and
// a change type); the host runs each updater whose trigger a change meets (here: an element's deletion).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum ChangePriority
    {
        GridsLevelsReferencePlanes,
        FloorsRoofsStructuralWalls,
        DoorsOpeningsWindows,
        Annotations,
        Views
    }

    public class ChangeType
    {
        internal static readonly ChangeType ElementDeletion = new ChangeType();

        private ChangeType()
        {
        }
    }

    public class AddInId : GuidEnum
    {
        public AddInId(Guid guid) : base(guid)
        {
        }
    }

    public class UpdaterId : GuidEnum
    {
        public UpdaterId(AddInId addInId, Guid guid) : base(guid)
        {
            AddInId = addInId;
        }

        public AddInId AddInId { get; }
    }

    public interface IUpdater
    {
        void Execute(UpdaterData data);
        string GetAdditionalInformation();
        ChangePriority GetChangePriority();
        UpdaterId GetUpdaterId();
        string GetUpdaterName();
    }

    public class UpdaterData
    {
        private readonly Document m_document;
        private readonly ICollection<ElementId> m_deleted;

        internal UpdaterData(Document document, ICollection<ElementId> deleted)
        {
            m_document = document;
            m_deleted = deleted;
        }

        public Document GetDocument() => m_document;

        public ICollection<ElementId> GetDeletedElementIds() => new List<ElementId>(m_deleted);
    }

    public static class UpdaterRegistry
    {
        private static readonly Dictionary<UpdaterId, IUpdater> s_updaters = new Dictionary<UpdaterId, IUpdater>();
        private static readonly List<(UpdaterId Id, ElementFilter Filter, ChangeType Change)> s_triggers = new List<(UpdaterId, ElementFilter, ChangeType)>();

        /// <exception cref="InvalidOperationException">An updater with that id is registered already.</exception>
        public static void RegisterUpdater(IUpdater updater)
        {
            if (s_updaters.ContainsKey(updater.GetUpdaterId()))
            {
                throw new InvalidOperationException("An updater with id " + updater.GetUpdaterId() + " is registered already.");
            }
            s_updaters.Add(updater.GetUpdaterId(), updater);
        }

        /// <exception cref="ArgumentException">No updater with that id is registered.</exception>
        public static void AddTrigger(UpdaterId id, ElementFilter filter, ChangeType change)
        {
            if (!s_updaters.ContainsKey(id))
            {
                throw new ArgumentException("No updater with id " + id + " is registered.");
            }
            s_triggers.Add((id, filter, change));
        }

        public static void UnregisterUpdater(UpdaterId id)
        {
            s_updaters.Remove(id);
            s_triggers.RemoveAll(t => t.Id.Equals(id));
        }

        /// <summary>
        /// Each matching updater runs at once, for this one element and in trigger order, unlike
        /// the host, which gathers a transaction's changes into one UpdaterData per updater and
        /// orders updaters by change priority.
        /// </summary>
        internal static void ElementDeleted(Document document, Element element)
        {
            foreach (UpdaterId id in s_triggers.Where(t => t.Change == ChangeType.ElementDeletion && t.Filter.PassesFilter(element))
                         .Select(t => t.Id).Distinct().ToList())
            {
                s_updaters[id].Execute(new UpdaterData(document, new List<ElementId> { element.Id }));
            }
        }
    }
}
