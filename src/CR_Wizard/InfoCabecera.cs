/*
 * Holds one column header as a name, a numeric offset and an alignment, set in the constructor and
 * read-only afterwards; Report reads these values when writing header lines.
 */
namespace bratelin.CR_Wizard {
		public class InfoCabecera {
		private string nombre;
		private int offset;
		private Alineacion alineacion;
		
		public InfoCabecera(string NOMBRE, int OFFSET, Alineacion ALINEACION) {
			nombre=NOMBRE;
			offset=OFFSET;
			alineacion=ALINEACION;
		}
		
		public string Nombre {
			get { return nombre; }
		}
		
		public int Offset {
			get { return offset; }
		}
		
		public Alineacion Align {
			get { return alineacion; }
		}
	}	
}
