-- Base data the program needs to run. The lists of school years, schools, levels and
-- difficulties are seeded by InsertSQL.BASE (src/InsertSQL.cs) on each user's first visit.

-- Profiles, as GlobalParams.ID2Perfil maps them (3 is only a label there and is stored as 2).
INSERT INTO per_perfil (per_id, per_nombre) VALUES
    (1, 'Administrador'),
    (2, 'Profesor');

-- Account states (GlobalParams.ETC2String).
INSERT INTO etc_estado_cuenta (etc_id, etc_nombre) VALUES
    (1, 'Vigente'),
    (2, 'Suspendido');

-- The administrator to log in with: login admin, password admin (usu_password holds the md5).
-- It is user 1, the GlobalParams.UserID default.
INSERT INTO usu_usuario (usu_id, usu_login, usu_password, usu_nombre_1, usu_idioma, per_id, etc_id)
VALUES (1, 'admin', md5('admin'), 'Administrator', 'en-US', 1, 1);
SELECT setval('usu_usuario_usu_id_seq', (SELECT max(usu_id) FROM usu_usuario));

-- The institution: GF_VistaPrevia prints corp_id 1 on the sheets, MT_Corp edits it.
INSERT INTO corp_corporacion (corp_id, corp_nombre, corp_direccion, corp_fono)
VALUES (1, 'Institution', '', '');
SELECT setval('corp_corporacion_corp_id_seq', (SELECT max(corp_id) FROM corp_corporacion));

-- The one settings row (MT_Parametros reads the first): scores 0 to 100, 4 wrong answers cancel
-- a right one (the screen allows 1 or more), grades 1.0 to 7.0 with 4.0 to pass at 60 %, and
-- student ids of 8 digits (2 to 12).
INSERT INTO pg_parametros_generales (pg_id, pg_puntaje_max, pg_puntaje_min, pg_puntaje_div,
    pg_nota_max, pg_nota_min, pg_nota_app, pg_nota_porc, pg_ndec_porc, pg_ndec_nota, pg_ndec_ptje, pg_largo_id)
VALUES (1, 100, 0, 4, 7.0, 1.0, 4.0, 60, 1, 1, 0, 8);
SELECT setval('pg_parametros_generales_pg_id_seq', (SELECT max(pg_id) FROM pg_parametros_generales));
