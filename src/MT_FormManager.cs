/*
 * Keeps one shared MT_FormManager that holds an instance of each MT_ form type in public fields,
 * reached through GetInstance. LoadForms creates the instances and UnLoadForms nulls the fields it
 * lists, so callers must run LoadForms first and again after unloading.
 */
namespace bratelin
{
    public sealed class MT_FormManager
    {
        /// <summary>
        /// Created by the static initializer when the class is first used, so GetInstance always
        /// returns this same object and never returns null.
        /// </summary>
        private static MT_FormManager _instance = new MT_FormManager();

        /// <summary>
        /// These fields stay null until LoadForms runs.
        /// </summary>
        public MT_Usuarios mt_usuarios;
        public MT_Corp mt_corp;
        public MT_Ciclos mt_ciclos;
        public MT_Niveles mt_niveles;
        public MT_Dificultades mt_dificultades;
        public MT_Cursos mt_cursos;
        public MT_BackUp mt_backup;
        public MT_Parametros mt_parametros;
        public MT_Objetivos mt_objetivos;
        public MT_MisCursos mt_miscursos;
        public MT_Alumnos mt_alumnos;
        public MT_PromocionCurso mt_promocioncurso;
        public MT_AdmPreguntas mt_admpreguntas;
        public MT_Tematicas mt_tematicas;
        public MT_ProgressBar mt_progressbar;
        public MT_ConfServidor mt_confservidor;

        public static MT_FormManager GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Every call replaces each field with a new object, so any earlier instances and their
        /// state are dropped.
        /// </summary>
        public void LoadForms()
        {
            mt_usuarios = new MT_Usuarios();
            mt_corp = new MT_Corp();
            mt_ciclos = new MT_Ciclos();
            mt_niveles = new MT_Niveles();
            mt_dificultades = new MT_Dificultades();
            mt_cursos = new MT_Cursos();
            mt_backup = new MT_BackUp();
            mt_parametros = new MT_Parametros();
            mt_objetivos = new MT_Objetivos();
            mt_miscursos = new MT_MisCursos();
            mt_alumnos = new MT_Alumnos();
            mt_promocioncurso = new MT_PromocionCurso();
            mt_admpreguntas = new MT_AdmPreguntas();
            mt_tematicas = new MT_Tematicas();
            mt_progressbar = new MT_ProgressBar();
            mt_confservidor = new MT_ConfServidor();
        }

        /// <summary>
        /// Nulling the fields lets these forms be collected once nothing else refers to them.
        /// </summary>
        public void UnLoadForms()
        {
            mt_usuarios = null;
            mt_corp = null;
            mt_ciclos = null;
            mt_niveles = null;
            mt_dificultades = null;
            mt_cursos = null;
            mt_backup = null;
            mt_parametros = null;
            mt_objetivos = null;
            mt_miscursos = null;
            mt_alumnos = null;
            mt_promocioncurso = null;
            mt_admpreguntas = null;
            mt_tematicas = null;
            mt_confservidor = null;
        }
    }
}
