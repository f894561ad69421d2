// Plain stand-in of the host's transactions: each change to the in-memory document is final at once, so a transaction
// or a group of them starts and ends and undoes nothing.
using System;

namespace Autodesk.Revit.DB
{
    public enum TransactionStatus
    {
        Uninitialized,
        Started,
        RolledBack,
        Committed
    }

    public class Transaction : IDisposable
    {
        public Transaction(Document document)
        {
        }

        public TransactionStatus Start(string name) => TransactionStatus.Started;

        public TransactionStatus Commit() => TransactionStatus.Committed;

        public void Dispose()
        {
        }
    }

    public class TransactionGroup : IDisposable
    {
        public TransactionGroup(Document document, string name)
        {
        }

        public TransactionStatus Start() => TransactionStatus.Started;

        /// <summary>Merges the group's transactions into one.</summary>
        public TransactionStatus Assimilate() => TransactionStatus.Committed;

        public void Dispose()
        {
        }
    }
}
