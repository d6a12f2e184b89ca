/*
 * Accumulates values per id and reports their average, ordered by id for binary search or by
 * average descending. ValorPromedio computes the average and caches it in the field that
 * sortValDesc compares, so that sort only reflects entries whose average has been read since their
 * last change.
 */
using System;
using System.Collections;
using ADODB;

namespace bratelin.CR_Wizard
{
	public class HistoData: IComparable
	{
		private long id;
		private double valorsum;
		private double final;
		private int contador;
		private string nombre="";
		
		public HistoData(long ID)
		{
			id = ID;
		}
		public HistoData(long ID, string NOMBRE)
		{
			id = ID;
			nombre = NOMBRE;
		}
		int IComparable.CompareTo(Object obj){
			HistoData tmp = (HistoData)obj;
			if(id > tmp.id) return 1;
			else if(id < tmp.id) return -1;
			else return 0;
		}
		private class sortValDescObj : IComparer{	
			int IComparer.Compare(Object a, Object b){
				HistoData tempA = (HistoData)(a);
				HistoData tempB= (HistoData)(b);				
				if(tempA.final < tempB.final) return 1;
				else if(tempA.final > tempB.final) return -1;
				else return 0;
			}
		}
		public static System.Collections.IComparer sortValDesc(){
			return (IComparer) new sortValDescObj();
		}
		public long Id
		{
			get {return id;}
		}
		public double ValorPromedio
		{
			get 
			{
				if(contador > 0)
				{
					// Example: the values 1, 0 and 1 give 2/3, rounded to 0.67; with no values,
					// the cached figure is returned unchanged.
					final = Math.Round(valorsum/contador, 2);
				}
				return final;
			}
		}
		public int Count
		{
			get { return contador; }
		}
		public void SumaValor(double value)
		{
			valorsum += value;
			contador++;
		}
		public void Reset()
		{
			valorsum = 0;
			final = 0;
			contador = 0;
		}
		public string Nombre
		{
			get {return nombre;}
			set {nombre = value;}
		}

	}
}
