/*
 * Orders ListView items by the text of one subitem column, read as a date, a decimal or plain text
 * as CompararPor chooses, with signs flipped for descending order. The caller sets the public
 * fields before sorting.
 */
using System;
using System.Collections;
using System.Windows.Forms;
namespace bratelin
{
	public class ListViewColumnSort : System.Object, System.Collections.IComparer
	{
		/// <summary>
		/// Defaults to Cadena, the first enum member, so plain text comparison applies unless set.
		/// </summary>
		public ListViewColumnSort.TipoCompare CompararPor; 
		public int ColumnIndex; 
		public SortOrder Sorting = SortOrder.Ascending; 
		public ListViewColumnSort()
		{
		}
		public ListViewColumnSort(int columna)
		{
			this.ColumnIndex=columna;
		}
		public int Compare(object a, object b)
		{
			int iNegativo=-1;
			int iPositivo=1;
			// With None every pair compares equal.
			if(this.Sorting == SortOrder.None)
			{
				return 0;
			}
			// ColumnIndex must be a valid subitem index for both items, or this throws.
			string szA=((ListViewItem)a).SubItems[ColumnIndex].Text;
			string szB=((ListViewItem)b).SubItems[ColumnIndex].Text;
			// Descending swaps the signs, so numbers 3 and 5 then return 1 instead of -1.
			if(this.Sorting == SortOrder.Descending)
			{
				iNegativo=1;
				iPositivo=-1;
			}
			TipoCompare tipo = CompararPor;
			switch(tipo)
			{
				case ListViewColumnSort.TipoCompare.Fecha : 
					try
					{
						System.DateTime dtA=System.DateTime.Parse(szA);
						System.DateTime dtB=System.DateTime.Parse(szB);
						if(dtA<dtB)
						{
							return iNegativo;
						}
						if(dtA==dtB)
						{
							return 0;
						}
						return iPositivo;
					}
					catch
					{
				        // If either text fails to parse, falls back to a case-insensitive text
				        // comparison in the same direction.
				        return string.Compare(szA, szB, true)*iPositivo;
					}
				case ListViewColumnSort.TipoCompare.Numero : 
					try
					{
						decimal dcA=System.Decimal.Parse(szA);
						decimal dcB=System.Decimal.Parse(szB);
						if(dcA<dcB)
						{
							return iNegativo;
						}
						if(dcA==dcB)
						{
							return 0;
						}
						return iPositivo;
					}
					catch
					{
				        return string.Compare(szA, szB, true)*iPositivo;
					}
				default : 
			        return string.Compare(szA, szB, true)*iPositivo;
			} // fin switch 
		}
		public enum TipoCompare
		{
			Cadena, Numero, Fecha}
		// Columns of CR_Results' list, in their order.
		public enum Columnas
		{
			Fijo = 0, Identificador = 1, Nombre = 2, Puntos = 3}
	} // fin class
}
