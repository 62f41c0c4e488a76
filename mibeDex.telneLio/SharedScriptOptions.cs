using System.ComponentModel;

namespace mibeDex.telneLio
{
	/// <summary>
	/// The scripting option bits as long constants, for masking the long options the scripters
	/// take. Each equals the <see cref="ScriptOption"/> member of the same meaning.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class SharedScriptOptions
	{
		private SharedScriptOptions()
		{
		}

		public const long OP_DROP = (long)ScriptOption.DropObject;
		public const long OP_ADD = (long)ScriptOption.MainScript;
		public const long OP_PERMISSIONS = (long)ScriptOption.Permission;
		public const long OP_EXT_PROPERTY = (long)ScriptOption.ExtendedProperty;
		public const long OP_TEXT_OBJECT_PROPERTIES_BEFORE = (long)ScriptOption.DescriptiveHeader;
		public const long OP_TEXT_ASSEMAL_FRM_VAREBAILE = (long)ScriptOption.AssemblyFileAsBinary;
	}
}
