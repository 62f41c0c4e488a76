/*
 * Turns a CREATE statement for a database object into an ALTER statement while leaving comments
 * untouched. The source is first split into alternating code and comment chunks. Only non-blank
 * code chunks are edited: CREATE becomes ALTER, SCHEMABINDING is cut out, and so is the first WITH
 * after the object name. The chunks are then concatenated back in insertion order.
 */
namespace mibeDex.ObjectSchema
{
	using System;
	using mibeDex.telneLio;
	using System.Text;
	using System.Globalization;
	using System.Collections;

	public class mibeDexAlterObject
	{

		private class TextChunk
		{

			public TextChunk(int sortOrder, string text, int type)
			{
				this.sortOrder=sortOrder;
				this.text=text;
				this.type = type;
			}

			public bool IsBlank
			{
				get
				{
					// Blank means empty or a single line break in any of the four listed forms;
					// longer whitespace still counts as code.
					if (text.CompareTo("") == 0 ||
                        text.CompareTo("\n") == 0 ||
                        text.CompareTo("\r") == 0 ||
                        text.CompareTo("\n\r") == 0 ||
                        text.CompareTo("\r\n") == 0) 
						return true;
					return false;
				}
			}

			public int sortOrder;
			public string text;
			public int type;//1 code, 2 comment
		}

		private class TextCollection : System.Collections.CollectionBase
		{
			public TextChunk this[int index]
			{
				get{ return (TextChunk)(List[index]); }
				set{ List[index] = value; }
			}

			public int Add(TextChunk value)
			{
				return(List.Add(value));
			}

			public string Merge()
			{
				StringBuilder newText = new StringBuilder();
				
				foreach (TextChunk tc in List)
				{
					newText.Append(tc.text);
				}

				return newText.ToString();
			}
		}

		public string AlterObjectStmt(string objName, string objectStmt)
		{
			if(objectStmt == null) 
				return "";
			else if(objectStmt == "") 
				return "";
			else if(objectStmt.ToUpper(CultureInfo.InvariantCulture).IndexOf("VIEW_METADATA") != -1)//Is a SQL Server setting that can not be changed
			{
				return "";
			}
			else
			{
				TextCollection tcChunkText = new TextCollection();
				int part = -1;
				int idx  = -1;
				int tAlter = -1;
				int tScma = -1;
				int tWith = -1;
				bool TAlter=false, TScma=false, TWith=false;
			
				bool isFirstCodeSeg=false;

				//comments
				SplitDataChunk(objectStmt, tcChunkText);

				foreach(TextChunk tc in tcChunkText)
				{
					if(tc.type == 1 && ! tc.IsBlank)
					{
						if(part==-1)
						{
							// part becomes the offset just past the first occurrence of the object
							// name in the first code chunk that contains it, and later searches in
							// that chunk start there.
							part=tc.text.ToUpper(CultureInfo.InvariantCulture).IndexOf(objName.ToUpper(CultureInfo.InvariantCulture));
							if(part!=-1)
								part+=objName.Length;
						}
					
						tAlter= tc.text.ToUpper(CultureInfo.InvariantCulture).IndexOf("CREATE");
						if(tAlter != -1 && !TAlter)
						{
							// ALTER is one character shorter than CREATE, so an offset beyond it
							// shifts left by one. For CREATE VIEW dbo.MyView WITH SCHEMABINDING AS
							// SELECT 1 with name dbo.MyView, part goes from 22 to 21. Removing
							// SCHEMABINDING and then WITH leaves ALTER VIEW dbo.MyView followed by
							// three spaces and AS SELECT 1.
							if(part > tAlter)
								part--;
							TAlter=true;
							isFirstCodeSeg=false;

							tc.text =tc.text.Remove(tAlter, 6).Insert(tAlter, "ALTER");
						}

						if(part!=-1)
						{
							// part is an offset into the chunk where it was found, so chunks after
							// that one are searched from their start instead.
							if(!isFirstCodeSeg)
								tScma = tc.text.ToUpper(CultureInfo.InvariantCulture).IndexOf("SCHEMABINDING", part);
							else
								tScma = tc.text.ToUpper(CultureInfo.InvariantCulture).IndexOf("SCHEMABINDING");

							if(tScma != -1)
							{
								TScma=true;
								tc.text =tc.text.Remove(tScma, 13);//SCHEMABINDING is 13 chars
							}
						
							if(!isFirstCodeSeg)
								tWith = tc.text.ToUpper(CultureInfo.InvariantCulture).IndexOf("WITH", part);
							else
								tWith = tc.text.ToUpper(CultureInfo.InvariantCulture).IndexOf("WITH");

							if(tWith != -1 && TScma && !TWith)
							{
								TWith=true;
								tc.text =tc.text.Remove(tWith, 4);//WITH is 4 chars
							}

							if(TAlter && TScma && TWith)
								break;
						}

						isFirstCodeSeg=true;
					}
				}

				//merge all parts back together
				objectStmt=tcChunkText.Merge();
				//
				return objectStmt;
			}
		}

        private void SplitDataChunk(string sSource, TextCollection oTextCollection)
        {
            int iStart = -1;
            int iPosTok; 
            int iSor = 0;

            mibeDexCollection oCmtBlks;

            oCmtBlks = new mibeDexCollection();
            SqlCommentHelper.ReadSqlComments(sSource, oCmtBlks);

            //split header source into chunks for future MERGE
            if (oCmtBlks != null)
            {
                foreach(SqlCommentBlock oCmt in oCmtBlks)
                {
                    //code chunk
                    oTextCollection.Add(new TextChunk(iSor++, sSource.Substring(iStart+1, oCmt.Start-iStart-1), 1));
                    //comment chunk
                    oTextCollection.Add(new TextChunk(iSor++, sSource.Substring(oCmt.Start, oCmt.End - oCmt.Start+1), 2));
                    //offset
                    iStart = oCmt.End;
                }
            }

            //anything left
            if (iStart < sSource.Length )
                oTextCollection.Add(new TextChunk(iSor++, sSource.Substring(iStart+1),1));

        }
    }
}
