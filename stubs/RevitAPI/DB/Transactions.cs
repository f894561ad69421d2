// Plain stand-in of the host's transactions: they keep their status (started, committed, rolled back when disposed
// unfinished) and undo nothing.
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

        public TransactionStatus Status { get; private set; }

        public TransactionStatus Start(string name)
        {
            Status = TransactionStatus.Started;
            return Status;
        }

        public TransactionStatus Commit()
        {
            Status = TransactionStatus.Committed;
            return Status;
        }

        public void Dispose()
        {
            if (Status == TransactionStatus.Started)
            {
                Status = TransactionStatus.RolledBack;
            }
        }
    }

    public class TransactionGroup : IDisposable
    {
        public TransactionGroup(Document document, string name)
        {
        }

        public TransactionStatus Status { get; private set; }

        public TransactionStatus Start()
        {
            Status = TransactionStatus.Started;
            return Status;
        }

        /// <summary>Merges the group's transactions into one.</summary>
        public TransactionStatus Assimilate()
        {
            Status = TransactionStatus.Committed;
            return Status;
        }

        public void Dispose()
        {
            if (Status == TransactionStatus.Started)
            {
                Status = TransactionStatus.RolledBack;
            }
        }
    }
}
