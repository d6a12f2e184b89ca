/*
 * Holds a tabular report made of a corporate line, a title, general name/value pairs, column
 * headers, rows and additional pairs. Tabular2PDF renders it one value per line for the PDF
 * generator, and Tabular2TXT renders it as semicolon-separated quoted text. The static SaveAsPDF
 * writes rendered text into a scratch folder under the application path, runs reports.exe, and
 * copies the produced PDF to the destination. Callers populate the lists through the returned
 * references before rendering.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections;


namespace bratelin.CR_Wizard {
	public class Report {

		private string objetivo = "";
		private string corp = "";
		private string titulo = "";
		
		private ArrayList cabecera = new ArrayList();
		private ArrayList infoadd = new ArrayList();
		private ArrayList infogeneral = new ArrayList();
		private ArrayList tuplas = new ArrayList();
		private int MaxLen = 78;

		private string newline = Char.ConvertFromUtf32(13) + Char.ConvertFromUtf32(10);
		
		public Report() {
			
		}

		public string Titulo {
			get { return titulo; }
			set { titulo = value.Trim(); }
		}
		
		public string InfoCorporativa {
			get { return corp; }
			set { corp = value.Trim(); }
		}

		public string PublicoObjetivo {
			get { return objetivo; }
			set { objetivo = value.Trim(); }			
		}		
	
		public ArrayList CabeceraTuplas {
			get { return cabecera; }
		}
		
		public ArrayList Infoadicional {
			get { return infoadd; }
		}
	
		public ArrayList InfoGeneral {
			get { return infogeneral; }
		}
		
		public ArrayList Tuplas {
			get { return tuplas; }
		}

		//SOLO PARA USOS INTERNOS!!! (Apaño para el PDF)
		public string Tabular2PDF()	{	
			string str = "";

			str += Functions.Truncate(corp, MaxLen) + newline;			
			str += Functions.Truncate(titulo, MaxLen) + newline;
	
			str += infogeneral.Count.ToString() + newline;
			// Each general entry becomes two lines, name then value, after the count line.
			foreach(InfoData info in infogeneral) {
				str += Functions.Truncate(info.Nombre, MaxLen) + newline;
				str += Functions.Truncate(info.Valor, MaxLen) + newline;
			}
			
			// The count covers all headers but the offset loop starts at 1, so n headers give n-1
			// offset lines, then n alignment lines and n names.
			str += cabecera.Count.ToString() + newline;
			//La primera pos de cabecera siempre es 0 asi que la obviamos !!
			for(int i=1; i< cabecera.Count; i++)	{
				InfoCabecera cab = (InfoCabecera) cabecera[i];
				str += Functions.Truncate(cab.Offset.ToString(), MaxLen) + newline;
			}
			foreach(InfoCabecera cab in cabecera)
				str += Functions.Truncate(Convert.ToInt32(cab.Align).ToString(), MaxLen) + newline;			
			foreach(InfoCabecera cab in cabecera) 
				str += Functions.Truncate(cab.Nombre, MaxLen) + newline;
			
			str += tuplas.Count.ToString() + newline;
			foreach(ArrayList cols in tuplas) {
				foreach(string val in cols) {
					str += Functions.Truncate(val, MaxLen) + newline;
				}
			}
			
			str += infoadd.Count.ToString() + newline;
			foreach(InfoData info in infoadd) {
				// An empty name or value is written as a single space, so each entry keeps its
				// two-line shape.
				if(info.Nombre.Length>0) {
					str += Functions.Truncate(info.Nombre, MaxLen) + newline;
				}	else {
					str += " " + newline;
				}
				if(info.Valor.Length>0) {
					str += Functions.Truncate(info.Valor, MaxLen) + newline;			
				}	else {
					str += " " + newline;
				}				
			}
			
			return str;
		}
		
		/// <summary>
		/// Trims the text and wraps it in double quotes, for example " ab " becomes "ab" with
		/// quotes around it.
		/// </summary>
		private string SetStr_TXT(string STR)	{
			string quote = Char.ConvertFromUtf32(34).ToString();
			string ret = "";			
			ret = STR.Trim();
			ret = quote + ret + quote;
			return ret;
		}
		
		/// <summary>
		/// Returns NUM semicolons, each followed by an empty value, for example 3 gives ";;;"; a
		/// zero or negative NUM gives an empty string.
		/// </summary>
		public string CompletaFila(int NUM)	{
			string sep = ";";
			string val = "";
			string ret = "";
			for(int i=0; i<NUM; i++)
				ret += sep + val;
			return ret;
		}
					
		public string Tabular2TXT()	{
			string str = "";
			string sep = ";";
			
			str += SetStr_TXT(Functions.Truncate(corp, MaxLen));			
			// With 4 headers the corporate line ends in ";;;" and the spacer line after it is
			// ";;;;".
			str += CompletaFila(cabecera.Count-1);
			str += newline;
			str += CompletaFila(cabecera.Count);
			str += newline;

			str += SetStr_TXT(Functions.Truncate(titulo, MaxLen));			
			str += CompletaFila(cabecera.Count-1);	
			str += newline;
			str += CompletaFila(cabecera.Count);
			str += newline;
			
			foreach(InfoData info in infogeneral) {
				str += SetStr_TXT(Functions.Truncate(info.Nombre, MaxLen));
				str += sep;
				str += SetStr_TXT(Functions.Truncate(info.Valor, MaxLen));
				// The name;value pair is padded with Count-1 separators, the same as the
				// single-value lines above.
				str += CompletaFila(cabecera.Count - 1);
				str += newline;
			}
			str += CompletaFila(cabecera.Count);
			str += newline;			
			
			// Separators go only between header names, so n headers give n quoted fields with no
			// trailing semicolon; each row below follows the same rule using its own width.
			for(int i=0; i<cabecera.Count; i++) {
				InfoCabecera cab = (InfoCabecera) cabecera[i];
				str += SetStr_TXT(Functions.Truncate(cab.Nombre, MaxLen));
				if(i<(cabecera.Count-1))
					str += sep;
			}
			str += newline;
			
			foreach(ArrayList cols in tuplas) {
				for(int i=0; i<cols.Count; i++) {
					string val = (string) cols[i];
					str += SetStr_TXT(Functions.Truncate(val, MaxLen));
					if(i<(cols.Count-1))
						str += sep;
				}
				str += newline;
			}			
			str += CompletaFila(cabecera.Count);
			str += newline;
			
			foreach(InfoData info in infoadd)	{
				str += SetStr_TXT(Functions.Truncate(info.Nombre, MaxLen));
				str += sep;
				str += SetStr_TXT(Functions.Truncate(info.Valor, MaxLen));
				str += CompletaFila(cabecera.Count-1);
				str += newline;
			}				
			
			return str;
		}

		/// <summary>
		/// Any process found under "reports" is killed first and data\rtmp is deleted, with both
		/// errors swallowed, so a leftover report.pdf does not remain whenever the deletion
		/// succeeds.
		/// </summary>
		public static void SaveAsPDF(string TABCONTENT, string GRAPHCONTENT, string PATHDEST) 	{						
			int timeout = 10000;
			
			try {
				Functions.FindAndKillProcess("reports");
			}	catch {}
			
			try 	{				
				if(Directory.Exists(GlobalParams.AppPath + "\\data\\rtmp")) {
					Directory.Delete(GlobalParams.AppPath + "\\data\\rtmp", true);
				}
			}	catch {}

			Directory.CreateDirectory(GlobalParams.AppPath + "\\data\\rtmp\\pre");
			Directory.CreateDirectory(GlobalParams.AppPath + "\\data\\rtmp\\post");
			
			// report.txt is always written in code page 1252, but graph.txt is written only when
			// both contents are non-empty, so an empty TABCONTENT also drops the graph.
			File.WriteAllText(GlobalParams.AppPath + "\\data\\rtmp\\pre\\report.txt", TABCONTENT,Encoding.GetEncoding(1252));
			if((TABCONTENT.Length>0)&&(GRAPHCONTENT.Length>0))	{
				File.WriteAllText(GlobalParams.AppPath + "\\data\\rtmp\\pre\\graph.txt", GRAPHCONTENT,Encoding.GetEncoding(1252));
			}				
			
			if(File.Exists(GlobalParams.AppPath + "\\data\\rtmp\\pre\\report.txt")) {				
				// The tool is given the folder name "rtmp" and the timeout value; post\report.pdf
				// is then copied over PATHDEST only if it exists, and copy errors are ignored, so
				// the caller gets no failure signal.
				Functions.Execute("reports.exe", timeout, "rtmp");
				
				try {
					if(File.Exists(GlobalParams.AppPath + "\\data\\rtmp\\post\\report.pdf"))	{
						File.Copy(GlobalParams.AppPath + "\\data\\rtmp\\post\\report.pdf", PATHDEST, true);
					}				
				} catch {}
			}	
		}
	}
}
