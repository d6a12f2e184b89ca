/*
 * Holds process-wide settings as static fields and offers lookup helpers that turn small integer
 * codes into ids, localized labels from GEN_Locale, or letters. Callers set the database fields
 * (ip, DBPort, dbname, user, pass) before reading ConnStr, which rebuilds an ODBC connection
 * string from them on each read. The conversion methods share no state. Each is a switch in which
 * unlisted codes fall back to 0, -1 or an empty string. Pos2ABC and ABC2Pos turn digit positions
 * into letter sequences and back, and prepare_text_to_bd readies text for use inside SQL string
 * literals.
 */
namespace bratelin
{
	using System;
	using System.Resources;
	using System.Windows.Forms;
	
	public sealed class GlobalParams
	{
		public static string ConnStr
		{
			get
			{
				// The string is rebuilt from the current field values on every read and also
				// stored in connstr, so a change to any connection field shows up on the next
				// read.
				connstr = "Driver={" + ODBCDriver + "};Server=" + ip + ";Port=" + DBPort + ";Database=" + dbname + ";Uid=" + user + ";Pwd=" + pass + ";ByteaAsLongVarBinary=1;";
				return connstr;
			}
		}
		
		/// <summary>
		/// This is captured once, when the type is initialized, so a later change of the working
		/// directory does not update it.
		/// </summary>
		public static string AppPath = Environment.CurrentDirectory;
		public static string LCSignature = "";

		public static string AppName = GEN_Locale.GEN_PROGNAME;
		public static bool Registered = false;
		public static int TrialDaysLeft;
		public static int MaxTrialDays = 30;
		public static int EditionID = -1;
		public static string RegPath = @"Software\TelmeRio Software\";
		public static string ODBCDriver = "PostgreSQL Unicode";
		public static string RegMail = "";
		public static string RegSer = "";
		public static string RegName = "";
		/// <summary>
		/// The value is the executing assembly's version with a leading "v".
		/// </summary>
		public static string PROGVERSION = "v"+System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
		public static string FolderDB = @"pgsql";
		public static string ip = "";
		public static string DBPort = "";
		public static string dbname = "";
		public static string user = "";
		public static string pass = "";
		 public static int TT_AutoPopDelay = 5000;
		 public static int TT_InitialDelay = 500;
		 public static int TT_ReshowDelay = 500;
		 public static bool TT_ShowAlways = true;
		public static string EncKey = "ENC_KEY_PLACEHOLDER";
		public static string SerialSalt = "SERIAL_SALT_PLACEHOLDER";
		public static string lang = "en-US";
		public static string connstr = "";

		public static long UserID = 1;
		public static string UserName = "";
		public static int UserProfile = 0;

		public static int OpenQID = 6;

		/// <summary>
		/// A single shared instance is created when the type is initialized, and GetInstance
		/// returns it each time. The public constructor still lets other code create more
		/// instances.
		/// </summary>
		private static GlobalParams _instance = new GlobalParams();

		public static GlobalParams GetInstance()
		{
			return _instance;
		}

		public GlobalParams()
		{
		}

		/// <summary>
		/// Codes 1 to 6 get a localized label. Any other code gets an empty string.
		/// </summary>
		public static string Tpp2Str(int TPPID)
		{
			string Str = "";

			switch(TPPID)
			{
				case 1: Str = bratelin.GEN_Locale.TPP_SM1 ; break;
				case 2: Str = bratelin.GEN_Locale.TPP_SM2 ; break;
				case 3: Str = bratelin.GEN_Locale.TPP_SM3 ; break;
				case 4: Str = bratelin.GEN_Locale.TPP_SM4 ; break;
				case 5: Str = bratelin.GEN_Locale.TPP_SM5 ; break;
				case 6: Str = bratelin.GEN_Locale.TPP_ABI; break;

			}
			return Str;
		}

