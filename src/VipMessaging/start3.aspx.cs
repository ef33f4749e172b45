/*
 * Shows a completed company registration from session. getname, compname and compasw are copied
 * into public fields, and a request whose compname entry is gone is sent to index.aspx.
 */
using System;   
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace VipMessaging
{
	/// <summary>
	/// start3 的摘要说明。
	/// </summary>
	public class start3 : System.Web.UI.Page
	{
		public string getname="";
		public string getcname="";
		public string getpasw="";
		protected void Page_Load(object sender,System.EventArgs e)
		{    
			if(Session["compname"]==null)Response.Redirect("index.aspx");	//会话已过期：注册已完成，去首页登录
			// Redirect ends the request, so these lines run only when compname is present; a
			// missing getname or compasw still throws here.
			getname=Session["getname"].ToString();
			getcname=Session["compname"].ToString();
			getpasw=Session["compasw"].ToString();
		}

		#region web 窗体设计器生成的代码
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
	}
}
