using System.Data;

namespace Ixrovia.Business {
	/// <summary/>
	public interface ITransactionProvider {
		/// <summary/>
		bool UseTransactions { get; }
		/// <summary/>
		bool UseAutomaticTransaction { get; }
		/// <summary/>
		IDbTransaction GetNewTransaction(IDbConnection conn);
		/// <summary/>
		IDbConnection CreateConnection();
	}
}
