-- Tables of the bratelin database, as the code in src/ reads and writes them.
-- Conventions taken from the code:
--   * Ids are int4. The code casts usu_id and per_id with (int) (Login.cs, Main.cs), and every
--     other id goes through Convert.ToInt64, which takes int4 as well.
--   * Rows the code inserts without an id and reads back with max(id) have a serial id.
--   * Flags and small codes (preg_publica, frm_tipo, activada, op_valor ...) are int4, read with
--     Convert.ToInt32. Scores and grades of pg_parametros_generales are numeric (Convert.ToDecimal).
--   * Images and scanned sheets are bytea (the connection string sets ByteaAsLongVarBinary=1).
--   * Names and texts are text; dates are date (birthdays) or timestamp (the code calls date() on them).
--   * No foreign keys: the code deletes parents and children in its own order (for example
--     MT_Objetivos leaves pob_parentesco_obj rows of deleted objectives), and checks by count
--     itself before deleting what is still in use.
-- Columns read unqualified in joins exist in one table only (for example grp_id and co_id), so
-- keep it that way when adding columns.

-- Users, profiles, account states and per-user preferences ---------------------------------

CREATE TABLE per_perfil (
    per_id      int4 PRIMARY KEY,           -- 1 administrator, 2 teacher, 3 supervisor (GlobalParams.ID2Perfil)
    per_nombre  text NOT NULL
);

CREATE TABLE etc_estado_cuenta (
    etc_id      int4 PRIMARY KEY,           -- 1 active, 2 suspended (GlobalParams.ETC2String)
    etc_nombre  text NOT NULL
);

CREATE TABLE usu_usuario (
    usu_id          serial PRIMARY KEY,
    usu_login       text NOT NULL,
    usu_password    text NOT NULL,          -- md5 hex of the password (Login compares md5(?))
    usu_nombre_1    text,
    usu_nombre_2    text,
    usu_apellido_1  text,
    usu_apellido_2  text,
    usu_sexo        text,                   -- 'M' or 'F'
    usu_idioma      text,                   -- culture name: 'en-US' or 'es-CL'
    usu_email       text,
    usu_natalicio   date,
    per_id          int4 NOT NULL,
    etc_id          int4 NOT NULL DEFAULT 1
);

-- preu_id: 1 scanner advice (RM_Advice), 2 first visit of the main window (Main), 3 print pop-up (GF).
CREATE TABLE preu_preferencias_usuario_usu_usuario (
    usu_id      int4 NOT NULL,
    preu_id     int4 NOT NULL,
    activada    int4 NOT NULL DEFAULT 1
);
CREATE INDEX preu_usu_idx ON preu_preferencias_usuario_usu_usuario (usu_id, preu_id);

-- Institution, schools, school years, levels, courses ---------------------------------------

CREATE TABLE corp_corporacion (
    corp_id         serial PRIMARY KEY,
    corp_nombre     text,
    corp_direccion  text,
    corp_fono       text
);

CREATE TABLE col_colegio (
    col_id          serial PRIMARY KEY,
    col_nombre      text,
    col_direccion   text,
    col_fono        text,
    corp_id         int4
);

CREATE TABLE cl_ciclo (
    cl_id       serial PRIMARY KEY,
    cl_nombre   text,
    cl_descr    text,
    cl_fecha    timestamp DEFAULT now()
);

CREATE TABLE niv_nivel (
    niv_id          serial PRIMARY KEY,
    niv_nombre      text,
    niv_descr       text,
    niv_jerarquia   int4 NOT NULL DEFAULT 0
);

CREATE TABLE cur_curso (
    cur_id          serial PRIMARY KEY,
    cur_nombre      text,
    cur_codigo      text,
    cur_descripcion text,
    col_id          int4,
    cl_id           int4,
    niv_id          int4,
    cur_padre       int4
);

CREATE TABLE usu_usuario_cur_curso (
    usu_id  int4 NOT NULL,
    cur_id  int4 NOT NULL
);
CREATE INDEX usu_cur_idx ON usu_usuario_cur_curso (usu_id, cur_id);

