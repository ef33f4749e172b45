/*
 * Handles manager login and password change. Button1_Click checks the name first, then the name
 * and password together. On success it stores the account's kind in Session["managerin"] and the
 * name in Session["managername"]. Button2_Click uses those session values to change that manager's
 * password.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VipMessaging;
namespace CompanyPortal.manager
{
	/// <summary>
	/// index 的摘要说明。
	/// </summary>
	public class index : System.Web.UI.Page
	{
		 DataAccess  hsjdata = new DataAccess();
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Button Button2;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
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

			string name=TextBox1.Text ;
			string pasw=TextBox2.Text ;
			string sql="select count(id) from manager where name='" + name.Replace("'","''") + "'";
			// An unknown name and a wrong password both lead to the same alert text.
			if (int.Parse(hsjdata.readout(sql,0))>0)
			{
				sql="select kind from manager where name='" + name.Replace("'","''") + "' and pasw='" +pasw.Replace("'","''") + "'";
				if (hsjdata.datareader(sql))
				{
					// The same query runs again to read the kind column, and that value is stored.
					// Other pages test it; hqmod, for example, refuses to save when it is 低.
					Session["managerin"]=hsjdata.readout(sql,0);
					Session["managername"]=name;
					Response.Write ("<script>alert('登陆成功！')</script>");
				}
				else
				{
					Response.Write ("<script>alert('用户名或密码错误！')</script>");
				}
			}
			else
				Response.Write ("<script>alert('用户名或密码错误！')</script>");
		
		}

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			string sql="";
			if (Session["managerin"]!=null)	
			{
				// The row to update is chosen by the name saved at login, not by anything typed on
				// this form.
				sql="update manager set pasw='"+TextBox3.Text.Replace("'","''") +"' where name='" + Session["managername"].ToString().Replace("'","''") + "'";
				hsjdata.moddata(sql);
				Response.Write ("<script>alert('密码已修改！')</script>");
			}
			else
			{
				Response.Write ("<script>alert('请你先登陆！')</script>");
			}
		}
	}
}
