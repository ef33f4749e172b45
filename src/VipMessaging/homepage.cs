/*
 * Sends a request for a company's folder page to that company's template. The folder in the
 * request path is looked up as company.username. The row's pagekind and id build the target
 * /pagekind/aboutme.aspx?id=N. When no company has that username, the visitor goes to /index.aspx.
 */
using System;
using System.Data.SqlClient;
using System.Web;

namespace VipMessaging
{
	/// <summary>
	/// 商户主页 /用户名/index.aspx（由 start2 的 creatdir() 从 bin\index.aspx 复制）：转到所选模板的主页。
	/// </summary>
	public class homepage : System.Web.UI.Page
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// For a request to /shop1/index.aspx, GetDirectory gives "/shop1/" and the trim leaves
			// "shop1".
			string username=VirtualPathUtility.GetDirectory(Request.FilePath).Trim('/');
			string url="/index.aspx";
			SqlConnection myconn=new SqlConnection(DataAccess.constr);
			SqlCommand mycommand=new SqlCommand("select id,pagekind from company where username=@username",myconn);
			mycommand.Parameters.AddWithValue("@username",username);
			myconn.Open();
			SqlDataReader myreader=mycommand.ExecuteReader();
			if (myreader.Read())
				url="/"+myreader.GetValue(1).ToString()+"/aboutme.aspx?id="+myreader.GetValue(0).ToString();
			myconn.Close();
			Response.Redirect(url);
		}
	}
}
