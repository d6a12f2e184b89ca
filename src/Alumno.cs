/*
 * Holds one person's record: identifier fields, four name parts, sex and birth date, all as plain
 * get/set properties. NombreCompleto is the only derived value and joins the name parts
 * surname-first.
 */
using System;

using ADODB;

namespace bratelin {
    class Alumno {
        private long id = 0;
        private long identificador = 0;
        private string N1 = "";
        private string N2 = "";
        private string LN1 = "";
        private string LN2 = "";
        /// <summary>
        /// Defaults to the moment the object is constructed, so an unset birth date reads as the
        /// creation time rather than DateTime.MinValue.
        /// </summary>
        private DateTime natalicio = DateTime.Now;
        private string sexo = "";
        private string nombrecompleto = "";

        public Alumno() {
        }

        public long ID {
            get { return id; }
            set { id = value; }
        }
        public string PrimerNombre {
            get { return N1; }
            set { N1 = value; }
        }
        public string SegundoNombre {
            get { return N2; }
            set { N2 = value; }
        }
        public string PrimerApellido {
            get { return LN1; }
            set { LN1 = value; }
        }
        public string SegundoApellido {
            get { return LN2; }
            set { LN2 = value; }
        }
        public string Sexo {
            get { return sexo; }
            set { sexo = value; }
        }
        public DateTime Natalicio {
            get { return natalicio; }
            set { natalicio = value; }
        }
        public long Identificador {
            get { return identificador; }
            set { identificador = value; }
        }
        public string NombreCompleto {
            // Rebuilt from scratch on every read, so the nombrecompleto field only caches the last
            // result. A space follows a part only once the text so far is non-empty, so empty
            // middle or trailing parts still add spaces. For example, LN1 "Perez", LN2 "", N1
            // "Ana" and N2 "" give "Perez  Ana " with a double space and a trailing space.
            get {
                nombrecompleto = "";
                nombrecompleto += LN1;
                if (nombrecompleto.Length>0)
                    nombrecompleto += " ";
                nombrecompleto += LN2;
                if (nombrecompleto.Length > 0)
                    nombrecompleto += " ";
                nombrecompleto += N1;
                if (nombrecompleto.Length > 0)
                    nombrecompleto += " ";
                nombrecompleto += N2;
                return nombrecompleto;
            }
        }
    }

}
