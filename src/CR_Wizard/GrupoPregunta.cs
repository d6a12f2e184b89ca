/*
 * Holds a question group's id, name, description and weight, ordered by id so that sorted lists of
 * groups can be binary-searched.
 */
using System;

namespace bratelin.CR_Wizard
{
	public class GrupoPregunta: IComparable
	{
		private string nombre;
		private string descr;
		private long id;
		private int pond;

		public GrupoPregunta(long ID, string NOMBRE, string DESCR, int PONDERACION)
		{
			id = ID;
			nombre = NOMBRE;
			descr = DESCR;
			pond = PONDERACION;
		}
		/// <summary>
		/// Builds an id-only key for BinarySearch; the name, description and weight stay at their
		/// defaults.
		/// </summary>
		public GrupoPregunta(long ID)
		{
			id = ID;
		}
		int IComparable.CompareTo(Object obj){
			GrupoPregunta tmp = (GrupoPregunta)obj;
			if(id > tmp.id) return 1;
			else if(id < tmp.id) return -1;
			else return 0;
		}
		public long Id
		{
			get { return id; }
		}
		public string Nombre
		{
			get {return nombre;}
		}
		public string Descripcion
		{
			get {return descr;}
		}
		public int Ponderacion
		{
			get {return pond;}
			set {pond = value;}
		}
	}
}
