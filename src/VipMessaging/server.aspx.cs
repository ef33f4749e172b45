/*
 * Shows the server1 categories in dg1, the server2 items of one category in dg2, and optionally
 * the content of one item in msg for the markup. Page_Load runs all three steps on every request.
 * Each optional query value is handled in its own try, so a missing or non-numeric id or title
 * simply skips that step.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VipMessaging
{
	public class server : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dg1;
		protected System.Web.UI.WebControls.DataGrid dg2;
        DataAccess hsjdata = new DataAccess();
		public string msg="";
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			BindServers();
			// Binding with fid 0 gives dg2 a default list. A valid id then rebinds dg2 with that
			// category's items.
			BindSubServers(0);
			try
			{
				int getid=int.Parse(Request["id"].ToString());
			   
				BindSubServers(getid);
			}
			catch
			{}

			try
			{
				int gettitle=int.Parse(Request["title"].ToString());
				
				// When a single item's content is shown, the item list is hidden.
				dg2.Visible=false;
                string sql = "select content from server2 where id=" + gettitle;
				msg=hsjdata.readout(sql,0);
				// Spaces become &nbsp; and newlines become <br> so the text keeps its layout in
				// HTML.
				msg=msg.Replace(" ","&nbsp;");
			
				msg=msg.Replace("\n","<br>");
			}
			catch
			{}
		}

		/// <summary>
		/// Lists the server2 rows whose fid equals the given id.
		/// </summary>
		public void BindSubServers(int getid)
		{
			string sql="select id,title from server2 where fid="+getid;
            DataSet ds = hsjdata.dbbind(sql);
            dg2.DataSource = ds.Tables["mytable"].DefaultView;
            dg2.DataBind();

		}
        public void BindServers()
        {
            string sql = "select id,title from server1";
            DataSet ds = hsjdata.dbbind(sql);
            dg1.DataSource = ds.Tables["mytable"].DefaultView;
            dg1.DataBind();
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
	}
}
