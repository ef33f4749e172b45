/*
 * Admin page, open only when the managerin session value is 最高, that lists rows of comp in a paged
 * DataGrid and deletes them. The list query is assigned on every request so that the delete and
 * paging handlers can rebind with it.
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
	public class UserManager : System.Web.UI.Page
	{ 
		DataAccess hsjdata=new DataAccess();
		private string sql="";
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid UserGrid;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Page fields do not survive between requests, so the query is set here, before any
			// postback handler needs it.
			sql="select id,mail,name,pasw from comp ";
			if (Session["managerin"]==null||Session["managerin"].ToString()!="最高")
			{
				Response.Redirect("index.aspx");
			}
			else
			{
				if (!this.Page.IsPostBack) 
				{

					binddata(sql);
				}
			}
		}

		public void binddata(string sql)
		{
			DataSet mydata=hsjdata.dbbind(sql);
			UserGrid.DataSource = mydata.Tables["mytable"].DefaultView;
			UserGrid.DataBind();
		}

		protected void usersoft_Delete(object sender, DataGridCommandEventArgs E) {
			if (Session["managerin"].ToString()!="最高") return;
			int ID= (int)UserGrid.DataKeys[E.Item.ItemIndex];
			string sqlc="Delete comp WHERE id="+ID;
			try
			{
				hsjdata.moddata(sqlc);
			}
			catch
			{
				// A failed delete shows an alert and skips the rebind.
				Response.Write("<script>alert('发生意外错误，请稍后再试！')</script>");
				return;
			}
			UserGrid.EditItemIndex=-1;
			binddata(sql);
		}

		public void UserPageChanged(object source, DataGridPageChangedEventArgs e)
		{
			// DataGrid paging only changes the visible page once the data is bound again.
			UserGrid.CurrentPageIndex = e.NewPageIndex;
			binddata(sql);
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

	}
}