		/// <summary>
		/// Codes 1 to 6 map to themselves and anything else maps to 0. Num2Tpp is its inverse over
		/// the same range.
		/// </summary>
		public static int Tpp2Num(int TPPID)
		{
			int Num = 0;

			switch(TPPID)
			{
				case 1: Num = 1 ; break;
				case 2: Num = 2 ; break;
				case 3: Num = 3 ; break;
				case 4: Num = 4 ; break;
				case 5: Num = 5 ; break;
				case 6: Num = 6 ; break;
			}
			return Num;
		}

		public static int Num2Tpp(int NUM)
		{
			int TPPID = 0;

			switch(NUM)
			{
				case 1: TPPID = 1 ; break;
				case 2: TPPID = 2 ; break;
				case 3: TPPID = 3 ; break;
				case 4: TPPID = 4 ; break;
				case 5: TPPID = 5 ; break;
				case 6: TPPID = 6 ; break;
			}
			return TPPID;
		}

		/// <summary>
		/// Each decimal digit of pos becomes a letter: 1 to A through 5 to E, and 0 to "(-)". The
		/// parts are joined with "-", so 132 gives "A-C-B". Digits 6 to 9 add no letter but still
		/// get a separator.
		/// </summary>
		public static string Pos2ABC(int pos)
		{
			string sep = "-";
			string ABC = "";
			string strPos = pos.ToString();
			int _end = strPos.Length;
			int x = 0;
			for(int i=0;i<_end;i++)
			{
				x = Convert.ToInt32(strPos.Substring(i,1));
				switch(x)
				{
					case 0: ABC += "(-)"; break;
					case 1: ABC += "A"; break;
					case 2: ABC += "B"; break;
					case 3: ABC += "C"; break;
					case 4: ABC += "D"; break;
					case 5: ABC += "E"; break;
				}
				if(i+1 < _end)
				{
					ABC += sep;
				}
			}
			return ABC;
		}

		/// <summary>
		/// Letters A to E, in either case, are read as digits 1 to 5 and all other characters are
		/// skipped, so "a-c-b" gives 132. An empty string or exactly "(-)" gives 0. Any other input
		/// with none of those letters leaves pos empty, and Convert.ToInt32 then throws
		/// FormatException.
		/// </summary>
		public static int ABC2Pos(string abc)
		{
			string pos = "";
			int _end = abc.Length;
			for(int i=0;i<_end;i++)
			{
				if(abc.Substring(i,1).ToUpper() == "A")
				{
					pos += "1";
				}
				else
					if(abc.Substring(i,1).ToUpper() == "B")
				{
					pos += "2";
				}
				else
					if(abc.Substring(i,1).ToUpper() == "C")
				{
					pos += "3";
				}
				else
					if(abc.Substring(i,1).ToUpper() == "D")
				{
					pos += "4";
				}
				else
					if(abc.Substring(i,1).ToUpper() == "E")
				{
					pos += "5";
				}

			}
			if(_end == 0 || abc == "(-)")
			{
				pos = "0";
			}
			return Convert.ToInt32(pos);
		}

		/// <summary>
		/// Values 1 to 3 map to themselves and all others to -1. IDToPref mirrors this mapping.
		/// </summary>
		public static int PrefToID(int pref)
		{
			
			switch(pref)
			{
				case 1:  return 1;
				case 2:  return 2;
				case 3:  return 3;
				default: return -1;
			}
			
		}

		public static int IDToPref(int pref)
		{
			
			switch(pref)
			{
				case 1:  return 1;
				case 2:  return 2;
				case 3:  return 3;
				default: return -1;
			}
			
		}

		/// <summary>
		/// Codes 1 and 2 map to themselves and anything else to -1. ETC2String gives the localized
		/// labels for the same two codes.
		/// </summary>
		public static int ETC2ID(int ETC)
		{
			
			switch(ETC)
			{
				case 1: return 1;
				case 2: return 2;
				default: return -1;
			}
			
		}
		
		public static int ID2ETC(int ID)
		{
			
			switch(ID)
			{
				case 1: return 1;
				case 2: return 2;
				default: return -1;
			}
			
		}
		
