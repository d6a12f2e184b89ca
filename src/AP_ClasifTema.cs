/*
 * Builds a tree of the current user's classifications from clp_clasif_preg. Level-0 rows become
 * roots, and rows linked through pcl_parentesco_clasif are added below them recursively. Each
 * node's Tag holds its ID as a long, and its ImageIndex doubles as its tick state using the Marca
 * values. A click toggles a node. In multi-select mode the change also spreads down to every
 * descendant and up through each ancestor. get_selected_nodes then gathers the ticked leaves into
 * the comma-separated IDs string.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ADODB;

namespace bratelin
{
	public class AP_ClasifTema : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button bt_cancel;
		private System.Windows.Forms.Button bt_next;
		private System.Windows.Forms.Button bt_back;
		private System.Windows.Forms.Label lb_title;
		private System.Windows.Forms.TreeView tv_list;
		private System.Windows.Forms.ImageList il_marcas;

		/// <summary>
		/// When true, clicks neither cascade to children nor recompute parents, and ticking a node
		/// clears the previously clicked one.
		/// </summary>
		public bool SingleSelect = false;
		/// <summary>
		/// Values 0 to 3 are used directly as image indexes, so their order must match the order
		/// the images are added in Load.
		/// </summary>
		private enum Marca {
			Nulo,
			Marcado,
			Semimarcado,
			Relleno
		};

		/// <summary>
		/// The last node clicked; single-select mode clears it when a different node is ticked.
		/// </summary>
		private System.Windows.Forms.TreeNode SelectedNode;
		/// <summary>
		/// Output of get_selected_nodes, for example "4,7,9", or empty if no leaf is ticked.
		/// </summary>
		public string IDs = "";

		public AP_ClasifTema()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bt_cancel = new System.Windows.Forms.Button();
			this.bt_next = new System.Windows.Forms.Button();
			this.bt_back = new System.Windows.Forms.Button();
			this.lb_title = new System.Windows.Forms.Label();
			this.tv_list = new System.Windows.Forms.TreeView();
			this.il_marcas = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// bt_cancel
			// 
			this.bt_cancel.Location = new System.Drawing.Point(224, 486);
			this.bt_cancel.Name = "bt_cancel";
			this.bt_cancel.Size = new System.Drawing.Size(45, 45);
			this.bt_cancel.TabIndex = 3;
			this.bt_cancel.UseVisualStyleBackColor = true;
			this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
			// 
			// bt_next
			// 
			this.bt_next.Location = new System.Drawing.Point(701, 486);
			this.bt_next.Name = "bt_next";
			this.bt_next.Size = new System.Drawing.Size(45, 45);
			this.bt_next.TabIndex = 1;
			this.bt_next.UseVisualStyleBackColor = true;
			this.bt_next.Click += new System.EventHandler(this.bt_next_Click);
			// 
			// bt_back
			// 
			this.bt_back.Location = new System.Drawing.Point(620, 486);
			this.bt_back.Name = "bt_back";
			this.bt_back.Size = new System.Drawing.Size(45, 45);
			this.bt_back.TabIndex = 4;
			this.bt_back.UseVisualStyleBackColor = true;
			this.bt_back.Click += new System.EventHandler(this.bt_back_Click);
			// 
			// lb_title
			// 
			this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.lb_title.Location = new System.Drawing.Point(238, 58);
			this.lb_title.Name = "lb_title";
			this.lb_title.Size = new System.Drawing.Size(492, 23);
			this.lb_title.TabIndex = 0;
			this.lb_title.Text = "label1";
			// 
			// tv_list
			// 
			this.tv_list.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tv_list.Location = new System.Drawing.Point(241, 100);
			this.tv_list.Name = "tv_list";
			this.tv_list.Size = new System.Drawing.Size(489, 353);
			this.tv_list.TabIndex = 2;
			this.tv_list.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tv_list_MouseClick);
			// 
			// il_marcas
			// 
			this.il_marcas.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.il_marcas.ImageSize = new System.Drawing.Size(32, 32);
			this.il_marcas.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// AP_ClasifTema
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = Properties.Resources.fondo_ajustado;
			this.ClientSize = new System.Drawing.Size(779, 544);
			this.Controls.Add(this.tv_list);
			this.Controls.Add(this.lb_title);
			this.Controls.Add(this.bt_back);
			this.Controls.Add(this.bt_next);
			this.Controls.Add(this.bt_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AP_ClasifTema";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.AP_ClasifTema_Load);
			this.MouseEnter += new System.EventHandler(this.AP_ClasifTema_MouseEnter_1);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AP_ClasifTema_FormClosing);
			this.ResumeLayout(false);
		}

		private void AP_ClasifTema_Load(object sender, System.EventArgs e)
		{
			DMSoft.SkinCrafter obj = new DMSoft.SkinCrafter();
			obj.SetCustomSkinWnd((int)this.Handle,"AP_Background",false);	
			obj.SetCustomSkinWnd((int)bt_cancel.Handle,"AP_BCancel",false);	
			obj.SetCustomSkinWnd((int)bt_back.Handle,"AP_BBack",false);	
			obj.SetCustomSkinWnd((int)bt_next.Handle,"AP_BNext",false);	

			this.Text = AP_Wizard.AP_Locale.AP_FORM_TITLEBAR;
			lb_title.Text = AP_Wizard.AP_Locale.AP_CLASIFTEMA_TITLE;

			// Added in Marca order so that each index shows the matching tick image.
			il_marcas.Images.Add(Properties.Resources.TicketNulo_32x32);
			il_marcas.Images.Add(Properties.Resources.TicketMarcado_32x32);
			il_marcas.Images.Add(Properties.Resources.TicketSemiMarcado_32x32);
			il_marcas.Images.Add(Properties.Resources.TicketRelleno_32x32);
			tv_list.ImageList = il_marcas;

			// Runs after the image list is assigned so that node image indexes resolve to
			// pictures.
			GetNodes(GlobalParams.UserID);
		}

		private void bt_next_Click(object sender, System.EventArgs e)
		{
			AP_FormManager.GetInstance().GetNext(this);
		}

		private void bt_back_Click(object sender, System.EventArgs e)
		{
			AP_FormManager.GetInstance().GetBack(this);
		}

		private void bt_cancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void AP_ClasifTema_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (this.Visible == true)
			{
				e.Cancel= AP_FormManager.GetInstance().CloseWarning(this);
			}
		}

		private void AP_ClasifTema_MouseEnter_1(object sender, System.EventArgs e)
		{
			Activate();
		}

		/// <summary>
		/// Adds PADRE's children, then recurses into each child before moving on, so the whole
		/// subtree is built depth-first on the one shared open connection. Recursion stops only at
		/// nodes that have no child rows.
		/// </summary>
		private void AddChild(ref TreeNode PADRE,ref ADODB.Connection cn)
		{
			ADODB.Recordset recordset = new ADODB.Recordset();
			string SQLGetChilds;
			SQLGetChilds = "Select clp_id as ID,clp_nombre as NOMBRE from clp_clasif_preg CLP ";
			SQLGetChilds = SQLGetChilds + "join pcl_parentesco_clasif PC on pcl_padre = "+PADRE.Tag.ToString()+" ";
			SQLGetChilds = SQLGetChilds + "and CLP.clp_id = PC.pcl_hijo;";
			recordset.Open(SQLGetChilds, cn,CursorTypeEnum.adOpenStatic,LockTypeEnum.adLockOptimistic,-1);
			while (recordset.EOF == false)
			{
				String txt = "";
				TreeNode nodo = new TreeNode();

				// A name with zero actual size leaves the node text empty instead of reading the
				// value.
				if (recordset.Fields["NOMBRE"].ActualSize > 0)
				{
					txt = recordset.Fields["NOMBRE"].Value.ToString();
				}
				nodo.Text 					= txt;
				nodo.Tag 					= Convert.ToInt64(recordset.Fields["ID"].Value);
				nodo.ImageIndex				= Convert.ToInt32(Marca.Nulo);
				nodo.SelectedImageIndex		= Convert.ToInt32(Marca.Nulo);
				PADRE.Nodes.Add(nodo);

				AddChild(ref nodo,ref cn);

				recordset.MoveNext();
			}
			recordset.Close();
		}

		public void GetNodes(long USUID)
		{
			ADODB.Connection connection = new ADODB.Connection();
			ADODB.Recordset recordset = new ADODB.Recordset();
			string SQL;

			// Cleared first so that calling this again reloads the tree instead of appending
			// duplicate roots.
			tv_list.Nodes.Clear();
			
			connection.Open(GlobalParams.ConnStr, null, null, 0);
			
			SQL = "Select clp_id as ID,clp_nombre as NOMBRE from clp_clasif_preg where usu_id = "+ GlobalParams.UserID.ToString()+" ";
			SQL = SQL + "and clp_nivel = 0;";
			recordset.Open(SQL, connection,CursorTypeEnum.adOpenStatic,LockTypeEnum.adLockOptimistic,-1);

			while (recordset.EOF == false)
			{
				string txt = "";
				TreeNode nodo = new TreeNode();

				if (recordset.Fields["NOMBRE"].ActualSize > 0)
				{
					txt = recordset.Fields["NOMBRE"].Value.ToString();
				}
				nodo.Text 				= txt;
				nodo.Tag 				= Convert.ToInt64(recordset.Fields["ID"].Value);
				nodo.ImageIndex			= Convert.ToInt32(Marca.Nulo);
				nodo.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
				tv_list.Nodes.Add(nodo);

				AddChild(ref nodo,ref connection);

				recordset.MoveNext();
			}
			recordset.Close();
			connection.Close();
		}

		/// <summary>
		/// Sets every descendant of PADRE to IMGINDEX but leaves PADRE itself unchanged; callers
		/// set the clicked node before calling this.
		/// </summary>
		private void Setchild(ref TreeNode PADRE,int IMGINDEX)
		{
			if (PADRE.Nodes.Count <= 0)	//Si no hay hijos solo estableze el nodo actual (PADRE en este caso)
			{								//sale y ya, caso en que se manda llamar la funcion.
				return;
			}

			foreach (TreeNode node in PADRE.Nodes)
			{
				node.ImageIndex			= (IMGINDEX);
				node.SelectedImageIndex	= (IMGINDEX);
				TreeNode nd	= node;
				Setchild(ref nd,IMGINDEX);
			}			
		}

		/// <summary>
		/// Recomputes each ancestor from its direct children, up to the root. Semi-marked children
		/// count as ticked. Example: of 3 children, 1 ticked gives Semimarcado, 3 Marcado give Marcado and
		/// 0 give Nulo.
		/// </summary>
		private void SetParent(ref TreeNode HIJO)
		{
			int cont= 0;
			int completos= 0;

			if (HIJO.Level <= 0) //Si estamos en el nodo padre, sale y ya.
			{
				return;
			}

			foreach (TreeNode node in HIJO.Parent.Nodes)
			{
				if(node.ImageIndex == Convert.ToInt32(Marca.Marcado) || node.ImageIndex == Convert.ToInt32(Marca.Semimarcado))
				{
					cont++;
				}
				if(node.ImageIndex == Convert.ToInt32(Marca.Marcado))
				{
					completos++;
				}
			}

			if(completos == HIJO.Parent.Nodes.Count)
			{
				HIJO.Parent.ImageIndex		  = Convert.ToInt32(Marca.Marcado);
				HIJO.Parent.SelectedImageIndex= Convert.ToInt32(Marca.Marcado);
			}
			else if(cont == 0)
			{
				HIJO.Parent.ImageIndex		   = Convert.ToInt32(Marca.Nulo);
				HIJO.Parent.SelectedImageIndex = Convert.ToInt32(Marca.Nulo);
			}
			else
			{
				HIJO.Parent.ImageIndex		  = Convert.ToInt32(Marca.Semimarcado);
				HIJO.Parent.SelectedImageIndex= Convert.ToInt32(Marca.Semimarcado);
			}

			TreeNode nd	= HIJO.Parent;
			SetParent(ref nd);
		}

		public void GetIDs(ref string retorno,TreeNode nodo)
		{			
			// Only leaves ticked as Marcado are collected; a node with children contributes
			// through its leaves. Example: root 1 with ticked leaf 2 and unticked leaf 3 appends
			// "2". An unticked leaf reaches the loop below with nothing to visit.
			if(nodo.Nodes.Count <= 0 && nodo.ImageIndex == Convert.ToInt32(Marca.Marcado))
			{
				// No comma goes before the first ID; every later ID is prefixed with one.
				if(retorno.Length <= 0)
				{
					retorno += nodo.Tag.ToString();
				}
				else
				{
					retorno += ("," + nodo.Tag.ToString());
				}
			}
			else
			{
				foreach (TreeNode node in nodo.Nodes)
				{
					TreeNode nd	= node;
					GetIDs(ref retorno,nd);
				}
			}
		}

		public void get_selected_nodes()
		{
			// Reset first so that each call reflects only the current ticks.
			IDs = "";
			
			foreach (TreeNode node in tv_list.Nodes)
			{
				TreeNode nd	= node;
				GetIDs(ref IDs,nd);
			}
		}

		private void tv_list_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Windows.Forms.MouseEventArgs me = (System.Windows.Forms.MouseEventArgs) e;

			if (me == null) 
			{ 
				return; 
			}

			TreeNode node;

			TreeViewHitTestInfo info = this.tv_list.HitTest(e.X,e.Y);
			if(info.Node != null)
			{
				node = info.Node;
			}
			else
			{
				return;
			}

			// A click counts only between one image width left of the node's bounds (over its tick
			// image) and the right edge of its text. Clicks elsewhere on the row, such as the
			// expand glyph, are ignored.
			if (e.X < node.Bounds.Left - tv_list.ImageList.ImageSize.Width )
			{
				return;
			}

			else if (e.X > node.Bounds.Right)
			{
				return;
			}			
			else
			{
				// Only Nulo becomes Marcado; any other state, Semimarcado included, becomes Nulo.
				// So clicking a semi-marked parent clears it and all its descendants.
				if (node.ImageIndex == Convert.ToInt32(Marca.Nulo))
				{
					node.ImageIndex			= Convert.ToInt32(Marca.Marcado);
					node.SelectedImageIndex	= Convert.ToInt32(Marca.Marcado);

					if(!SingleSelect)
					{
						Setchild(ref node,Convert.ToInt32(Marca.Marcado));
					}
					else
					{
						// Re-clicking the same ticked node takes the else branch below and unticks
						// it, so this clearing applies only to a different previous node.
						if (node != SelectedNode && SelectedNode != null)
						{
							SelectedNode.ImageIndex			= Convert.ToInt32(Marca.Nulo);
							SelectedNode.SelectedImageIndex	= Convert.ToInt32(Marca.Nulo);
						}
					}
				}
				else
				{
					node.ImageIndex			= Convert.ToInt32(Marca.Nulo);
					node.SelectedImageIndex	= Convert.ToInt32(Marca.Nulo);

					if(!SingleSelect)
					{
						Setchild(ref node,Convert.ToInt32(Marca.Nulo));
					}
				}

				if(!SingleSelect)
				{
					// Called after Setchild so that the parent recount sees the clicked node's new
					// state.
					SetParent(ref node);
				}

				SelectedNode = node;
			}
		}
	}
}
