using System;
using System.Data;
using System.Collections.Generic;
#if !SILVERLIGHT
using System.Data.Common;
using System.Transactions;
#endif
using Ixrovia.Common;
using Ixrovia.Common.Util;

namespace Ixrovia.Business {
	/// <summary/>
	public interface ISessionManagerProvider {
		/// <summary/>
		Dictionary<Type, int> TypePriorities { get; }
		/// <summary/>
		Dictionary<Type, DataTable> Tables { get; }
	}
}
