/*
 * Admin page that maintains categories in hq1 and articles in hp through two DataGrids, and adds
 * articles under a category chosen from a dropdown. Page_Load turns away requests without a
 * managerin session value and binds everything on the first load. Each change handler writes
 * through DataAccess and then calls BindAll, so both grids and the dropdown show the tables as
 * they are after the change. The managerin value also gates actions: deletes need 最高, while adding
 * and editing categories are refused for 低.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VipMessaging;

namespace Portal.Admin
{
	public class CategoryManager : System.Web.UI.Page
	{ 
		DataAccess hsjdata=new DataAccess();

		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid CategoryGrid;
		protected System.Web.UI.WebControls.DataGrid ArticleGrid;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.DropDownList kind;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Button Button2;
		 
		protected void Page_Load(object sender, System.EventArgs e)
		{ 
			// Redirect ends the response, so no handler below runs with a null managerin value,
			// and the handlers can call ToString on it directly.
			if  (Session["managerin"]==null)
			{
				Response.Redirect("index.aspx");
			}
			else
			{

			if (!this.Page.IsPostBack) 
			{
				   
				BindAll();
			}
			}
		}

		/// <summary>
		/// One query feeds both the category grid and the kind dropdown, so the dropdown's text and
		/// value are both the category name.
		/// </summary>
		public void dgbind()
		{
			string sql="select id,kind from hq1 ";
			DataSet mydata=hsjdata.dbbind(sql);
			CategoryGrid.DataSource = mydata.Tables["mytable"].DefaultView;
			CategoryGrid.DataBind();
			kind.DataSource = mydata.Tables["mytable"].DefaultView;
			kind.DataTextField ="kind";
			kind.DataValueField = "kind";
			kind.DataBind();
		}
		

		public void BindAll()
		{
			dgbind();
			dg2bind();
		}
		public void dg2bind()
		{
			string sql="select id,title from hp ";
			DataSet mydata=hsjdata.dbbind(sql);
			ArticleGrid.DataSource = mydata.Tables["mytable"].DefaultView;
			ArticleGrid.DataBind();        
		}
		protected void usersoft_Delete(object sender, DataGridCommandEventArgs E) {
			if (Session["managerin"].ToString()!="最高") return;
			// The grid's key for the clicked row, cast to int; the delete statement is built from
			// this integer alone.
			int ID= (int)CategoryGrid.DataKeys[E.Item.ItemIndex];
			string sqlc="Delete hq1 WHERE id="+ID;
			try
			{
				hsjdata.moddata(sqlc);
			}
			catch
			{
				// On a failed delete the grids are left as they were and not rebound.
				Response.Write("<script>alert('发生意外错误，请稍后再试！')</script>");
				return;
			}
			CategoryGrid.EditItemIndex=-1;
			BindAll();
		}
		protected void user_Delete(object sender, DataGridCommandEventArgs E) {
			if (Session["managerin"].ToString()!="最高") return;
			int ID= (int)ArticleGrid.DataKeys[E.Item.ItemIndex];
			string sqlc="Delete hp WHERE id="+ID;
			try
			{
				hsjdata.moddata(sqlc);
			}
			catch
			{
				Response.Write("<script>alert('发生意外错误，请稍后再试！')</script>");
				return;
			}
			ArticleGrid.EditItemIndex=-1;
			BindAll();
		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			string sqlc="";
			// Both text boxes must be filled; otherwise nothing is written and no message appears.
			if (TextBox2.Text!=""&&TextBox3.Text!="")
			{
				// Values go in table column order: the two text boxes, the chosen category name,
				// then the current server time formatted by the server culture. Doubling single
				// quotes keeps each value inside its SQL string literal.
				sqlc="insert into hp values('"+TextBox2.Text.Replace("'","''")+"','"+ TextBox3.Text.Replace("'","''")+"','"+kind.SelectedItem.Value.Replace("'","''")+"','"+DateTime.Now.ToString()+"' )";
				hsjdata.moddata(sqlc);
				BindAll();  
				Response.Write("<script>alert('添加成功！')</script>");
			}
		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			string sql;
			if (Session["managerin"].ToString()=="低") return;
			if (TextBox1.Text=="")
			{
				return;
			}
				sql="insert into hq1 values('"+TextBox1.Text.Replace("'","''")+"')";
				hsjdata.moddata(sql);
				BindAll();  
				Response.Write("<script>alert('添加成功！')</script>");
		}
        protected void dl1_Edit(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs E) 
		{
			if (Session["managerin"].ToString()=="低") return;
			CategoryGrid.EditItemIndex=E.Item.ItemIndex;
			BindAll();
		} 

		protected void dl1_Cancel(object sender, DataGridCommandEventArgs E)
		{ 
			CategoryGrid.EditItemIndex = -1; 

		 
			BindAll();
		}


		protected void dl1_Update(object sender, DataGridCommandEventArgs E)
		{
			int ID= (int)CategoryGrid.DataKeys[E.Item.ItemIndex];
			// In edit mode the first cell holds a TextBox as its first control, and the new
			// category name is read from it.
			string kin=((TextBox)E.Item.Cells[0].Controls[0]) .Text ;
			string sqlb;
			sqlb="update hq1 set kind='"+kin.Replace("'","''")+"'  WHERE id="+ID;
			hsjdata.moddata(sqlb);
			CategoryGrid.EditItemIndex=-1;
			BindAll();
		}



	}
}
