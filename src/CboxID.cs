/*
 * Pairs a display text with a long value, so ToString shows the text while ordering compares only
 * the value.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
namespace bratelin
{
	public class CboxID : System.Object, System.IComparable
	{
		private string Text;
		private long value;
		public CboxID(string Text, long value)
		{
			this.Text=Text;
			this.value=value;
		}
		public override string ToString()
		{
			return Text;
		}
		public long Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value=value;
			}
		}
		/// <summary>
		/// Casting means a null or non-CboxID argument throws; values 5 and 3 return 1, and equal
		/// values return 0.
		/// </summary>
		int System.IComparable.CompareTo(object obj)
		{
			CboxID other=(CboxID)obj;
			if(this.value > other.value)
			{
				return 1;
			}
			if(this.value < other.value)
			{
				return  -1;
			}
			return 0;
		}
	}
}
