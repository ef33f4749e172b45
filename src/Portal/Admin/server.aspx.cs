/*
 * Admin page that shows the rows of table server1 in a grid and a drop-down, lets a manager add,
 * edit and delete them, and lets them add server2 rows tied to a chosen server1 id. Each change
 * goes through DataAccess.moddata and is then followed by dgbind, which rebinds both controls from
 * a fresh query. Access depends on Session["managerin"]: a null value sends the visitor to
 * index.aspx, and the value's text decides who may delete and who may edit.
 */
namespace Portal.Admin {
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using VipMessaging;

	public class server : System.Web.UI.Page {
		/// <summary>
		/// Holds no state of its own; each call on it opens its own connection.
		/// </summary>
		DataAccess hsjdata=new DataAccess();
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid ServerGrid;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.DropDownList kind;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Button Button2;

		protected void Page_Load(object sender, System.EventArgs e) {
			if (Session["managerin"]!=null) {
				// Binding only on the first request keeps the grid's edit state across postbacks;
				// the event handlers rebind for themselves.
				if (!this.Page.IsPostBack) {
					dgbind ();
				}
			}
			else { 
				// The one-argument Redirect ends the response, so no event handler runs for a
				// visitor without the session key.
				Response.Redirect ("index.aspx");
			}
			

		}

		#region Web 表單設計工具產生的程式碼
		override protected void OnInit(EventArgs e) {
			//
			// 此為 ASP.NET Web 表單設計工具所需的呼叫。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 此為設計工具支援所必須的方法，請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent() {    


		}
		#endregion

		protected void Button1_Click(object sender, System.EventArgs e) {
			// An empty title is ignored; the title goes in as a parameter, not as SQL text.
			if (TextBox1.Text=="") return;
			string sql="insert into server1 values(@title)";
			hsjdata.moddata (sql,new SqlParameter("@title",TextBox1.Text));
			// Rebinding before the alert makes the new row show in both the grid and kind.
			dgbind ();
			Response.Write ("<script>alert('添加成功！')</script>");

		}

		/// <summary>
		/// The grid and kind share the table named "mytable" from dbbind; kind shows title but
		/// posts id, which Button2_Click parses as an int.
		/// </summary>
		public void dgbind () {
			string sql="select id,title from server1";
			DataSet ds=hsjdata.dbbind (sql);
			ServerGrid.DataSource=ds.Tables["mytable"].DefaultView;
			ServerGrid.DataBind();
			kind.DataSource=ds.Tables["mytable"].DefaultView;
			kind.DataTextField="title";
			kind.DataValueField="id";
			kind.DataBind();
		}

		protected void usersoft_Delete(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs E) {
			// Only the exact session text "最高" may delete; any other value returns with no effect.
			if (Session["managerin"].ToString()!="最高") return;

			// DataKeys gives the key of the clicked row by its index, and the unboxing cast needs
			// that key to be an int.
			int idt=(int)ServerGrid.DataKeys[E.Item.ItemIndex];
			string sql="Delete server1 WHERE id="+idt;
			try {
				hsjdata.moddata (sql);
			}
			catch {
				Response.Write ("<script>alert('发生意外错误，请稍后再试！')</script>");
				return;
			}
			// A value of -1 means no row is in edit mode, so the grid leaves edit mode before it
			// is rebuilt.
			ServerGrid.EditItemIndex = -1;
			dgbind ();
		}



		protected void Button2_Click(object sender, System.EventArgs e) {
			string sql="";
			// Both boxes must be non-empty; the id picked in kind is parsed to int before it is
			// joined into the SQL, so only a number enters the text.
			if (TextBox2.Text!=""&&TextBox3.Text!="") {
				sql="insert into server2 values(@text2,@text3,"+int.Parse (kind.SelectedItem.Value)+" )";
				hsjdata.moddata (sql,new SqlParameter("@text2",TextBox2.Text),new SqlParameter("@text3",TextBox3.Text));
				dgbind ();
				Response.Write ("<script>alert('添加成功！')</script>");
			}
			
		}

		protected void dl1_Edit(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs E) {
			// Any session value except "低" may open a row for editing, and the rebind is what
			// renders that row with its edit controls.
			if (Session["managerin"].ToString()=="低") return;
			
			ServerGrid.EditItemIndex=E.Item.ItemIndex;
			dgbind ();
			
		}
		protected void dl1_Cancel(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs E) {
			ServerGrid.EditItemIndex = -1;
			dgbind ();
		}



		protected void dl1_Update(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs E) {
			// In edit mode the first cell's first control is the TextBox holding the title, so
			// Cells[0] must be the title column.
			int idt=(int)ServerGrid.DataKeys[E.Item.ItemIndex];
			string title = ((TextBox) E.Item.Cells[0].Controls[0]).Text;
			string sql;
			sql="update server1 set title=@title  WHERE id="+idt;
			hsjdata.moddata (sql,new SqlParameter("@title",title));
			ServerGrid.EditItemIndex = -1;
			dgbind ();
		}


		
	}
}