		public static string ETC2String(int ETC)
		{
			
			switch(ETC)
			{
				case 1: return bratelin.GEN_Locale.MT_USUARIOS_VIGENTE;
				case 2: return bratelin.GEN_Locale.MT_USUARIOS_SUSPENDIDO;
				default: return "";
			}
			
		}
	
		/// <summary>
		/// Codes 2 and 3 both map to 2, so the result does not tell them apart. Perfil2String still
		/// gives 3 its own label.
		/// </summary>
		public static int Perfil2ID(int Perfil)
		{
			
			switch(Perfil)
			{
				case 1: return 1;
				case 2: return 2;
				case 3: return 2;
				default: return -1;
			}
			
		}
		
		public static int ID2Perfil(int ID)
		{
			
			switch(ID)
			{
				case 1: return 1;
				case 2: return 2;
				case 3: return 2;
				default: return -1;
			}
			
		}
		
		public static string Perfil2String(int Perfil)
		{
			
			switch(Perfil)
			{
				case 1: return bratelin.GEN_Locale.MT_USUARIOS_ADM;
				case 2: return bratelin.GEN_Locale.MT_USUARIOS_PROF;
				case 3: return bratelin.GEN_Locale.MT_USUARIOS_SUP;
				default: return "";
			}
			
		}
	
		/// <summary>
		/// Codes 1 and 2 become the letters M and F, which ID2Sexo reads back.
		/// </summary>
		public static string Sexo2ID(int Sexo)
		{
			
			switch(Sexo)
			{
				case 1: return "M";
				case 2: return "F";
				default: return "";
			}
			
		}
		
		/// <summary>
		/// The input is trimmed and upper-cased before the comparison, so " m" gives 1. Every other
		/// string, including an empty one, gives 2, and null throws.
		/// </summary>
		public static int ID2Sexo(string ID)
		{
			
			if(ID.Trim().ToUpper() == "M")
			{
				return 1;
			}
			else
			{
				return 2;
			}
				
		}
		
		public static string Sexo2String(int Sexo)
		{
			
			switch(Sexo)
			{
				case 1: return bratelin.GEN_Locale.MT_USUARIOS_MASCULINO;
				case 2: return bratelin.GEN_Locale.MT_USUARIOS_FEMENINO;
				default: return "";
			}
			
		}

		/// <summary>
		/// Codes 1 and 2 map to culture names in the same form as the default value of lang.
		/// </summary>
		public static string Lang2ID(int Lang)
		{
			
			switch(Lang)
			{
				case 1: return "en-US";
				case 2: return "es-CL";
				default: return "";
			}
			
		}
		
		public static string Lang2String(int ID)
		{
			
			switch(ID)
			{
				case 1: return bratelin.GEN_Locale.LANG_EN_US;
				case 2: return bratelin.GEN_Locale.LANG_ES_CL;
				default: return "";
			}
			
		}
		
		/// <summary>
		/// Only 0 and 1 are accepted. Any other value gives -1.
		/// </summary>
		public static int Acceso2ID(int Acceso)
		{
			
			switch(Acceso)
			{
				case 0: return 0;
				case 1: return 1;
				default: return -1;
			}
			
		}
		
		public static int ID2Acceso(int ID)
		{
			
			switch(ID)
			{
				case 0: return 0;
				case 1: return 1;
				default: return -1;
			}
			
		}
		
		public static string Acceso2String(int Acceso)
		{
			
			switch(Acceso)
			{
				case 0: return bratelin.GEN_Locale.ACCESOPREGUNTA_PRIVADO;
				case 1: return bratelin.GEN_Locale.ACCESOPREGUNTA_PUBLICO;
				default: return "";
			}
			
		}
		/// <summary>
		/// Each single quote is doubled so the text can sit inside a quoted SQL literal, and then
		/// surrounding whitespace is trimmed. For example, " it's " becomes "it''s".
		/// </summary>
		public static string prepare_text_to_bd(string text)
		{
			string xtxt = text.Replace("'","''");
			xtxt = xtxt.Trim();
			return xtxt;
		}
	}
}
