/*
 * Event data carrying one search string, fixed at construction and exposed read-only.
 */
using System;

namespace mibeDex.DataCompare.UI.Common
{
	public sealed class SearchTextEventArgs : EventArgs
	{
		private string text;

		public SearchTextEventArgs(string text)
		{
			this.text = text;
		}

		public string Text
		{
			get
			{
				return text;
			}
		}
	}
}
