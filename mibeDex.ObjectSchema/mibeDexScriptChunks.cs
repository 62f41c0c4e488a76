using System;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for ScriptChunks.
	/// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal sealed class mibeDexScriptBatch
	{
		/// <summary>
		/// Offset of the marked section within the owning chunk's Script, counted in characters.
		/// </summary>
		internal int BatchStart;
		internal int BatchLength;
    /// <summary>
    /// 1 marks a batch separator and 2 marks a footer, going by the AppendChunk overloads;
    /// GetScriptPortions cuts both kinds out alike.
    /// </summary>
    internal int BatchType;
		
		public mibeDexScriptBatch()
		{
			BatchStart = 0;
			BatchLength = 0;
      BatchType = 1;
		}

		public mibeDexScriptBatch(int b_start, int b_length)
		{
			BatchStart = b_start;
			BatchLength = b_length;
      BatchType = 1;
		}

		public mibeDexScriptBatch(int b_start, int b_length, int b_type)
		{
			BatchStart = b_start;
			BatchLength = b_length;
      BatchType = b_type;
		}
	}
  

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public sealed class mibeDexScriptChunk : ISerializableEntity
	{
		/// <summary>
		/// Full script (incl. script header, if exists)
		/// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string Script;

    /// <summary>
    /// Start positions and lengths of the batch separators and footers
    /// within the script.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public mibeDexCollection ScriptBatches;

		/// <summary>
		/// Action header. Typically does not contain "GO" statements; though
		/// should be executed in its own batch (e.g. "USE [dbname]" )
		/// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string ScriptHeader;

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public mibeDexScriptChunk()
		{
			Script = "";
      ScriptBatches = new mibeDexCollection();
			ScriptHeader = "";
		}

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public bool IsBlank
    {
      get {return Script == "";}
    }
    
    /// <summary>
    /// add the script and batches of the second chunk to the first chunk
    /// </summary>
    /// <returns>
    /// modified chunk object
    /// </returns>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static mibeDexScriptChunk operator+(mibeDexScriptChunk a, mibeDexScriptChunk b)
    {
      // The + operator mutates and returns the left operand when both are non-blank, so "a + b"
      // also changes a; callers holding a keep seeing the combined script.
      if (a == null && b == null)
      {
        return null;
      }
      else if (a == null && b != null)
      {
        return b;
      }
      else if (a != null && b == null)
      {
        return a;
      }
      else
      {
        // if both a and b are empty -> do nothing
        if (a.IsBlank && b.IsBlank)
        {
          return a;
        }
        else
        {
          // if the new chunk is empty, we are done
          if (b.IsBlank)
          {
            return a;
          }

          // if the original chunk is empty, we copy the new one
          if (a.IsBlank)
          {
            // Returns b itself, not a copy, so later appends to the result also change b.
            return b;
          }

          // in all other cases we modify the original 
          // 1 - add the batches from the new chunk. Do this prior to 
          // adding the script strings
          mibeDexScriptBatch batchToAdd;
          // Batches must be shifted before the concatenation, because the offset is
          // a.Script.Length as it was before b is added. Example: a has 10 chars and b has a batch
          // at 4, so the copied batch starts at 14.
          foreach (mibeDexScriptBatch batch in b.ScriptBatches)
          {
            batchToAdd = new mibeDexScriptBatch();
            // add to the batch start position the length of the original script string
            batchToAdd.BatchStart = batch.BatchStart+a.Script.Length;
            batchToAdd.BatchLength = batch.BatchLength;
            batchToAdd.BatchType = batch.BatchType;
            a.ScriptBatches.Add(batchToAdd);
          }
          // 2 - concatenation
          a.Script += b.Script;
          return a;
        }
      }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static mibeDexScriptChunk operator +(mibeDexScriptChunk a, string Str)
    {
      if (a == null)
      {
        return null;
      }
      else
      {
        // Adds text without recording a batch, so the appended text merges into the last portion
        // returned by GetScriptPortions.
        a.Script += Str;
        return a;
      }
    }
    
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void CopyTo(mibeDexScriptChunk a)
		{
			// The new chunk is only assigned to the local parameter, so a caller passing null gets
			// nothing back.
			if (a == null)
			{
				a = new mibeDexScriptChunk();
			}
			
			// copy script string
			a.Script = String.Copy(Script);
			// copy header string
			a.ScriptHeader = String.Copy(ScriptHeader);

			// add all batches to this collection
			a.ScriptBatches = new mibeDexCollection();
      mibeDexScriptBatch tmp_Batch;
			// Batches replace the target's existing list, just as Script and ScriptHeader
			// are overwritten.
			foreach (mibeDexScriptBatch oBatch in ScriptBatches)
			{
        tmp_Batch = new mibeDexScriptBatch(oBatch.BatchStart,oBatch.BatchLength, oBatch.BatchType);
				a.ScriptBatches.Add(tmp_Batch);
			}
		}

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void CopyFrom(mibeDexScriptChunk a)
		{
			if (a == null) return;
			
			// copy script string
			Script = String.Copy(a.Script);
			// copy header string
			ScriptHeader = String.Copy(a.ScriptHeader);

			// add all batches to this collection
			ScriptBatches = new mibeDexCollection();
      mibeDexScriptBatch tmp_Batch;
			foreach (mibeDexScriptBatch oBatch in a.ScriptBatches)
			{
        tmp_Batch = new mibeDexScriptBatch(oBatch.BatchStart,oBatch.BatchLength, oBatch.BatchType);
				ScriptBatches.Add(tmp_Batch);
			}
		}

		/// <summary>
		/// Append the script chunk to the end of the current string and mark the batch and footer
		/// sections.
		/// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void AppendChunk(string sScript, string sBatch, string sHeader, string sFooter)
		{
			// BATCH
      Script += sScript;
      // The separator start is taken after sScript has been appended, so it points at the first
      // character of sBatch. An empty sBatch records no batch, and a null sBatch would be appended
      // and then throw on Length.
      if (sBatch != "")
      {
        ScriptBatches.Add(new mibeDexScriptBatch(Script.Length, sBatch.Length));
        Script += sBatch;
      }
			// HEADER 
			if (sHeader != null && sHeader != "")
			{
				// The header is kept apart from Script, so batch offsets never include it.
				// ToString puts it in front of the script.
				ScriptHeader += sHeader;
			}

			// FOOTER BATCH
			if (sFooter != "" && sFooter != null)
			{
        // Footers are recorded with type 2 but are still cut out like separators when the script
        // is split.
        ScriptBatches.Add(new mibeDexScriptBatch(Script.Length, sFooter.Length, 2));
				Script += sFooter;
			}
		}

		/// <summary>
		/// Represents script chunks without a header 
		/// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void AppendChunk(string sScript, string sBatch)
		{
      Script += sScript;
      if (sBatch != "")
      {
        ScriptBatches.Add(new mibeDexScriptBatch(Script.Length, sBatch.Length));
        Script += sBatch;
      }
		}

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void AppendChunk(string sScript, string sBatch, string sFooter)
		{
			AppendChunk(sScript, sBatch, "", sFooter);
		}

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public mibeDexCollection GetScriptPortions()
		{
			mibeDexCollection aScriptCollection = new mibeDexCollection();
			string sScriptCandidate;
			// A portion that is only one line break, such as the text between two adjacent
			// separators, is dropped instead of being run as an empty batch.
			string sDelimCandidate = mibeDexFormat.FormatLineBreak(1);
	
			// if not batches defined just dump the complete script
			if (ScriptBatches == null)
			{
				aScriptCollection.Add(Script);
				return aScriptCollection;
			}
			
			if (ScriptBatches.Count == 0)
			{
				aScriptCollection.Add(Script);
				return aScriptCollection;
			}
			
			if (Script == "")
			{
				aScriptCollection.Add(Script);
				return aScriptCollection;
			}

			// other situations -> cut off script batches
			int idx = 0;
			foreach (mibeDexScriptBatch oBatch in ScriptBatches)
			{
				if (idx < Script.Length)
				{
					// Assumes the batches are in ascending order and do not overlap. A BatchStart
					// below idx gives a negative length and Substring throws.
					sScriptCandidate = Script.Substring(idx, (oBatch.BatchStart - idx));
					if (sScriptCandidate != "" && sScriptCandidate != sDelimCandidate)
					{
						aScriptCollection.Add(sScriptCandidate);
					}
				}
				// Skips past the separator or footer text itself, so it never appears in any
				// returned portion.
				idx = oBatch.BatchStart + oBatch.BatchLength;
			}
			// append rest of script
			if (idx < Script.Length)
			{
				sScriptCandidate = Script.Substring(idx, Script.Length - idx);
				if (sScriptCandidate != "" && sScriptCandidate != sDelimCandidate)
				{
					aScriptCollection.Add(sScriptCandidate);
				}
			}
			
			return aScriptCollection;
		}

  
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			oWriter.Write(Script);
			oWriter.Write(ScriptHeader);
			// A null string acts as an "empty list" marker, and "" as "list follows". The reader
			// tests only for null, so both paths always produce a non-null ScriptBatches.
			if (ScriptBatches == null)
			{
				oWriter.Write((string)null);
			}
			else if (ScriptBatches.Count == 0)
			{
				oWriter.Write((string)null);
			}
			else
			{
				oWriter.Write("");
				oWriter.Write(ScriptBatches.Count);
				foreach (mibeDexScriptBatch oBatch in ScriptBatches)
				{
					// The field order is length, start, type. The reading constructor must use the
					// same order.
					oWriter.Write(oBatch.BatchLength);
					oWriter.Write(oBatch.BatchStart);
          oWriter.Write(oBatch.BatchType);
				}
			}
		}
		
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public mibeDexScriptChunk(mibeDexBinaryReader oReader, byte iOptions)
		{
			Script = oReader.ReadString();
			ScriptHeader = oReader.ReadString();
			ScriptBatches = new mibeDexCollection();
			// Matches the null or "" marker written by SerializeEntity.
			if (oReader.ReadString() != null)
			{
				mibeDexScriptBatch oBatch;
				int iBatches = oReader.ReadInt32();
				for (int i=0; i<iBatches; i++)
				{
					oBatch = new mibeDexScriptBatch();
					oBatch.BatchLength = oReader.ReadInt32();
					oBatch.BatchStart = oReader.ReadInt32();
          oBatch.BatchType = oReader.ReadInt32();
					ScriptBatches.Add(oBatch);
				}
			}
		}
		
		/// <summary>
		/// Return the script chunk as string
		/// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public override string ToString()
		{
			if (ScriptHeader == "")
			{
				return Script;
			}
			else
			{
				return ScriptHeader + Script;
			}
		}
  }
}
