/*
 * Adds the ware named by the request's id for the logged-in member and then sends them to
 * end.aspx. A visitor with no userin in the session is flagged with nouserin and sent to
 * index.aspx instead.
 */
using System;
using System.Data.SqlClient;
using System.Web;

namespace VipMessaging
{
	/// <summary>
	/// buy：会员把商品放进购物车（temporder），然后去 end.aspx 结算。
	/// </summary>
	public class buy : System.Web.UI.Page
	{
		DataAccess hsjdata=new DataAccess();

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["userin"]==null)
			{
				Session["nouserin"]="yes";
				// By default, Response.Redirect(string) ends the response, so the insert below
				// never runs for a visitor who is not logged in.
				Response.Redirect("index.aspx");
			}
			string sql="insert into temporder values(@userid,@wareid,1)";
			hsjdata.moddata(sql,new SqlParameter("@userid",int.Parse(Session["id"].ToString())),new SqlParameter("@wareid",int.Parse(Request["id"].ToString())));
			Session["ordercount"]="yes";
			Response.Redirect("end.aspx");
		}
	}
}
