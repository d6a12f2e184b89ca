using System;

namespace bratelin
{
    /// <summary>
    /// One cur_curso row as the course screens keep it in their list items' Tag. An ID of -1
    /// marks a course not saved yet. NombreSede is the campus name (col_nombre), shown only.
    /// </summary>
    class Curso
    {
        public Curso(long id)
        {
            ID = id;
        }

        public long ID { get; set; }

        public string Nombre { get; set; }

        public string Codigo { get; set; }

        public string Descripcion { get; set; }

        public string NombreSede { get; set; }

        public long CicloID { get; set; }

        public long SedeID { get; set; }

        public long NivelID { get; set; }

        public long PadreID { get; set; }
    }
}
