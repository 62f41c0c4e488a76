/*
 * Implements ITransactionProvider without providing any connection or transaction: both factory
 * methods return null and ignore their input, UseTransactions reports false and
 * UseAutomaticTransaction reports true.
 */
using System.Data;

using Ixrovia.Business;

namespace mibeDex.Profiler.SDK
{
    public class TransactionProvider : ITransactionProvider
    {

        #region ITransactionProvider Members

        public IDbConnection CreateConnection()
        {
            return null;
        }

        public IDbTransaction GetNewTransaction(IDbConnection conn)
        {
            return null;
        }

        public bool UseAutomaticTransaction
        {
            get { return true; }
        }

        public bool UseTransactions
        {
            get { return false; }
        }

        #endregion
    }
}
