/*
 * Serializes a chart description into a block of text for the PDF path, one value per
 * CRLF-terminated line. The order is a fixed "1" line, the title, the two mode enums as integers,
 * an optional legend, the row and column counts, and then every cell value. Callers fill Leyenda
 * and Tuplas through the returned list references before calling Graph2PDF.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections;


namespace bratelin.CR_Wizard {
	public class Graph	{

		private ModoImpresion economico;
		private ModoRotulo rotulado;
		private string titulo = "";
		private ArrayList leyenda = new ArrayList();
		private ArrayList tuplas = new ArrayList();
		private int MaxLen = 78;

		private string newline = Char.ConvertFromUtf32(13) + Char.ConvertFromUtf32(10);
			
		public Graph() {
		}
		
		public string Titulo {
			get { return titulo; }
			set { titulo = value.Trim(); }
		}
		
		//Si hay una sola columna, asume este campo no se rellena
		public ArrayList Leyenda {
			get { return leyenda; }
		}

		public ArrayList Tuplas {
			get { return tuplas; }
		}

		public ModoImpresion Economico {
			get { return economico; }
			set { economico = value; }
		}

		public ModoRotulo Rotulado {
			get { return rotulado; }
			set { rotulado = value; }
		}
		
		//Para que el replace funcione tiene que haber delante de el 
		//un caracter que no sea alfanumerico
		public static string GetDummy() {
			return "0" + Char.ConvertFromUtf32(13) + Char.ConvertFromUtf32(10);
		}
			
		public string Graph2PDF()	{
			string str = "";
		
			str += Functions.Truncate("1", MaxLen) + newline;	
			str += Functions.Truncate(titulo, MaxLen) + newline;
				
			str += Functions.Truncate(Convert.ToInt32(economico).ToString(), MaxLen) + newline;
			str += Functions.Truncate(Convert.ToInt32(rotulado).ToString(), MaxLen) + newline;
			
			
			// A legend is written only when it has two or more entries, for example 3 followed by
			// three names; with zero or one entry the count line reads 0 and no names follow.
			if(leyenda.Count>=2) {
				str += leyenda.Count.ToString() + newline;
				foreach(string val in leyenda) {
					str += Functions.Truncate(val, MaxLen) + newline;	
				}
			}	else {
				str += "0" + newline;
			}
			
			str += tuplas.Count.ToString() + newline;
			// The column count is taken from the first tuple only, so Tuplas must hold at least
			// one row.
			ArrayList columns = tuplas[0] as ArrayList;
			str += columns.Count.ToString() + newline;
			foreach(ArrayList cols in tuplas) {
				foreach(string val in cols) {
					str += Functions.Truncate(ReplacePoint(val), MaxLen) + newline;
				}
			}
			return str;
		}

		/// <summary>
		/// Turns decimal commas into points, for example "3,5" becomes "3.5"; it is applied to
		/// tuple cells only.
		/// </summary>
		private string ReplacePoint(string STR) {
			return STR.Replace(",", ".");
		}
	}
}
