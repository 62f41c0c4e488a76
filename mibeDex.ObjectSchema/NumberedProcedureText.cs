using System;
using mibeDex;
using mibeDex.telneLio;
using System.Diagnostics.CodeAnalysis;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Contains a procedure text line with the number.
	/// </summary>
	public class NumberedProcedureText
	{
		private int number;
		private string text;
		/// <summary>
		/// Gets or sets the procedure text line number.
		/// </summary>
		public int Number 
		{
			get 
			{
				return number;
			}
			set
			{
				number = value;
			}
		}
		/// <summary>
		/// Gets or sets the ntext column value (ROWS return bue T-SQL query).
		/// </summary>
		public string Text
		{
			get 
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		/// <summary>
		///  Represents the instance of the NumberedProcedureText class.
		/// </summary>
		public NumberedProcedureText()
		{
			number = 0;
			// The parameterless form starts with an empty string rather than null.
			text = String.Empty;
		}
		/// <summary>
		/// Represents the instance of the NumberedProcedureText class with the given parameters.
		/// </summary>
		/// <param name="number">The procedure text line number</param>
		/// <param name="text">The procedure text line</param>
		public NumberedProcedureText(int number, string text)
		{
			// Both values are stored as given, so a null text stays null here.
			this.number = number;
			this.text = text;
		}
	}
}