-- Classification: difficulty, topics and objectives (trees of parent/child links) -----------

CREATE TABLE comp_complejidad_pregunta (
    comp_id             serial PRIMARY KEY,
    comp_nombre         text,
    comp_descripcion    text
);

CREATE TABLE clp_clasif_preg (
    clp_id      serial PRIMARY KEY,
    clp_nombre  text,
    clp_descr   text,
    clp_nivel   int4 NOT NULL DEFAULT 0,   -- 0 = root of a user's tree
    usu_id      int4
);

CREATE TABLE pcl_parentesco_clasif (
    pcl_padre   int4 NOT NULL,
    pcl_hijo    int4 NOT NULL
);
CREATE INDEX pcl_padre_idx ON pcl_parentesco_clasif (pcl_padre);
CREATE INDEX pcl_hijo_idx ON pcl_parentesco_clasif (pcl_hijo);

CREATE TABLE obj_objetivo (
    obj_id      serial PRIMARY KEY,
    obj_nombre  text,
    obj_descr   text,
    obj_nivel   int4 NOT NULL DEFAULT 0,   -- 0 = root of a user's tree for one level
    niv_id      int4,
    usu_id      int4
);

CREATE TABLE pob_parentesco_obj (
    pob_padre   int4 NOT NULL,
    pob_hijo    int4 NOT NULL
);
CREATE INDEX pob_padre_idx ON pob_parentesco_obj (pob_padre);
CREATE INDEX pob_hijo_idx ON pob_parentesco_obj (pob_hijo);

-- Questions ----------------------------------------------------------------------------------

CREATE TABLE preg_pregunta (
    preg_id             serial PRIMARY KEY,
    usu_id              int4,
    preg_fecha_creacion timestamp DEFAULT now(),
    preg_publica        int4 NOT NULL DEFAULT 0,
    preg_fijar_pos      int4 NOT NULL DEFAULT 0,
    fp_id               int4,           -- format: number of options shown, 6 = open question (GlobalParams.OpenQID)
    tp_id               int4            -- 1 = question bank test, 2 = answer sheet only
);
CREATE INDEX preg_usu_idx ON preg_pregunta (usu_id);

CREATE TABLE glpr_glosa_pregunta (
    glpr_id     serial PRIMARY KEY,
    glpr_glosa  text,
    preg_id     int4
);
CREATE INDEX glpr_preg_idx ON glpr_glosa_pregunta (preg_id);

CREATE TABLE img_imagen (
    img_id      serial PRIMARY KEY,
    img_file    bytea
);

CREATE TABLE glpr_glosa_pregunta_img_imagen (
    glpr_id int4 NOT NULL,
    img_id  int4 NOT NULL
);
CREATE INDEX glpr_img_idx ON glpr_glosa_pregunta_img_imagen (glpr_id);

CREATE TABLE sc_seccion_comun (
    sc_id       serial PRIMARY KEY,
    sc_glosa    text
);

CREATE TABLE sc_seccion_comun_preg_pregunta (
    sc_id   int4 NOT NULL,
    preg_id int4 NOT NULL
);
CREATE INDEX sc_preg_sc_idx ON sc_seccion_comun_preg_pregunta (sc_id);
CREATE INDEX sc_preg_preg_idx ON sc_seccion_comun_preg_pregunta (preg_id);

CREATE TABLE sc_seccion_comun_img_imagen (
    sc_id   int4 NOT NULL,
    img_id  int4 NOT NULL
);
CREATE INDEX sc_img_idx ON sc_seccion_comun_img_imagen (sc_id);

CREATE TABLE rom_romana (
    rom_id      serial PRIMARY KEY,
    rom_glosa   text,
    preg_id     int4
);
CREATE INDEX rom_preg_idx ON rom_romana (preg_id);

CREATE TABLE rom_romana_img_imagen (
    rom_id  int4 NOT NULL,
    img_id  int4 NOT NULL
);
CREATE INDEX rom_img_idx ON rom_romana_img_imagen (rom_id);

