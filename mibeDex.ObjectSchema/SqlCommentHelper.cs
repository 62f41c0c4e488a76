using System;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Finds the comments in T-SQL text: "--" line comments and nested "/* */" block comments,
	/// skipping string literals and quoted identifiers.
	/// </summary>
	internal sealed class SqlCommentHelper
	{
		private SqlCommentHelper()
		{
		}

		/// <summary>
		/// Adds a <see cref="SqlCommentBlock"/> for each comment of the text, in order. Start and
		/// End are the positions of the comment's first and last characters; a line comment ends
		/// before its line break.
		/// </summary>
		internal static void ReadSqlComments(string text, mibeDexCollection blocks)
		{
			if (text == null || blocks == null)
			{
				return;
			}

			int i = 0;
			int len = text.Length;
			bool codeOnLine = false;
			while (i < len)
			{
				char c = text[i];
				if (c == '\'' || c == '"' || c == '[')
				{
					char close = c == '[' ? ']' : c;
					i++;
					while (i < len)
					{
						if (text[i] == close)
						{
							// A doubled closing character stands for itself inside the literal.
							if (i + 1 < len && text[i + 1] == close)
							{
								i += 2;
								continue;
							}
							break;
						}
						i++;
					}
					i++;
					codeOnLine = true;
				}
				else if (c == '-' && i + 1 < len && text[i + 1] == '-')
				{
					int start = i;
					while (i < len && text[i] != '\r' && text[i] != '\n')
						i++;
					blocks.Add(new SqlCommentBlock(codeOnLine ? SqlCommentType.Inline : SqlCommentType.Line, start, i - 1));
				}
				else if (c == '/' && i + 1 < len && text[i + 1] == '*')
				{
					int start = i;
					int depth = 0;
					while (i < len)
					{
						if (text[i] == '/' && i + 1 < len && text[i + 1] == '*')
						{
							depth++;
							i += 2;
						}
						else if (text[i] == '*' && i + 1 < len && text[i + 1] == '/')
						{
							depth--;
							i += 2;
							if (depth == 0)
							{
								break;
							}
						}
						else
						{
							i++;
						}
					}
					if (i > len)
					{
						i = len;
					}
					blocks.Add(new SqlCommentBlock(SqlCommentType.Block, start, i - 1));
				}
				else
				{
					if (c == '\n')
					{
						codeOnLine = false;
					}
					else if (!char.IsWhiteSpace(c))
					{
						codeOnLine = true;
					}
					i++;
				}
			}
		}

		/// <summary>
		/// Splits a module's text at its CREATE keyword (the first outside comments): header gets
		/// what comes before it, verb what follows it.
		/// </summary>
		internal static void ParseHeader(string text, ref string header, ref string verb)
		{
			header = string.Empty;
			verb = text == null ? string.Empty : text;
			if (text == null)
			{
				return;
			}

			mibeDexCollection blocks = new mibeDexCollection();
			ReadSqlComments(text, blocks);

			int pos = 0;
			while (pos >= 0)
			{
				pos = text.IndexOf("CREATE", pos, StringComparison.OrdinalIgnoreCase);
				if (pos < 0)
				{
					return;
				}
				bool inComment = false;
				foreach (SqlCommentBlock block in blocks)
					if (pos >= block.Start && pos <= block.End)
					{
						inComment = true;
					}
				bool wordStart = pos == 0 || !(char.IsLetterOrDigit(text[pos - 1]) || text[pos - 1] == '_');
				bool wordEnd = pos + 6 >= text.Length || !(char.IsLetterOrDigit(text[pos + 6]) || text[pos + 6] == '_');
				if (!inComment && wordStart && wordEnd)
				{
					header = text.Substring(0, pos);
					verb = text.Substring(pos + 6);
					return;
				}
				pos += 6;
			}
		}
	}
}
