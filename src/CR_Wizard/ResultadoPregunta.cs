/*
 * Holds one marked question's id, the mark, the points it earned and its weighted result, ordered
 * by question id.
 */
using System;

namespace bratelin.CR_Wizard
{
	public class ResultadoPregunta : IComparable
	{
		private int marca;
		private int res;
		private double respond;
		private long id;
		
		public ResultadoPregunta(long PID, int MK, int RES, double RESPOND)
		{
			id = PID;
			marca = MK;
			res = RES;
			respond = RESPOND;
		}
		/// <summary>
		/// Id-only constructor for search keys; the mark and both results stay zero.
		/// </summary>
		public ResultadoPregunta(long PID)
		{
			id = PID;
		}

		int IComparable.CompareTo(Object obj){
			ResultadoPregunta tmp = (ResultadoPregunta)obj;
			if(id > tmp.id) return 1;
			else if(id < tmp.id) return -1;
			else return 0;
		}

		public long Id
		{
			get { return id; }
		}
		public int Marca
		{
			get {return marca;}
		}
		public int Exito
		{
			get {return res;}
		}
		public double ResultadoPonderado
		{
			get {return respond;}
			set {respond = value;}
		}
	}
}
