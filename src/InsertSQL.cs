namespace bratelin
{
    /// <summary>
    /// Seed SQL that Main runs inside its transaction on each user's first visit of the main
    /// window (Main.cs). It has no user id and runs once per user, so every insert fills a list
    /// only while that list is empty: a second run changes nothing.
    /// </summary>
    static class InsertSQL
    {
        /// <summary>
        /// The lists the screens start from: a school year, a school of the institution
        /// (corp_id 1), the grade levels and the difficulties.
        /// </summary>
        public static string BASE =
            "insert into cl_ciclo (cl_nombre,cl_descr,cl_fecha) " +
            "select to_char(now(),'YYYY'),'',now() where not exists (select 1 from cl_ciclo); " +

            "insert into col_colegio (col_nombre,col_direccion,col_fono,corp_id) " +
            "select 'Main campus','','',1 where not exists (select 1 from col_colegio); " +

            "insert into niv_nivel (niv_nombre,niv_descr,niv_jerarquia) " +
            "select 'Grade ' || n,'',n - 1 from generate_series(1,12) n " +
            "where not exists (select 1 from niv_nivel) order by n; " +

            "insert into comp_complejidad_pregunta (comp_nombre,comp_descripcion) " +
            "select d.nombre,'' from (values (1,'Easy'),(2,'Medium'),(3,'Hard')) d(orden,nombre) " +
            "where not exists (select 1 from comp_complejidad_pregunta) order by d.orden;";
    }
}
