/*
 * Holds a name and a value string, set once by the constructor and exposed read-only.
 */
namespace bratelin.CR_Wizard
{
	public class InfoData
	{
		private string nombre;
		private string valor;
		public InfoData(string NOMBRE, string VALOR)
		{
			nombre=NOMBRE;
			valor=VALOR;
		}
		public string Nombre
		{
			get
			{
				return nombre;
			}
		}
		public string Valor
		{
			get
			{
				return valor;
			}
		}
	}
}
