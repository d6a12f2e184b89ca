/*
 * Drives the maintenance screens through their real user interface and checks the results directly
 * in the test database. Open sets the administrator as current user, shows Main, clicks File >
 * Preferences and selects the screen in the Preferences list. Leave closes Preferences again.
 * Modal windows are answered through the Modal queue, and each answer is queued before the click
 * that opens its window. Rows are seeded and read back through TestDb. Reflection reaches private
 * controls and event handlers. The Main_FormManager and MT_FormManager singletons keep the same
 * screen instances from one test to the next, so each test reuses screens an earlier test may have
 * left in any state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace bratelin.Tests
{
    /// <summary>
    /// The maintenance jobs, each run from Main's File > Preferences on the screen MT_FormManager made.
    /// </summary>
    public class MTTests
    {
        /// <summary>
        /// Covers instance members of any visibility, so the designer's private controls and
        /// private event handlers can be reached; static members are not matched.
        /// </summary>
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Looks the field up by name on the object's runtime type. A wrong name gives a null
        /// FieldInfo and so a NullReferenceException; a wrong T gives an InvalidCastException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, All).GetValue(owner);
        }

        private static void Click(Form screen, string button)
        {
            // PerformClick runs the button's Click handlers synchronously and does nothing when
            // the button cannot be selected, for example when it is disabled or hidden.
            Field<Button>(screen, button).PerformClick();
            // Pumps pending messages so work the handler posted has run before the test reads the
            // database.
            Application.DoEvents();
        }

        /// <summary>A click on a check box: it toggles, then its Click handlers run.</summary>
        private static void ClickBox(CheckBox ck)
        {
            // OnClick is protected, hence the reflection. Setting Checked would raise only
            // CheckedChanged, while this path also runs the Click handlers that open the pickers.
            typeof(CheckBox).GetMethod("OnClick", All).Invoke(ck, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>
        /// The next modal window of type T: fill it, then it closes with OK. Until such a window is open
        /// the answer waits at the end of the queue.
        /// </summary>
        private static void AnswerOk<T>(Action<T> fill, bool later = false) where T : Form
        {
            // The form passed to the callback is ignored; the window is found among the open forms
            // instead.
            Modal.Answer(f =>
            {
                // Only a window shown with ShowDialog has Modal set, and it must also be visible.
                T pop = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Modal && x.Visible);
                // No such window is open yet, so the same answer is queued again behind any others
                // and retried later.
                if (pop == null)
                    AnswerOk(fill, later);
                else if (later)
                    // filling opens further modal windows: do it once this answer has returned
                    pop.BeginInvoke((MethodInvoker)delegate { fill(pop); pop.DialogResult = DialogResult.OK; });
                else
                {
                    fill(pop);
                    // Setting DialogResult on a modal window closes it and makes its ShowDialog
                    // call return OK.
                    pop.DialogResult = DialogResult.OK;
                }
            });
        }

        /// <summary>
        /// Keeps the first 8 hex digits of a new GUID, so "cl" becomes a 10-character name such as
        /// cl3f9a1c07. This avoids clashes with rows left by earlier runs.
        /// </summary>
        private static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static long AdminID()
        {
            // Runs before the query; tests that repoint the configuration call it again in their
            // finally blocks.
            TestDb.Use();
            // TestDb.Count returns the first column of the first row, so here it yields the id
            // rather than a count.
            return TestDb.Count("select usu_id from usu_usuario where usu_login = 'admin'");
        }

        /// <summary>
        /// Shows Main as the administrator, clicks File > Preferences and picks the screen of type T
        /// in the Preferences list.
        /// </summary>
        private static T Open<T>() where T : Form
        {
            // Set before the screens are opened, so screens that filter by user, such as topics,
            // objectives and my courses, work on the administrator's rows.
            GlobalParams.UserID = AdminID();
            // Drops answers left unused by an earlier test, so they cannot close this test's
            // windows.
            Modal.Clear();
            Main_FormManager fm = Main_FormManager.GetInstance();
            // The forms are created only on the first call; later tests get the same Main and
            // Preferences instances.
            if (fm.main == null)
                fm.LoadForms();
            fm.main.Show();
            Application.DoEvents();
            MenuStrip menu = Field<MenuStrip>(fm.main, "ms_top");
            ((ToolStripMenuItem)menu.Items[0]).DropDownItems[0].PerformClick();
            Application.DoEvents();

            Preferences pref = fm.preferences;
            Assert.True(pref.Visible);
            // Opening Preferences hides Main.
            Assert.False(fm.main.Visible);
            // The Preferences list items carry their screen instance as Tag. First throws if no
            // listed screen is of type T.
            ListViewItem item = pref.lvw_menu.Items.Cast<ListViewItem>().First(i => i.Tag is T);
            // Selecting the item makes Preferences show that screen, which is checked just below.
            item.Selected = true;
            Application.DoEvents();
            T screen = (T)item.Tag;
            Assert.True(screen.Visible);
            return screen;
        }

        /// <summary>Leaves Preferences, which shows Main again, then hides Main.</summary>
        private static void Leave()
        {
            Main_FormManager fm = Main_FormManager.GetInstance();
            // Closing Preferences brings Main back, as the asserts show. Main is then hidden so
            // the next Open starts from the same state.
            fm.preferences.Close();
            Application.DoEvents();
            Assert.False(fm.preferences.Visible);
            Assert.True(fm.main.Visible);
            fm.main.Hide();
            Modal.Clear();
        }

        private static void Select(ComboBox cb, long id)
        {
            // Matches on CboxID.Value, not on position. If several items match, the last one wins;
            // if none matches, the selection is left as it was.
            for (int i = 0; i < cb.Items.Count; i++)
                if (((CboxID)cb.Items[i]).Value == id)
                    cb.SelectedIndex = i;
            // Lets the screen react to the new choice, for example reload its lists, before the
            // test continues.
            Application.DoEvents();
        }

        private static long NewCycle()
        {
            string name = Unique("cl");
            // Writes straight to the table; the unique name is then used to read back the
            // generated id.
            TestDb.Exec("insert into cl_ciclo (cl_nombre, cl_fecha) values (?, now())", name);
            return TestDb.Count("select cl_id from cl_ciclo where cl_nombre = ?", name);
        }

        private static long NewCampus()
        {
            string name = Unique("col");
            // Attaches the campus to the corporation with the highest corp_id.
            TestDb.Exec("insert into col_colegio (col_nombre, corp_id) values (?, (select max(corp_id) from corp_corporacion))", name);
            return TestDb.Count("select col_id from col_colegio where col_nombre = ?", name);
        }

        private static long NewLevel()
        {
            string name = Unique("niv");
            // Every level made here gets hierarchy 99.
            TestDb.Exec("insert into niv_nivel (niv_nombre, niv_descr, niv_jerarquia) values (?, '', 99)", name);
            return TestDb.Count("select niv_id from niv_nivel where niv_nombre = ?", name);
        }

        private static long NewCourse(long cycle, long campus, long level)
        {
            string name = Unique("cur");
            // Ties the course to the given cycle, campus and level. The ids are passed as int
            // parameters.
            TestDb.Exec("insert into cur_curso (cur_nombre, cur_codigo, cur_descripcion, cl_id, col_id, niv_id) values (?, 'C', '', ?, ?, ?)", name, (int)cycle, (int)campus, (int)level);
            return TestDb.Count("select cur_id from cur_curso where cur_nombre = ?", name);
        }

        [Fact]
        public void UsersModifyWritesTheUserAndAddShowsTheEditionLimit()
        {
            MT_Usuarios screen = Open<MT_Usuarios>();
            long admin = AdminID();
            string mail = Unique("m") + "@example.org";

            // Pressing Add shows a message containing the edition-limit text rather than the user
            // window. The answer is queued first, because the click does not return while the
            // window is open.
            AnswerOk<ClickOKMsg>(m => Assert.Contains(GEN_Locale.MT_USUARIOS_LIMIT_VER_MAIN_1, m.lb_main.Text));
            Click(screen, "bt_add");

            // Selects the administrator's row by the Usuario in its Tag; Modify then edits that
            // user.
            screen.lvw_list.Items.Cast<ListViewItem>().First(i => ((Usuario)i.Tag).ID == admin).Selected = true;
            AnswerOk<MT_UsuariosPop>(p => p.tx_email.Text = mail);
            Click(screen, "bt_mod");
            Assert.Equal(mail, TestDb.Scalar("select usu_email from usu_usuario where usu_id = ?", (int)admin));
            Leave();
        }

        [Fact]
        public void CorporateDataSavesAsTypedAndCampusesAreAddedAndDeleted()
        {
            MT_Corp screen = Open<MT_Corp>();
            string corp = Unique("corp");
            // Nothing is clicked: changing the text alone stores the corporation name, which the
            // next line checks.
            Field<TextBox>(screen, "tx_nombre").Text = corp;
            Assert.Equal(1, TestDb.Count("select count(*) from corp_corporacion where corp_nombre = ?", corp));

            string campus = Unique("sede");
            AnswerOk<MT_CorpPop>(p => { p.tx_nombre.Text = campus; p.tx_direccion.Text = "Calle 1"; p.tx_fono.Text = "555"; });
            Click(screen, "bt_add");
            // The address typed in the window reaches col_direccion.
            Assert.Equal("Calle 1", TestDb.Scalar("select col_direccion from col_colegio where col_nombre = ?", campus));

            // the new campus is selected: delete it
            Click(screen, "bt_del");
            // The campus row is gone from the table.
            Assert.Equal(0, TestDb.Count("select count(*) from col_colegio where col_nombre = ?", campus));
            Leave();
        }

        [Fact]
        public void CyclesAreAddedModifiedAndDeletedAndTheCourseScreensSeeThem()
        {
            MT_Ciclos screen = Open<MT_Ciclos>();
            string name = Unique("ciclo");
            AnswerOk<MT_CiclosPop>(p => { p.tx_nombre.Text = name; p.tx_descr.Text = "d1"; });
            Click(screen, "bt_add");
            // Looks up the id of the cycle just added through the window.
            long id = TestDb.Count("select cl_id from cl_ciclo where cl_nombre = ?", name);
            Assert.True(id > 0);
            // The course screen's cycle list already contains the new cycle, so the screens share
            // the added data.
            Assert.Contains(Field<ComboBox>(MT_FormManager.GetInstance().mt_cursos, "cb_ciclo").Items.Cast<CboxID>(), c => c.Value == id);

            // Modify works on the cycle just added, which stays selected after Add.
            AnswerOk<MT_CiclosPop>(p => p.tx_descr.Text = "d2");
            Click(screen, "bt_mod");
            Assert.Equal("d2", TestDb.Scalar("select cl_descr from cl_ciclo where cl_id = ?", (int)id));

            Click(screen, "bt_del");
            // The same selected cycle is then deleted.
            Assert.Equal(0, TestDb.Count("select count(*) from cl_ciclo where cl_id = ?", (int)id));
            Leave();
        }

        [Fact]
        public void CycleCampusAndCourseDeletesAreRefusedWhileInUse()
        {
            long cycle = NewCycle(), campus = NewCampus(), level = NewLevel();
            long course = NewCourse(cycle, campus, level);
            // A form that uses the course makes the course, and with it its cycle and campus,
            // count as in use.
            TestDb.Exec("insert into frm_formulario (cur_id) values (?)", (int)course);

            MT_Ciclos ciclos = Open<MT_Ciclos>();
            // The list item's Tag converts to the cycle id as text, which identifies the row.
            ciclos.lvw_list.Items.Cast<ListViewItem>().First(i => i.Tag.ToString() == cycle.ToString()).Selected = true;
            AnswerOk<ClickOKMsg>(m => Assert.Equal(GEN_Locale.MT_CICLOS_DELWARNING, m.lb_main.Text));
            Click(ciclos, "bt_del");
            // After the warning is acknowledged the cycle is still there.
            Assert.Equal(1, TestDb.Count("select count(*) from cl_ciclo where cl_id = ?", (int)cycle));

            // Muestra switches Preferences to a screen directly, without selecting it in the list.
            MT_Corp corp = (MT_Corp)MT_FormManager.GetInstance().mt_corp;
            Main_FormManager.GetInstance().preferences.Muestra(corp);
            corp.lvw_list.Items.Cast<ListViewItem>().First(i => i.Tag.ToString() == campus.ToString()).Selected = true;
            AnswerOk<ClickOKMsg>(m => Assert.Equal(GEN_Locale.MT_SEDE_DELWARNING, m.lb_main.Text));
            Click(corp, "bt_del");
            // The campus likewise survives its refused delete.
            Assert.Equal(1, TestDb.Count("select count(*) from col_colegio where col_id = ?", (int)campus));

            MT_Cursos cursos = MT_FormManager.GetInstance().mt_cursos;
            Main_FormManager.GetInstance().preferences.Muestra(cursos);
            Select(Field<ComboBox>(cursos, "cb_ciclo"), cycle);
            Select(Field<ComboBox>(cursos, "cb_sede"), campus);
            // The cycle and campus were just created and hold only the seeded course, so the first
            // list item is that course.
            cursos.lvw_list.Items[0].Selected = true;
            AnswerOk<ClickOKMsg>(m => Assert.Equal(GEN_Locale.MT_CURSO_DELWARNING, m.lb_main.Text));
            Click(cursos, "bt_del");
            // The course likewise survives its refused delete.
            Assert.Equal(1, TestDb.Count("select count(*) from cur_curso where cur_id = ?", (int)course));
            Leave();
        }

        [Fact]
        public void LevelsAreAddedWithTheirPositionAsHierarchy()
        {
            MT_Niveles screen = Open<MT_Niveles>();
            string name = Unique("nivel");
            // With nothing selected, the new level is added at the end of the list.
            screen.lvw_list.SelectedItems.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = false);
            AnswerOk<MT_NivelesPop>(p => { p.tx_nombre.Text = name; p.tx_descr.Text = "desc"; });
            Click(screen, "bt_add");
            // The hierarchy stored equals the level's position. With 5 items after the add, the
            // new level is last at index 4 and gets niv_jerarquia 4.
            Assert.Equal(screen.lvw_list.Items.Count - 1, TestDb.Count("select niv_jerarquia from niv_nivel where niv_nombre = ?", name));
            Leave();
        }

        [Fact]
        public void DifficultiesAreAdded()
        {
            MT_Dificultades screen = Open<MT_Dificultades>();
            string name = Unique("dif");
            AnswerOk<MT_DificultadesPop>(p => { p.tx_nombre.Text = name; p.tx_descr.Text = "hard"; });
            Click(screen, "bt_add");
            // The description typed in the window is stored as comp_descripcion.
            Assert.Equal("hard", TestDb.Scalar("select comp_descripcion from comp_complejidad_pregunta where comp_nombre = ?", name));
            Leave();
        }

        [Fact]
        public void CoursesAreAddedAndACourseWithoutCampusIsUpdated()
        {
            long cycle = NewCycle(), campus = NewCampus(), level = NewLevel();
            MT_Cursos screen = Open<MT_Cursos>();
            // The course screen's cycle and campus choices decide where a new course goes; the
            // level comes from the window's own list.
            Select(Field<ComboBox>(screen, "cb_ciclo"), cycle);
            Select(Field<ComboBox>(screen, "cb_sede"), campus);
            string name = Unique("curso");
            AnswerOk<MT_CursosPop>(p => { p.tx_nombre.Text = name; p.tx_codigo.Text = "1A"; Select(p.cb_nivel, level); });
            Click(screen, "bt_add");
            // Exactly one course exists with this name and the chosen cycle, campus and level.
            Assert.Equal(1, TestDb.Count("select count(*) from cur_curso where cur_nombre = ? and cl_id = ? and col_id = ? and niv_id = ?", name, (int)cycle, (int)campus, (int)level));

            // with no campus to choose, the update writes col_id = null (the slip wrote cur_padre twice)
            ((Curso)screen.lvw_list.SelectedItems[0].Tag).SedeID = 0;
            // Clearing the main screen's campus list while the window is open means the update
            // finds no campus to write.
            AnswerOk<MT_CursosPop>(p => { p.tx_codigo.Text = "1B"; Field<ComboBox>(screen, "cb_sede").Items.Clear(); });
            Click(screen, "bt_mod");
            // The code was updated and col_id is now null.
            Assert.Equal(1, TestDb.Count("select count(*) from cur_curso where cur_nombre = ? and cur_codigo = '1B' and col_id is null", name));
            Leave();
        }

        [Fact]
        public void MyCoursesAssignsTheChosenCourseToTheUser()
        {
            long cycle = NewCycle(), campus = NewCampus(), level = NewLevel();
            long course = NewCourse(cycle, campus, level);
            MT_MisCursos screen = Open<MT_MisCursos>();
            Select(Field<ComboBox>(screen, "cb_ciclo"), cycle);
            Select(Field<ComboBox>(screen, "cb_sede"), campus);
            // The window lists the courses of the chosen cycle and campus; selecting the seeded
            // one and pressing OK assigns it.
            AnswerOk<MT_MisCursosPop>(p => p.lvw_list.Items.Cast<ListViewItem>().First(i => i.Tag.ToString() == course.ToString()).Selected = true);
            Click(screen, "bt_add");
            // The assignment is stored as a user–course link for the administrator.
            Assert.Equal(1, TestDb.Count("select count(*) from usu_usuario_cur_curso where usu_id = ? and cur_id = ?", (int)AdminID(), (int)course));
            Leave();
        }

        [Fact]
        public void PromotionCopiesCoursesToTheNextLevelAndSkipsTheTopLevel()
        {
            long from = NewCycle(), to = NewCycle(), campus = NewCampus();
            // The low level is created before the top level; the course on the low level is
            // expected to be copied onto the top level.
            long low = NewLevel(), top = NewLevel();
            long course = NewCourse(from, campus, low);
            long topCourse = NewCourse(from, campus, top);
            MT_PromocionCurso screen = Open<MT_PromocionCurso>();
            Select(Field<ComboBox>(screen, "cb_cicloini"), from);
            Select(Field<ComboBox>(screen, "cb_ciclofin"), to);
            // Both source courses are ticked; only one copy is expected.
            foreach (ListViewItem i in screen.lvw_listorg.Items)
                i.Checked = true;
            Click(screen, "bt_promover");
            // The copy lands in the target cycle, on the top level and the same campus, with
            // cur_padre pointing at its source course.
            Assert.Equal(1, TestDb.Count("select count(*) from cur_curso where cl_id = ? and cur_padre = ? and niv_id = ? and col_id = ?", (int)to, (int)course, (int)top, (int)campus));
            // The course on the top level gets no copy.
            Assert.Equal(0, TestDb.Count("select count(*) from cur_curso where cur_padre = ?", (int)topCourse));

            // a second promotion does not copy the course again
            Click(screen, "bt_promover");
            // Still one copy: a course that already has a copy is not copied again.
            Assert.Equal(1, TestDb.Count("select count(*) from cur_curso where cur_padre = ?", (int)course));
            Leave();
        }

        [Fact]
        public void TopicsAreAddedForTheUser()
        {
            MT_Tematicas screen = Open<MT_Tematicas>();
            string name = Unique("tema");
            AnswerOk<MT_TematicasPop>(p => { p.tx_nombre.Text = name; p.tx_descr.Text = "t"; });
            Click(screen, "bt_add");
            // The topic is stored under the administrator's user id.
            Assert.Equal(1, TestDb.Count("select count(*) from clp_clasif_preg where clp_nombre = ? and usu_id = ?", name, (int)AdminID()));

            // one with a question is deleted only past the warning
            TestDb.Exec("insert into preg_pregunta_clp_clasif_preg (preg_id, clp_id) select 0, clp_id from clp_clasif_preg where clp_nombre = ?", name);
            TreeNode node = screen.tv_pond.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            // Calls the private mouse handler with a point just inside the node's bounds, as a
            // left click there would, so the topic becomes the marked node.
            screen.GetType().GetMethod("tv_pond_MouseClick", All).Invoke(screen, new object[] { screen.tv_pond, new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.Left + 2, node.Bounds.Top + 2, 0) });
            // Cancels the warning that deleting a topic in use raises, so the delete does not go
            // ahead.
            Modal.Answer(DialogResult.Cancel);
            Click(screen, "bt_del");
            // The topic is still there.
            Assert.Equal(1, TestDb.Count("select count(*) from clp_clasif_preg where clp_nombre = ?", name));

            // so is one whose question is its child's
            AnswerOk<MT_TematicasPop>(p => { p.tx_nombre.Text = name + " child"; p.tx_descr.Text = "t"; });
            Click(screen, "bt_add");
            // Moves the question link from the parent topic to the child just added.
            TestDb.Exec("update preg_pregunta_clp_clasif_preg set clp_id = (select clp_id from clp_clasif_preg where clp_nombre = ?) where clp_id = (select clp_id from clp_clasif_preg where clp_nombre = ?)", name + " child", name);
            Modal.Answer(DialogResult.Cancel);
            Click(screen, "bt_del");
            // Deleting the parent still warns and is cancelled, so the parent stays.
            Assert.Equal(1, TestDb.Count("select count(*) from clp_clasif_preg where clp_nombre = ?", name));
            Leave();
        }

        [Fact]
        public void ObjectivesAreAddedForTheUserAndLevel()
        {
            long level = NewLevel(), other = NewLevel();
            // a question linked to an objective of the other level
            long linked = TestDb.Count("insert into obj_objetivo (obj_nombre, niv_id, usu_id) values ('linked', ?, ?) returning obj_id", (int)other, (int)AdminID());
            // Links question 0 to the other level's objective; the next steps check that this link
            // survives.
            TestDb.Exec("insert into preg_pregunta_obj_objetivo (preg_id, obj_id) values (0, ?)", (int)linked);
            MT_Objetivos screen = Open<MT_Objetivos>();
            TreeView tree = Field<TreeView>(screen, "tv_pond");
            // Marks a node the same way as the topics test: the private mouse handler is called
            // with a point inside the node.
            Action<TreeNode> mark = n => screen.GetType().GetMethod("tv_pond_MouseClick", All).Invoke(screen, new object[] { tree, new MouseEventArgs(MouseButtons.Left, 1, n.Bounds.Left + 2, n.Bounds.Top + 2, 0) });

            // marked on the other level, then the level changes: the new objective is that level's
            Select(Field<ComboBox>(screen, "cb_nivel"), other);
            mark(tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "linked"));
            // Switching the level after marking decides the new objective's level, whatever node
            // was marked before.
            Select(Field<ComboBox>(screen, "cb_nivel"), level);
            string name = Unique("obj");
            AnswerOk<MT_ObjetivosPop>(p => { p.tx_nombre.Text = name; p.tx_descr.Text = "o"; });
            Click(screen, "bt_add");
            // The new objective belongs to the administrator and to the level now selected.
            Assert.Equal(1, TestDb.Count("select count(*) from obj_objetivo where obj_nombre = ? and usu_id = ? and niv_id = ?", name, (int)AdminID(), (int)level));
            long parent = TestDb.Count("select obj_id from obj_objetivo where obj_nombre = ?", name);
            // saving this level keeps the other level's question links
            Assert.Equal(1, TestDb.Count("select count(*) from preg_pregunta_obj_objetivo where obj_id = ?", (int)linked));

            // one added under the node marked on this level
            mark(tree.Nodes.Cast<TreeNode>().Single(n => n.Text == name));
            AnswerOk<MT_ObjetivosPop>(p => { p.tx_nombre.Text = name + " child"; p.tx_descr.Text = "o"; });
            Click(screen, "bt_add");
            // The child is linked under the marked parent in pob_parentesco_obj, on the same
            // level.
            Assert.Equal(1, TestDb.Count("select count(*) from pob_parentesco_obj p join obj_objetivo o on o.obj_id = p.pob_hijo where p.pob_padre = ? and o.obj_nombre = ? and o.niv_id = ?", (int)parent, name + " child", (int)level));

            // the parent goes only past the warning once its child has a question
            TestDb.Exec("insert into preg_pregunta_obj_objetivo (preg_id, obj_id) select 0, obj_id from obj_objetivo where obj_nombre = ?", name + " child");
            Modal.Answer(DialogResult.Cancel);
            Click(screen, "bt_del");
            // The parent is still there after the cancelled warning.
            Assert.Equal(1, TestDb.Count("select count(*) from obj_objetivo where obj_id = ?", (int)parent));
            Leave();
        }

        [Fact]
        public void StudentsAreAddedSearchedModifiedAndDeleted()
        {
            // Random.Next excludes its upper bound, so identifiers run from 900000000001 to
            // 900000099999998. They are too large for an int and stay long in the queries.
            long ident = 900000000000 + new Random().Next(1, 99999999);
            MT_Alumnos screen = Open<MT_Alumnos>();
            AnswerOk<MT_AlumnosPop>(p => { p.nud_identificador.Value = ident; p.tx_n1.Text = "Ana"; p.tx_a1.Text = "Rojas"; p.cb_sexo.SelectedIndex = 1; p.dt_natalicio.Value = new DateTime(2001, 2, 3); });
            Click(screen, "bt_add");
            // The first surname typed is stored as alu_apellido_1.
            Assert.Equal("Rojas", TestDb.Scalar("select alu_apellido_1 from alu_alumno where alu_identificador = ?", ident));

            // adding the same identifier again is refused
            AnswerOk<MT_AlumnosPop>(p => { p.nud_identificador.Value = ident; p.tx_n1.Text = "Otra"; });
            // Two answers are queued: the student window first, then the repeated-identifier
            // message it triggers.
            AnswerOk<ClickOKMsg>(m => Assert.Equal(GEN_Locale.MT_ALUMNOS_WAR_IDREPETIDO, m.lb_main.Text));
            Click(screen, "bt_add");
            // Still one student with this identifier.
            Assert.Equal(1, TestDb.Count("select count(*) from alu_alumno where alu_identificador = ?", ident));

            // outer spaces add no test: an empty word matches no one, a spaced identifier is trimmed
            TestDb.Exec("insert into alu_alumno (alu_identificador, alu_nombre_1) values (?, 'Otro')", ident + 1);
            Field<TextBox>(screen, "tx_id").Text = "";
            Field<TextBox>(screen, "tx_nombre").Text = "rojas ";
            Click(screen, "bt_search");
            // The surname search does not list that student.
            Assert.DoesNotContain(screen.lvw_list.Items.Cast<ListViewItem>(), i => i.Text == (ident + 1).ToString());
            // The leading space is trimmed, so the identifier search finds the student.
            Field<TextBox>(screen, "tx_id").Text = " " + ident;
            Click(screen, "bt_search");
            ListViewItem found = screen.lvw_list.Items.Cast<ListViewItem>().First(i => i.Text == ident.ToString());
            found.Selected = true;
            AnswerOk<MT_AlumnosPop>(p => p.tx_a2.Text = "Soto");
            Click(screen, "bt_mod");
            // The second surname typed is stored as alu_apellido_2.
            Assert.Equal("Soto", TestDb.Scalar("select alu_apellido_2 from alu_alumno where alu_identificador = ?", ident));

            Click(screen, "bt_del");
            // The student row is gone.
            Assert.Equal(0, TestDb.Count("select count(*) from alu_alumno where alu_identificador = ?", ident));
            Leave();
        }

        [Fact]
        public void ImportReadsTheMappedColumnsLogsTheBadRowAndSavesTheRest()
        {
            long ident = 800000000000 + new Random().Next(1, 99999999);
            string csv = Path.Combine(Path.GetTempPath(), Unique("alu") + ".csv");
            // Two rows in the Windows-1252 code page; the second has a non-numeric identifier and
            // should fail.
            File.WriteAllText(csv, ident + ";Luis;Perez;M\r\nbad;Eva;Diaz;F\r\n", System.Text.Encoding.GetEncoding(1252));
            MT_Alumnos screen = Open<MT_Alumnos>();
            MT_AlumnosImport_Log log = null;

            // the file dialog: type the file name and open it
            Modal.Answer(f =>
            {
                // Types the path into the dialog's last combo box and presses its button labelled
                // Open.
                f.Controls.Cast<Control>().Last(c => c.GetType() == typeof(ComboBox)).Text = csv;
                f.Controls.Cast<Control>().OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
            // the import window: semicolon separator, columns mapped to identifier, first name, first surname and sex
            AnswerOk<MT_AlumnosImport>(imp =>
            {
                imp.ck_semicolon.Checked = true;
                // Field codes for identifier, first name, first surname and sex, assigned to CSV
                // columns 0 to 3 in that order.
                int[] fields = { 1, 2, 4, 6 };
                for (int c = 0; c < fields.Length; c++)
                {
                    int field = fields[c];
                    // Each column click opens the column chooser, so its answer is queued first. M
                    // and F give the values the sex column uses.
                    AnswerOk<MT_AlumnosImport_SelColumn>(s => { s.ColumnSelID = field; s.ColumnName = field.ToString(); s.Male = "M"; s.Female = "F"; });
                    typeof(MT_AlumnosImport).GetMethod("lvw_list_ColumnClick", All).Invoke(imp, new object[] { imp.lvw_list, new ColumnClickEventArgs(c) });
                }
                // OK becomes available once the columns are mapped.
                Assert.True(imp.bt_ok.Enabled);
                // Captures the log window when it opens, for the checks below.
                AnswerOk<MT_AlumnosImport_Log>(l => log = l);
            }, true);
            Click(screen, "bt_importar");
            // The log window opens only after the posted fill runs, so messages are pumped for up
            // to 200 × 50 ms, about 10 seconds, until it appears.
            for (int i = 0; i < 200 && log == null; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }

            Assert.NotNull(log);
            // The log reports two rows read and one failed.
            Assert.Equal("2", log.tx_tot.Text);
            Assert.Equal("1", log.tx_fail.Text);
            // The good row is saved with the mapped name, surname and sex.
            Assert.Equal(1, TestDb.Count("select count(*) from alu_alumno where alu_identificador = ? and alu_nombre_1 = 'Luis' and alu_apellido_1 = 'Perez' and alu_sexo = 'M'", ident));
            // The log file, read back as Windows-1252, contains the error text for the bad row.
            Assert.Contains(GEN_Locale.MT_ALUMNOS_IMPORTAR_E1, File.ReadAllText(log.Path, System.Text.Encoding.GetEncoding(1252)));
            Leave();
        }

        [Fact]
        public void QuestionsAreFetchedReclassifiedAndRetired()
        {
            long admin = AdminID();
            long level = NewLevel();
            string gloss = Unique("preg");
            TestDb.Exec("insert into preg_pregunta (usu_id, preg_publica, preg_fecha_creacion, fp_id, preg_fijar_pos) values (?, 0, now(), 6, 0)", (int)admin);
            // Takes the highest preg_id as the question just inserted.
            long preg = TestDb.Count("select max(preg_id) from preg_pregunta");
            TestDb.Exec("insert into glpr_glosa_pregunta (glpr_glosa, preg_id) values (?, ?)", gloss, (int)preg);

            MT_AdmPreguntas screen = Open<MT_AdmPreguntas>();
            // Get opens the filter window in fetch mode; answering OK with no filter lists the
            // questions.
            AnswerOk<MT_AdmPreguntasPop_SelFiltro>(s => Assert.True(s.isGet));
            Click(screen, "bt_obtener");
            // The unique gloss identifies the seeded question's row.
            ListViewItem item = screen.lvw_list.Items.Cast<ListViewItem>().First(i => i.Text.Contains(gloss));

            // the question's preview, closed with OK, leaves Preferences usable
            item.Selected = true;
            bool previewed = false;
            // The preview window is answered by clicking its own OK button, and the flag records
            // the window's type.
            Modal.Answer(f => { previewed = f is GF_Wizard.GF_PregPreviewPop; Field<Button>(f, "bt_ok").PerformClick(); });
            screen.GetType().GetMethod("lvw_list_DoubleClick", All).Invoke(screen, new object[] { screen.lvw_list, EventArgs.Empty });
            Assert.True(previewed);
            // After the preview closes, Preferences is usable again.
            Assert.True(Main_FormManager.GetInstance().preferences.Enabled);

            item.Checked = true;
            // Destination value 1 makes Position place the question by level, chosen through the
            // filter window's ck_nivel Tag.
            Select(Field<ComboBox>(screen, "cb_dest"), 1);
            AnswerOk<MT_AdmPreguntasPop_SelFiltro>(s => { Assert.False(s.isGet); s.ck_nivel.Tag = level.ToString(); });
            Click(screen, "bt_posicionar");
            // The question is now linked to the level.
            Assert.Equal(level, TestDb.Count("select niv_id from preg_pregunta_niv_nivel where preg_id = ?", (int)preg));

            // Fetches again, filtered by the level, so the question is listed once more.
            AnswerOk<MT_AdmPreguntasPop_SelFiltro>(s => s.ck_nivel.Tag = level.ToString());
            Click(screen, "bt_obtener");
            screen.lvw_list.Items.Cast<ListViewItem>().First(i => i.Text.Contains(gloss)).Checked = true;
            Select(Field<ComboBox>(screen, "cb_dest"), 4);
            // Confirms the question that destination value 4 raises.
            Modal.Answer(DialogResult.OK);
            Click(screen, "bt_posicionar");
            // The question now has a row in cadpre_caducidad_pregunta.
            Assert.Equal(1, TestDb.Count("select count(*) from cadpre_caducidad_pregunta where preg_id = ?", (int)preg));
            Leave();
        }

        [Fact]
        public void FilterChooserTagsTheChosenLevelOrUnclassified()
        {
            TestDb.Use();
            long level = NewLevel();
            MT_AdmPreguntasPop_SelFiltro sel = new MT_AdmPreguntasPop_SelFiltro();
            sel.isGet = true;
            // Shown without ShowDialog, so the test keeps control while the level picker opens
            // modally.
            sel.Show();
            Application.DoEvents();
            CheckBox ck = sel.ck_nivel;

            AnswerOk<MT_AdmPregunasPop_Nivel>(p => p.lvw_list.Items.Cast<ListViewItem>().First(i => i.Tag.ToString() == level.ToString()).Selected = true);
            // Ticking opens the level picker; the chosen level's id becomes the box's Tag.
            ClickBox(ck);
            Assert.True(ck.Checked);
            Assert.Equal(level.ToString(), ck.Tag);

            // Unticking needs no picker and clears the Tag.
            ClickBox(ck);
            Assert.Equal("", ck.Tag);

            AnswerOk<MT_AdmPregunasPop_Nivel>(p => p.ck_unclassified.Checked = true);
            // Unclassified is recorded as "-1".
            ClickBox(ck);
            Assert.Equal("-1", ck.Tag);

            // a cancelled picker leaves the box unticked and empty
            ClickBox(ck);
            Modal.Answer(DialogResult.Cancel);
            ClickBox(ck);
            Assert.False(ck.Checked);
            Assert.Equal("", ck.Tag);
            sel.Close();
        }

        [Fact]
        public void ParametersAreSavedOnChange()
        {
            MT_Parametros screen = Open<MT_Parametros>();
            // Picks a value different from the current one, so a change always happens and is
            // saved.
            decimal max = screen.nud_ptjmax.Value == 70 ? 80 : 70;
            screen.nud_ptjmax.Value = max;
            Application.DoEvents();
            // The value is saved at once to the first settings row by pg_id.
            Assert.Equal(max, Convert.ToDecimal(TestDb.Scalar("select pg_puntaje_max from pg_parametros_generales order by pg_id limit 1")));
            screen.nud_ptjdec.Value = 2;
            screen.nud_pcdec.Value = 1;
            Application.DoEvents();
            Leave();

            // the score and percentage decimals come back where they were set
            screen = Open<MT_Parametros>();
            // The reopened screen reads the saved decimals back.
            Assert.Equal(2, screen.nud_ptjdec.Value);
            Assert.Equal(1, screen.nud_pcdec.Value);
            Leave();

            // with no settings row, the screen's values become the one row, which later changes update
            TestDb.Exec("create table pg_saved as select * from pg_parametros_generales");
            try
            {
                TestDb.Exec("delete from pg_parametros_generales");
                screen = Open<MT_Parametros>();
                screen.nud_ptjmax.Value = 90;
                Application.DoEvents();
                // One row was created from the screen's values, and the later change updated it.
                Assert.Equal(1, TestDb.Count("select count(*) from pg_parametros_generales"));
                Assert.Equal(90, Convert.ToDecimal(TestDb.Scalar("select pg_puntaje_max from pg_parametros_generales")));
                Leave();
            }
            finally
            {
                TestDb.Exec("delete from pg_parametros_generales");
                TestDb.Exec("insert into pg_parametros_generales select * from pg_saved");
                TestDb.Exec("drop table pg_saved");
            }
        }

        [Fact]
        public void ServerSettingsAreSavedToConfigWithUserAndPasswordEncrypted()
        {
            string dir = Path.Combine(Path.GetTempPath(), Unique("cfg"));
            Directory.CreateDirectory(dir);
            string cwd = Environment.CurrentDirectory;
            MT_ConfServidor screen = Open<MT_ConfServidor>();
            // The screen shows the database name currently in use.
            Assert.Equal(GlobalParams.dbname, screen.tx_db.Text);
            try
            {
                // Saving writes config.xml into the current directory, so that directory is
                // pointed at the temporary folder.
                Environment.CurrentDirectory = dir;
                screen.tx_server.Text = "10.0.0.9";
                screen.tx_port.Text = "6000";
                screen.tx_user.Text = "someone";
                screen.tx_pass.Text = "secret";
                Click(screen, "bt_guardar");

                // read_config_xml reads from AppPath, so AppPath is pointed at the same folder to
                // read the saved file back.
                GlobalParams.AppPath = dir;
                Functions.read_config_xml();
                Assert.Equal("10.0.0.9", GlobalParams.ip);
                Assert.Equal("6000", GlobalParams.DBPort);
                Assert.Equal("someone", GlobalParams.user);
                Assert.Equal("secret", GlobalParams.pass);
                // The password is not stored as plain text.
                Assert.DoesNotContain("secret", File.ReadAllText(Path.Combine(dir, "config.xml")));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                // Restores the test database connection after the config changes.
                TestDb.Use();
            }
            Leave();
        }
    }
}
