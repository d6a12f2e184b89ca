/*
 * Holds one user's identity, names, login credentials and profile settings, mostly as plain
 * get/set pairs. Two members do real work: NombreCompleto builds a display name, surnames first,
 * and ToPGSQLMd5 has PostgreSQL compute an MD5 hash through an ADODB connection built from
 * GlobalParams.ConnStr.
 */
using System;

namespace bratelin
{
    class Usuario
    {
        /// <summary>
        /// id is set only by the constructor; perfil and vigencia stay 0 until assigned.
        /// </summary>
        private long id, perfil, vigencia;
        private string login = "", password = "", N1 = "", N2 = "", LN1 = "", LN2="", email = "";
        DateTime natalicio= DateTime.Now;
        private string sexo = "", idioma = "",nombrecompleto="";
        public Usuario(Int64 USUID){
            id = USUID;
        }
        public long ID
        {
            get { return id;}
        }
        public string PrimerNombre {
            set { N1 = value; }
            get { return N1; }
        }
        public string SegundoNombre
        {
            set { N2 = value; }
            get { return N2; }
        }
        public string PrimerApellido
        {
            set { LN1 = value; }
            get { return LN1; }
        }
        public string SegundoApellido
        {
            set { LN2 = value; }
            get { return LN2; }
        }
        public string Login
        {
            set { login = value; }
            get { return login; }
        }
        public string Pass
        {
            set { password = value; }
            get { return password; }
        }
        public string Email
        {
            set { email = value; }
            get { return email; }
        }
        public string Sexo
        {
            set { sexo= value; }
            get { return sexo; }
        }
        public string Idioma
        {
            set { idioma = value; }
            get { return idioma; }
        }
        public DateTime Natalicio
        {
            set { natalicio = value; }
            get { return natalicio; }
        }
        public long PerfilID
        {
            set { perfil = value; }
            get { return perfil; }
        }
        public long VigenciaID
        {
            set { vigencia = value; }
            get { return vigencia; }
        }
        public string NombreCompleto
        {
            get
            {
                // The field is rebuilt on every read, so it always reflects the current parts. A
                // space follows any non-empty prefix, so LN1="Perez", LN2="", N1="Ana", N2=""
                // yields "Perez  Ana " with a doubled and a trailing space.
                nombrecompleto = "";
                nombrecompleto += LN1;
                if (nombrecompleto.Length > 0) { nombrecompleto += " "; }
                nombrecompleto += LN2;
                if (nombrecompleto.Length > 0) { nombrecompleto += " "; }
                nombrecompleto += N1;
                if (nombrecompleto.Length > 0) { nombrecompleto += " "; }
                nombrecompleto += N2;
                return nombrecompleto;
            }
        }
        public string ToPGSQLMd5(string str)
        {ADODB.Recordset rs = new ADODB.Recordset();
        ADODB.Connection cn = new ADODB.Connection();

        string q = "", res = "";

        // Each call opens its own connection and closes it before returning.
        cn.Open(GlobalParams.ConnStr, null, null, 0);

        // Backslashes and single quotes are doubled so the text stays intact inside the E''
        // escape-string literal; for example it's becomes it''s. A null argument is hashed as the
        // empty string.
        string valor = (str ?? "").Replace("\\", "\\\\").Replace("'", "''");
        q = "Select md5(E'" + valor + "') as MD;";
        rs.Open(q, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);

        // If no row comes back, the method returns an empty string.
        if (rs.RecordCount > 0)
        {
            res = rs.Fields["MD"].Value.ToString();
        }

        rs.Close();
        cn.Close();

        return res;
        }
    }
}
