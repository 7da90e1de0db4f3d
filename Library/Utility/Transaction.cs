using System;
using Library.Common;

namespace Utility
{
    /// <summary>
    /// A database transaction for the calls made on this thread between Begin and Commit;
    /// RollBack, or Dispose without Commit, undoes them.
    /// </summary>
    public class Transaction : IDisposable
    {
        public void Begin()
        {
            DbHelper.BeginTransaction();
        }

        public void Commit()
        {
            DbHelper.EndTransaction(true);
        }

        public void RollBack()
        {
            DbHelper.EndTransaction(false);
        }

        public void Dispose()
        {
            DbHelper.EndTransaction(false);
        }
    }
}
