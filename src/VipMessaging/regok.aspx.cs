/*
 * Post-registration page. It copies the mail and password saved in session by registration into
 * public fields and offers a login form that checks the mail, then mail and password, against
 * comp. A successful login sets userin, user, id and nouserin in session and redirects to
 * index.aspx.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace VipMessaging
{
	/// <summary>
	/// regok 的摘要说明。
	/// </summary>
	public class regok : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputText mail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.HtmlControls.HtmlInputText pasw;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		DataAccess hsjdata=new DataAccess();
		public string getmail="";
		public string getpasw="";

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			try
			{
				// If either entry is missing, ToString throws NullReferenceException and the catch
				// redirects to reg.aspx.
				getmail=Session["mail"].ToString();
				getpasw=Session["pasw"].ToString();
			}
			catch
			{
				Response.Redirect("reg.aspx");
			}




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
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);

		}
		#endregion

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string sql1="";
		
			// The mail is looked up on its own first, so an unknown address and a wrong password
			// get different alerts.
			sql1="select id from comp where mail='"+mail.Value.Replace("'","''")+"'";
			if (!hsjdata.datareader(sql1))
			{		

				Response.Write("<script>alert('你所填的邮件地址未注册！')</script>");
			}
			else
			{
				sql1="select id,name from comp where mail='"+mail.Value.Replace("'","''")+"' and pasw='"+pasw.Value.Replace("'","''")+"'";
				if (!hsjdata.datareader(sql1))
				{		
				
					Response.Write("<script>alert('密码错误！')</script>");
				}
				else
				{
					Session["userin"]="yes";
					// Column 1 is the name and column 0 the id from the mail-and-password query.
					Session["user"]=hsjdata.readout(sql1,1);
					Session["id"]=hsjdata.readout(sql1,0);//id
					Session["nouserin"]="no";
					Response.Redirect("index.aspx");		
									
				}
			}	


		}
	}
}
