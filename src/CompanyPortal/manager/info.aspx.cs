/*
 * Lists messages joined to their companies for a logged-in manager, with keyword search, paging
 * and deletion on a DataGrid. The current query text is kept in session under infosql. A search
 * made by Button1_Click is therefore reused when cgpage changes the page or usersoft_Delete
 * rebinds. Page_Load resets that query to the unfiltered list on first load, and redirects to
 * index.aspx when managerin is not in session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VipMessaging;

namespace CompanyPortal.manager
{
	public class info : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid dl1;
        DataAccess hsjdata = new DataAccess();
		private string sql { get { return (string)Session["infosql"]; } set { Session["infosql"]=value; } }	//搜索后翻页、编辑、删除仍用这次的查询
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The reset runs before the login check, so a request that is then redirected still
			// overwrites infosql.
			if(!IsPostBack) sql="select msg.id as  id,title,compname,pubtime,kind from msg,company where compid=company.id";
			if(Session["managerin"]!=null)
			{
				if(!IsPostBack)
				{
					binddata(sql);

				}
			}
	        else
			{
				Response.Redirect("index.aspx");
			}

		}
		/// <summary>
		/// Runs the given query and binds its mytable result. The page shown is whatever
		/// CurrentPageIndex holds at the time of the call.
		/// </summary>
		public void binddata(string sql)
		{
            DataSet myds = hsjdata.dbbind(sql);
            dl1.DataSource = myds.Tables["mytable"].DefaultView;
            dl1.DataBind();

		}

		protected void usersoft_Delete(Object sender, DataGridCommandEventArgs E)  
		{	
			// Only the "最高" level may delete; any other level returns without a message. This
			// expects managerin in session, because ToString on a missing entry throws.
			if(Session["managerin"].ToString()!="最高")return;
			// DataKeys is indexed by the item's position on the current page and returns that
			// row's key.
			int id=(int)dl1.DataKeys[E.Item.ItemIndex];
			string sql="Delete msg WHERE id="+id;	
           
			try
			{
                hsjdata.moddata(sql);
			}
			catch
			{
				// On failure an alert is written and the grid is not rebound.
				Response.Write("<script>alert('发生意外错误，请稍后再试！')</script>");
				return;
			}	

			dl1.EditItemIndex = -1;
			// this.sql is the session query, not the local delete statement, so the rebound list
			// keeps any active search.
			binddata(this.sql); 
			
		}
	
		public void cgpage(Object source, DataGridPageChangedEventArgs e)
		{
						
			// The new index must be set before rebinding, or the grid redraws the old page.
			dl1.CurrentPageIndex = e.NewPageIndex;
			binddata(sql);

		} 


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			// Doubles single quotes so the keyword stays inside the quoted LIKE patterns. For
			// example, O'Neil becomes O''Neil.
			string keyword=TextBox1.Text.Replace("'","''");
			// Assigning to sql also saves the search in session. An empty keyword gives '%%'
			// patterns, which match every non-null value in those columns.
			sql="select msg.id as id,title,compname,pubtime,kind from msg,company where compid=company.id"
                + " and (compname like '%" + keyword + "%' or title like '%" + keyword + "%'"
                + " or kind like '%" + keyword + "%' or content like '%" + keyword + "%'"
                + " or pubtime like '%" + keyword + "%' or username like '%" + keyword + "%') ";
			binddata(sql);
		}
	}
}
