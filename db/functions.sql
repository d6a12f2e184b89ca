-- Server functions the program calls.

-- unaccent_string(text): the text without accents, so that student searches match "Pérez" when
-- "perez" is typed (mt_alumnos.cs, CR_FilAlumno.cs apply it to lower() of both sides).
CREATE FUNCTION unaccent_string(text) RETURNS text
LANGUAGE sql IMMUTABLE STRICT AS $$
    SELECT translate($1,
        'áàâäãåéèêëíìîïóòôöõúùûüñçýÿÁÀÂÄÃÅÉÈÊËÍÌÎÏÓÒÔÖÕÚÙÛÜÑÇÝ',
        'aaaaaaeeeeiiiiooooouuuuncyyAAAAAAEEEEIIIIOOOOOUUUUNCY');
$$;

-- getmark_aluid(fm_id, alu_id): one row 'preg_id,mark' per question of the form version, in
-- sheet order (CR_Wizard/ResultadoAlumno.cs). The mark of an open question (fp_id 6) is the
-- teacher's points (mp_marca_profe). For the other questions it is the position (pof_pos) of
-- the option marked (ma_marca_alumno), 0 when none was marked, and the positions run together
-- when several were ("13" = options 1 and 3, shown as "A-C" by GlobalParams.Pos2ABC).
CREATE FUNCTION getmark_aluid(p_fm_id int4, p_alu_id int4) RETURNS SETOF text
LANGUAGE sql STABLE AS $$
    SELECT fpf.preg_id || ',' ||
        CASE WHEN p.fp_id = 6 THEN
            coalesce((SELECT max(mp.mp_valor) FROM mp_marca_profe mp
                      WHERE mp.fm_id = fpf.fm_id AND mp.preg_id = fpf.preg_id AND mp.alu_id = p_alu_id), 0)::text
        ELSE
            coalesce((SELECT string_agg(pof.pof_pos::text, '' ORDER BY pof.pof_pos)
                      FROM ma_marca_alumno ma
                      JOIN pof_pos_opcion_form pof
                        ON pof.fm_id = ma.fm_id AND pof.preg_id = ma.preg_id AND pof.op_id = ma.op_id
                      WHERE ma.fm_id = fpf.fm_id AND ma.preg_id = fpf.preg_id AND ma.alu_id = p_alu_id), '0')
        END
    FROM fm_forma_preg_pregunta_frm_formulario fpf
    JOIN preg_pregunta p ON p.preg_id = fpf.preg_id
    WHERE fpf.fm_id = p_fm_id
    ORDER BY fpf.fpf_pos, fpf.preg_id;
$$;

-- getres_alu(fm_id, alu_id, 'pid,pid,..'): the student's result, 0 to 100, over the listed
-- questions that are on the form version (CR_SaveEst.cs). Each question scores as in
-- ResultadoAlumno: an open question its teacher's points, another the value (op_valor, 100 for
-- the key) of the option marked when exactly one was marked, else 0. The result is their plain
-- average; 0 when no listed question is on the version.
CREATE FUNCTION getres_alu(p_fm_id int4, p_alu_id int4, p_pids text) RETURNS float8
LANGUAGE sql STABLE AS $$
    SELECT coalesce(avg(
        CASE WHEN p.fp_id = 6 THEN
            coalesce((SELECT max(mp.mp_valor) FROM mp_marca_profe mp
                      WHERE mp.fm_id = fpf.fm_id AND mp.preg_id = fpf.preg_id AND mp.alu_id = p_alu_id), 0)
        ELSE
            coalesce((SELECT CASE WHEN count(*) = 1 THEN max(o.op_valor) ELSE 0 END
                      FROM ma_marca_alumno ma
                      JOIN op_opcion o ON o.op_id = ma.op_id
                      WHERE ma.fm_id = fpf.fm_id AND ma.preg_id = fpf.preg_id AND ma.alu_id = p_alu_id), 0)
        END), 0)::float8
    FROM fm_forma_preg_pregunta_frm_formulario fpf
    JOIN preg_pregunta p ON p.preg_id = fpf.preg_id
    WHERE fpf.fm_id = p_fm_id
      AND fpf.preg_id = ANY (string_to_array(nullif(replace(p_pids, ' ', ''), ''), ',')::int4[]);
$$;

-- truncate_tables(owner): empties every table before a data-only dump is loaded back
-- (Functions.Restore calls it with 'root', the owner name of the original installations). Here
-- the program's role owns every table of the schema public, so all of them are emptied,
-- whatever name is passed; the sequences start again and the dump sets them.
CREATE FUNCTION truncate_tables(p_owner text) RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
    tables text;
BEGIN
    SELECT string_agg(format('%I.%I', schemaname, tablename), ', ')
      INTO tables
      FROM pg_tables
     WHERE schemaname = 'public';
    IF tables IS NOT NULL THEN
        EXECUTE 'TRUNCATE TABLE ' || tables || ' RESTART IDENTITY';
    END IF;
END;
$$;
