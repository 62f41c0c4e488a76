using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Compares the properties of two objects of the same name, under the compare options:
	/// module texts (with white space, letter case and comments ignored as asked), SET options,
	/// column definitions, key and index columns and storage, and, for every other kind, the
	/// script the object compares by. True means the two are alike.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class mibeDexCompareProperties
	{
		private mibeDexCompareProperties()
		{
		}

		#region Texts

		/// <summary>
		/// The text as it is compared: without comments when asked, its white space collapsed and
		/// its case folded under the IgnoreSpaces and IgnoreCharCase options.
		/// </summary>
		internal static string Normalize(string text, long compareOptions, bool ignoreComments)
		{
			if (text == null)
			{
				return "";
			}
			if (ignoreComments)
			{
				text = StripComments(text);
			}
			if ((compareOptions & (long)SchemaCompareOption.IgnoreSpaces) != 0)
			{
				StringBuilder sb = new StringBuilder();
				bool space = false;
				foreach (char c in text)
				{
					if (char.IsWhiteSpace(c))
					{
						space = true;
						continue;
					}
					if (space && sb.Length > 0)
					{
						sb.Append(' ');
					}
					space = false;
					sb.Append(c);
				}
				text = sb.ToString();
			}
			if ((compareOptions & (long)SchemaCompareOption.IgnoreCharCase) != 0)
			{
				text = text.ToUpper(CultureInfo.InvariantCulture);
			}
			return text;
		}

		/// <summary>
		/// The text without its -- and /* */ comments; quoted strings and names are kept whole.
		/// </summary>
		private static string StripComments(string text)
		{
			StringBuilder sb = new StringBuilder();
			int i = 0;
			while (i < text.Length)
			{
				char c = text[i];
				if (c == '\'' || c == '"' || c == '[')
				{
					char close = c == '[' ? ']' : c;
					int end = text.IndexOf(close, i + 1);
					end = end < 0 ? text.Length - 1 : end;
					sb.Append(text, i, end - i + 1);
					i = end + 1;
				}
				else if (c == '-' && i + 1 < text.Length && text[i + 1] == '-')
				{
					int end = text.IndexOf('\n', i);
					i = end < 0 ? text.Length : end;
				}
				else if (c == '/' && i + 1 < text.Length && text[i + 1] == '*')
				{
					int end = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
					i = end < 0 ? text.Length : end + 2;
					sb.Append(' ');
				}
				else
				{
					sb.Append(c);
					i++;
				}
			}
			return sb.ToString();
		}

		private static bool SameText(string left, string right, long compareOptions, long commentOption)
		{
			bool ignoreComments = (compareOptions & commentOption) != 0;
			return string.CompareOrdinal(Normalize(left, compareOptions, ignoreComments), Normalize(right, compareOptions, ignoreComments)) == 0;
		}

		private static bool SameSetOptions(bool leftAnsiNulls, bool rightAnsiNulls, bool leftQuoted, bool rightQuoted, long compareOptions)
		{
			if (leftAnsiNulls != rightAnsiNulls && (compareOptions & (long)SchemaCompareOption.IgnoreANSINulls) == 0)
			{
				return false;
			}
			return leftQuoted == rightQuoted || (compareOptions & (long)SchemaCompareOption.IgnoreQuotedIdentifier) != 0;
		}

		private static bool SameName(string left, string right, long compareOptions)
		{
			return string.Compare(left, right, (compareOptions & (long)SchemaCompareOption.IgnoreCharCase) != 0, CultureInfo.InvariantCulture) == 0;
		}

		/// <summary>
		/// The text an object compares by: its compare script, or else its create script.
		/// </summary>
		private static string CompareText(Entity entity, long compareOptions)
		{
			string text = entity.ScriptObjectForCmp(compareOptions);
			if (text == null || text.Length == 0)
			{
				mibeDexScriptChunk chunk = entity.ScriptObject((long)ScriptOption.MainScript, "", SqlServerCompatibility.Sql2005);
				text = chunk == null ? "" : chunk.ToString();
			}
			return text;
		}

		#endregion

		#region Modules

		internal static bool Compare(View left, View right, long compareOptions, bool compareSql2005, bool compareSql2008)
		{
			return SameText(left.Text, right.Text, compareOptions, (long)SchemaCompareOption.IgnoreViewsComments)
				&& SameSetOptions(left.AnsiNullsOn, right.AnsiNullsOn, left.QuotedIdentifierOn, right.QuotedIdentifierOn, compareOptions)
				&& left.IsSchemaBound == right.IsSchemaBound;
		}

		internal static bool Compare(StoredProcedure left, StoredProcedure right, long compareOptions, bool compareSql2005, bool compareSql2008)
		{
			return SameText(left.Text, right.Text, compareOptions, (long)SchemaCompareOption.IgnoreProcedureComments)
				&& SameSetOptions(left.AnsiNullsOn, right.AnsiNullsOn, left.QuotedIdentifierOn, right.QuotedIdentifierOn, compareOptions);
		}

		internal static bool Compare(UserDefinedFunction left, UserDefinedFunction right, long compareOptions, bool compareSql2005, bool compareSql2008)
		{
			return SameText(left.Text, right.Text, compareOptions, (long)SchemaCompareOption.IgnoreFunctionsComments)
				&& SameSetOptions(left.AnsiNullsOn, right.AnsiNullsOn, left.QuotedIdentifierOn, right.QuotedIdentifierOn, compareOptions);
		}

		internal static bool Compare(Trigger left, Trigger right, long compareOptions, bool compareSql2005)
		{
			return SameText(left.Text, right.Text, compareOptions, (long)SchemaCompareOption.IgnoreTriggersComments)
				&& SameSetOptions(left.AnsiNullsOn, right.AnsiNullsOn, left.QuotedIdentifierOn, right.QuotedIdentifierOn, compareOptions);
		}

		internal static bool Compare(DatabaseTrigger left, DatabaseTrigger right, long compareOptions)
		{
			return SameText(left.Text, right.Text, compareOptions, (long)SchemaCompareOption.IgnoreTriggersComments)
				&& SameSetOptions(left.AnsiNullsOn, right.AnsiNullsOn, left.QuotedIdentifierOn, right.QuotedIdentifierOn, compareOptions);
		}

		internal static bool Compare(ServerTrigger left, ServerTrigger right, long compareOptions)
		{
			return SameText(left.Text, right.Text, compareOptions, (long)SchemaCompareOption.IgnoreTriggersComments)
				&& SameSetOptions(left.AnsiNullsOn, right.AnsiNullsOn, left.QuotedIdentifierOn, right.QuotedIdentifierOn, compareOptions);
		}

		#endregion

		#region Columns, keys and constraints

		internal static bool Compare(Column left, Column right, EntityPair columnPair, long compareOptions, bool compareSql2005, bool compareSql2008)
		{
			SqlDataType l = left.DataType;
			SqlDataType r = right.DataType;
			// Length, precision and scale count only for the types that have them; a snapshot keeps
			// no others.
			if (!SameName(l.FullName, r.FullName, compareOptions) || ((l.IsLengthRequired || r.IsLengthRequired) && l.Length != r.Length)
				|| ((l.IsPrecisionScaleRequired || r.IsPrecisionScaleRequired) && l.NumericPrecision != r.NumericPrecision)
				|| ((l.IsPrecisionScaleRequired || l.IsScaleRequired || r.IsPrecisionScaleRequired || r.IsScaleRequired) && l.NumericScale != r.NumericScale))
			{
				return false;
			}
			if (left.AllowNull != right.AllowNull || left.IsIdentity != right.IsIdentity || left.IsRowGuidCol != right.IsRowGuidCol
				|| left.IsNotForReplication != right.IsNotForReplication || left.IsComputed != right.IsComputed)
			{
				return false;
			}
			if (left.IsIdentity && (left.IdentitySeed != right.IdentitySeed || left.IdentityIncrement != right.IdentityIncrement))
			{
				return false;
			}
			return !left.IsComputed || (left.IsPersisted == right.IsPersisted
				&& SameText(left.ComputedText, right.ComputedText, compareOptions, 0));
		}

		private static bool SameKeyColumns(KeyColumnCollection left, KeyColumnCollection right, long compareOptions)
		{
			int leftCount = left == null ? 0 : left.Count;
			int rightCount = right == null ? 0 : right.Count;
			if (leftCount != rightCount)
			{
				return false;
			}
			for (int i = 0; i < leftCount; i++)
			{
				KeyColumn l = (KeyColumn)left[i];
				KeyColumn r = (KeyColumn)right[i];
				if (!SameName(l.Name, r.Name, compareOptions) || l.SortOrder != r.SortOrder || l.IsIncluded != r.IsIncluded)
				{
					return false;
				}
			}
			return true;
		}

		private static bool SameStorage(string leftFileGroup, string rightFileGroup, int leftFill, int rightFill, bool leftPad, bool rightPad, long compareOptions)
		{
			if ((compareOptions & (long)SchemaCompareOption.IncludeObjectsFileGroup) != 0 && !SameName(leftFileGroup, rightFileGroup, compareOptions))
			{
				return false;
			}
			if ((compareOptions & (long)SchemaCompareOption.IncludeIndexFillFactor) != 0 && leftFill != rightFill)
			{
				return false;
			}
			return (compareOptions & (long)SchemaCompareOption.IncludeIndexPadding) == 0 || leftPad == rightPad;
		}

		internal static bool Compare(PrimaryKey left, PrimaryKey right, EntityPair pair, long compareOptions, bool compareSql2005, bool compareSql2008)
		{
			return left.IsClustered == right.IsClustered && SameKeyColumns(left.KeyColumns, right.KeyColumns, compareOptions)
				&& SameStorage(left.FileGroup, right.FileGroup, left.FillFactor, right.FillFactor, left.PadIndex, right.PadIndex, compareOptions);
		}

		internal static bool Compare(UniqueConstraint left, UniqueConstraint right, EntityPair pair, long compareOptions, bool compareSql2005, bool compareSql2008)
		{
			return left.IsClustered == right.IsClustered && SameKeyColumns(left.KeyColumns, right.KeyColumns, compareOptions)
				&& SameStorage(left.FileGroup, right.FileGroup, left.FillFactor, right.FillFactor, left.PadIndex, right.PadIndex, compareOptions);
		}

		internal static bool Compare(Index left, Index right, EntityPair pair, long compareOptions, bool compareSql2005, bool compareSql2008)
		{
			if (left.IsClustered != right.IsClustered || left.IsUnique != right.IsUnique || left.IgnoreDuplicateKeys != right.IgnoreDuplicateKeys)
			{
				return false;
			}
			if ((compareOptions & (long)SchemaCompareOption.IncludeIndexRecompute) != 0 && left.NoStatisticsRecompute != right.NoStatisticsRecompute)
			{
				return false;
			}
			return SameKeyColumns(left.IndexColumns, right.IndexColumns, compareOptions)
				&& SameText(left.FilterDefinition, right.FilterDefinition, compareOptions, 0)
				&& SameStorage(left.FileGroup, right.FileGroup, left.FillFactor, right.FillFactor, left.PadIndex, right.PadIndex, compareOptions);
		}

		internal static bool Compare(XmlIndex left, XmlIndex right, EntityPair pair, long compareOptions, bool compareSql2005, bool compareSql2008)
		{
			return SameText(CompareText(left, compareOptions), CompareText(right, compareOptions), compareOptions, 0);
		}

		internal static bool Compare(SpatialIndex left, SpatialIndex right, EntityPair pair, long compareOptions, bool compareSql2005, bool compareSql2008)
		{
			return SameText(CompareText(left, compareOptions), CompareText(right, compareOptions), compareOptions, 0);
		}

		internal static bool Compare(DefaultConstraint left, DefaultConstraint right, EntityPair pair, long compareOptions, bool compareSql2005)
		{
			if ((compareOptions & (long)SchemaCompareOption.CompareDefaultConstName) != 0 && !SameName(left.Name, right.Name, compareOptions))
			{
				return false;
			}
			return SameText(left.Text, right.Text, compareOptions, 0);
		}

		internal static bool Compare(CheckConstraint left, CheckConstraint right, EntityPair pair, long compareOptions, bool compareSql2005)
		{
			return left.IsEnabled == right.IsEnabled && left.IsNotForReplication == right.IsNotForReplication
				&& SameText(left.Text, right.Text, compareOptions, 0);
		}

		#endregion

		#region Other kinds

		/// <summary>
		/// Any other kind compares by its compare script, or else by its create script.
		/// </summary>
		internal static bool Compare(Entity left, Entity right, long compareOptions)
		{
			return SameText(CompareText(left, compareOptions), CompareText(right, compareOptions), compareOptions, 0);
		}

		internal static bool Compare(Entity left, Entity right, long compareOptions, bool compareSql2005)
		{
			return Compare(left, right, compareOptions);
		}

		internal static bool Compare(Entity left, Entity right, long compareOptions, bool compareSql2005, bool compareSql2008)
		{
			return Compare(left, right, compareOptions);
		}

		#endregion
	}

	/// <summary>
	/// The text logged into #ErrorLog when a synchronization statement fails; %s takes the
	/// object's name.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class mibeDexSyncScriptError
	{
		private mibeDexSyncScriptError()
		{
		}

		internal static string GetScriptError(ObjectType objectType, mibeDexSynchronizeScriptType actionType)
		{
			string action;
			switch (actionType)
			{
				case mibeDexSynchronizeScriptType.DropScript:
					action = "dropping";
					break;
				case mibeDexSynchronizeScriptType.AlterScript:
				case mibeDexSynchronizeScriptType.ChangeTracking:
					action = "altering";
					break;
				default:
					action = "creating";
					break;
			}
			return "Error " + action + " the " + mibeDexObjectConst.GetxSQLCode(objectType) + " %s";
		}
	}
}
