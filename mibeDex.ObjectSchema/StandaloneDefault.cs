using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// A standalone default (CREATE DEFAULT), bound to columns and user-defined data types; kept,
	/// saved and scripted from its text the same way as a <see cref="Rule"/>.
	/// </summary>
	public class Default : Rule
	{
		public Default()
		{
			objectType = ObjectType.Default;
		}

		public Default(string owner, string name)
			: base(owner, name)
		{
			objectType = ObjectType.Default;
		}

		public Default(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
			: base(oReader, iOptions, oParent, sVersion)
		{
			objectType = ObjectType.Default;
		}
	}
}