CREATE TABLE op_opcion (
    op_id       serial PRIMARY KEY,
    op_glosa    text,
    op_valor    int4 NOT NULL DEFAULT 0,  -- 100 marks the key, 0 the others
    preg_id     int4
);
CREATE INDEX op_preg_idx ON op_opcion (preg_id);

CREATE TABLE op_opcion_img_imagen (
    op_id   int4 NOT NULL,
    img_id  int4 NOT NULL
);
CREATE INDEX op_img_idx ON op_opcion_img_imagen (op_id);

CREATE TABLE preg_pregunta_clp_clasif_preg (
    preg_id int4 NOT NULL,
    clp_id  int4 NOT NULL
);
CREATE INDEX preg_clp_preg_idx ON preg_pregunta_clp_clasif_preg (preg_id);
CREATE INDEX preg_clp_clp_idx ON preg_pregunta_clp_clasif_preg (clp_id);

CREATE TABLE preg_pregunta_obj_objetivo (
    preg_id int4 NOT NULL,
    obj_id  int4 NOT NULL
);
CREATE INDEX preg_obj_preg_idx ON preg_pregunta_obj_objetivo (preg_id);
CREATE INDEX preg_obj_obj_idx ON preg_pregunta_obj_objetivo (obj_id);

CREATE TABLE preg_pregunta_niv_nivel (
    preg_id int4 NOT NULL,
    niv_id  int4 NOT NULL
);
CREATE INDEX preg_niv_preg_idx ON preg_pregunta_niv_nivel (preg_id);

CREATE TABLE preg_pregunta_comp_complejidad_pregunta (
    preg_id int4 NOT NULL,
    comp_id int4 NOT NULL
);
CREATE INDEX preg_comp_preg_idx ON preg_pregunta_comp_complejidad_pregunta (preg_id);

-- A question listed here is retired.
CREATE TABLE cadpre_caducidad_pregunta (
    preg_id         int4 NOT NULL,
    cadpre_fecha    timestamp DEFAULT now()
);
CREATE INDEX cadpre_preg_idx ON cadpre_caducidad_pregunta (preg_id);

-- Copies of a question (read by mt_AdmPreguntas; nothing writes it yet).
CREATE TABLE cpreg_copia_pregunta (
    padre_id    int4 NOT NULL,
    hijo_id     int4 NOT NULL
);

-- Tests (formularios), their versions (formas), groups and option order -----------------------

CREATE TABLE frm_formulario (
    frm_id          serial PRIMARY KEY,
    frm_nombre      text,
    frm_descr       text,
    frm_fecha_gen   timestamp DEFAULT now(),
    frm_fecha_rend  timestamp,
    usu_id          int4,
    cur_id          int4,
    frm_largo_id    int4,                   -- digits of the student id on the sheet, 2..12
    frm_info_corp   int4 NOT NULL DEFAULT 0,
    frm_tipo        int4                    -- 1 question bank test, 2 answer sheet only
);
CREATE INDEX frm_usu_idx ON frm_formulario (usu_id);

CREATE TABLE grp_grupo_preg (
    grp_id      serial PRIMARY KEY,
    grp_nombre  text,
    grp_descr   text
);

CREATE TABLE preg_pregunta_frm_formulario (
    preg_id int4 NOT NULL,
    frm_id  int4 NOT NULL,
    grp_id  int4
);
CREATE INDEX preg_frm_frm_idx ON preg_pregunta_frm_formulario (frm_id);

CREATE TABLE fm_forma (
    fm_id       serial PRIMARY KEY,
    frm_id      int4,
    fm_nombre   text,
    fm_descr    text
);
CREATE INDEX fm_frm_idx ON fm_forma (frm_id);

CREATE TABLE fm_forma_preg_pregunta_frm_formulario (
    fm_id   int4 NOT NULL,
    preg_id int4 NOT NULL,
    frm_id  int4 NOT NULL,
    fpf_pos int4                            -- 1-based position of the question in the version
);
CREATE INDEX fpf_fm_idx ON fm_forma_preg_pregunta_frm_formulario (fm_id, preg_id);

