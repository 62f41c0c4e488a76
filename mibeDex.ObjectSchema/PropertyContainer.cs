using System;
using System.Globalization;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Provides store for values of object's column properties.
	/// This values are obtained by reading, additionally, system tables.
	/// </summary>
	public class PropertyContainer : Entity
	{
		private int iDim;
		private string[] _property;
		
		/// <summary>
		/// Basic constructor.
		/// </summary>
		/// <param name="Length">Number of properties to store.</param>
		/// <exception cref="ArgumentOutOfRangeException">If parameter Length is less then zero.</exception>
		public PropertyContainer(int Length)
		{
			if (Length < 0)
				throw new System.ArgumentOutOfRangeException("Length is less than zero");
			iDim = Length;
			// Every slot starts null until set.
			_property = (string[]) System.Array.CreateInstance(Type.GetType("System.String"), Length);
		}
		/// <summary>
		/// Provides interface for access and set individual elements.
		/// </summary>
		public string this[int idx]
		{
			get
			{
				// Out-of-range reads return an empty string. The setter has no such guard and
				// throws on a bad index.
				if (idx < 0 | idx >= iDim)
					return "";
                else
					return _property[idx];
			}
			set { _property[idx] = value;}
		}
		/// <summary>
		/// Override original equality method
		/// PropertyContainer objects are egal if and only if :
		/// The all corespondent properties has the same values ignoring string case
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Compares only this instance's slots, ignoring case. A non-PropertyContainer argument
			// throws InvalidCastException, and slots past the other's length read as empty.
			PropertyContainer _obj = (PropertyContainer)obj;
			bool IsObjEgal = true;
			string s1, s2;

			for (int i = 0; i < this.iDim; i++)
			{
				s1 = this._property[i] == null ? null : this._property[i].ToUpper(CultureInfo.InvariantCulture);
				s2 = _obj[i] == null ? null : _obj[i].ToUpper(CultureInfo.InvariantCulture);
				if (string.Compare(s1, s2) != 0)
				{
					IsObjEgal = false;
					break;
				}
			}
			return IsObjEgal;
		}
		/// <summary>
		/// Override original ToString method. 
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string s="";
			if (iDim <= 0) return "";
			// Example: ["dbo", "t1"] gives "[dbo].[t1]"; the Substring drops the trailing dot.
			for (int i = 0; i < iDim; i++) s = s + "[" + _property[i] + "].";
			return s.Substring(0,s.Length-1);
		}
	}
}
