/*
 * Orders Entity objects by Name through mibeDexFormat.StrCmpCultureIns. Any exception, such as an
 * argument that is not an Entity, makes the result 1.
 */
using System.Collections;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class mibeDexNameComparer : IComparer 
	{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public int Compare(object x, object y) 
		{
      try
      {
			Entity eX = (Entity)x;
			Entity eY = (Entity)y;
			return mibeDexFormat.StrCmpCultureIns(eX.Name, eY.Name);
      }
      catch
      {
        return 1;
      }
		}
	}
}