CREATE TABLE pof_pos_opcion_form (
    op_id   int4 NOT NULL,
    fm_id   int4 NOT NULL,
    preg_id int4 NOT NULL,
    frm_id  int4 NOT NULL,
    pof_pos int4                            -- 1-based position of the option in the version
);
CREATE INDEX pof_fm_idx ON pof_pos_opcion_form (fm_id, preg_id);

-- Students, answered sheets, marks ----------------------------------------------------------------

CREATE TABLE alu_alumno (
    alu_id              serial PRIMARY KEY,
    alu_identificador   int8,               -- up to 12 digits (pg_largo_id)
    alu_nombre_1        text,
    alu_nombre_2        text,
    alu_apellido_1      text,
    alu_apellido_2      text,
    alu_sexo            text,               -- 'M' or 'F'
    alu_natalicio       date
);
CREATE INDEX alu_ident_idx ON alu_alumno (alu_identificador);

CREATE TABLE fm_forma_alu_alumno (
    fm_id   int4 NOT NULL,
    alu_id  int4 NOT NULL
);
CREATE INDEX fm_alu_idx ON fm_forma_alu_alumno (fm_id, alu_id);

CREATE TABLE rpimg_respaldo_imagen (
    rpimg_id    serial PRIMARY KEY,
    fm_id       int4,
    alu_id      int4,
    rpimg_file  bytea                       -- the scanned sheet (jpg)
);
CREATE INDEX rpimg_fm_alu_idx ON rpimg_respaldo_imagen (fm_id, alu_id);

-- One row per option the student marked; an omitted question has no row.
CREATE TABLE ma_marca_alumno (
    fm_id   int4 NOT NULL,
    frm_id  int4 NOT NULL,
    preg_id int4 NOT NULL,
    alu_id  int4 NOT NULL,
    op_id   int4 NOT NULL
);
CREATE INDEX ma_fm_alu_idx ON ma_marca_alumno (fm_id, alu_id);

-- Points the teacher gave on an open question (0..100).
CREATE TABLE mp_marca_profe (
    fm_id       int4 NOT NULL,
    frm_id      int4 NOT NULL,
    preg_id     int4 NOT NULL,
    alu_id      int4 NOT NULL,
    mp_valor    int4 NOT NULL DEFAULT 0
);
CREATE INDEX mp_fm_alu_idx ON mp_marca_profe (fm_id, alu_id);

-- Corrections and weights (percentages) ----------------------------------------------------------

CREATE TABLE co_correccion (
    co_id       serial PRIMARY KEY,
    frm_id      int4,
    usu_id      int4,
    co_fecha    timestamp DEFAULT now(),
    co_modo_avg int4 NOT NULL DEFAULT 0    -- 1 = plain average, no weights stored
);

CREATE TABLE pg_ponderacion_grupo (
    grp_id          int4 NOT NULL,
    co_id           int4 NOT NULL,
    pg_ponderacion  int4
);

CREATE TABLE pp_ponderacion_preg (
    frm_id          int4 NOT NULL,
    co_id           int4 NOT NULL,
    preg_id         int4 NOT NULL,
    pp_ponderacion  int4
);

-- General parameters: score and grade scales, decimals shown, digits of the student id --------

CREATE TABLE pg_parametros_generales (
    pg_id           serial PRIMARY KEY,
    pg_puntaje_max  numeric,
    pg_puntaje_min  numeric,
    pg_puntaje_div  numeric,                -- wrong answers that cancel one right answer (0 = none)
    pg_nota_max     numeric,
    pg_nota_min     numeric,
    pg_nota_app     numeric,                -- pass grade
    pg_nota_porc    numeric,                -- percentage of the score needed to pass
    pg_ndec_porc    int4,
    pg_ndec_nota    int4,
    pg_ndec_ptje    int4,
    pg_largo_id     int4                    -- 2..12
);
