/*
 * Handles a login form and a password-reminder form against the comp table through one DataAccess
 * instance. ImageButton1_Click first checks that the mail exists, then checks mail and password
 * together; on success it fills session keys and redirects to index.aspx. Button1_Click looks up
 * the stored password by mail and name and mails it to that address. Each failure is reported by
 * writing a script alert into the response.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VipMessaging
{
	public class LoginPage :  System.Web.UI.Page
	{	
	
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputText mail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.HtmlControls.HtmlInputText pasw;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.HtmlControls.HtmlInputText getmail;
		protected System.Web.UI.HtmlControls.HtmlInputText getname;
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// One DataAccess per page instance, shared by both click handlers.
		/// </summary>
		DataAccess hsjdata = new DataAccess();
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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

		/// <summary>
		/// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
		/// O'Neil becomes O''Neil; null stays null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string sql="select id from comp where mail='"+SqlText(mail.Value)+"'";
			// The first query checks only the mail, so an unknown address and a wrong password get
			// different alerts.
			if (!hsjdata.datareader(sql))
			{
				Response.Write("<script>alert('你所填的邮件地址未注册！')</script>");
			}
			else
			{
				sql="select id,name from comp where mail='"+SqlText(mail.Value)+"' and pasw='"+SqlText(pasw.Value)+"'";
				if (!hsjdata.datareader(sql))
				{
					Response.Write("<script>alert('密码错误！')</script>");
				}
				else 
				{
					Session["userin"]="yes";
					// Indexes 1 and 0 follow the select list, name then id, and readout is given
					// the same query again.
					Session["user"]=hsjdata.readout(sql,1);
					Session["id"]=hsjdata.readout(sql,0);
					Session["nouserin"]="no";
					Response.Redirect("index.aspx");
				}
			}
		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			string sql="";
			// Nothing happens unless both fields are non-empty.
			if (getmail.Value!=""&&getname.Value!="")
			{
				sql="select id from comp where mail='"+SqlText(getmail.Value)+"'";
				if (!hsjdata.datareader(sql))
				{
					Response.Write("<script>alert('邮件地址或真实姓名出错！')</script>");
				}
				else 
				{
					sql="select pasw from comp where mail='"+SqlText(getmail.Value)+"' and name='"+SqlText(getname.Value)+"'";
					if (!hsjdata.datareader(sql))
					{
						Response.Write("<script>alert('邮件地址或真实姓名出错！')</script>");
					}
					else
					{
						System.Web.Mail.MailMessage msg = new System.Web.Mail.MailMessage();
						msg.From="noreply@mailhost.example";
						msg.To=getmail.Value;
						msg.Subject="您的密码";
						msg.Body="您的帐号："+getmail.Value+"\n您的密码："+hsjdata.readout(sql,0)+"\n\n";
						msg.Body+="请妥善保管您的密码，并及时修改成易记的密码。\n\n";
						msg.Body+="示例会员平台\n"+"http://www.portal.example\n"+"http://www.portal-alt.example";
						// The success alert is written before sending, so if Send throws, the
						// error alert follows it in the same response.
						Response.Write("<script>alert('密码已成功发送到你的邮箱！')</script>");
							
						try 
						{
							System.Web.Mail.SmtpMail.SmtpServer="mailhost.example";
							System.Web.Mail.SmtpMail.Send(msg);
						}
						catch
						{
							Response.Write("<script>alert('服务器出错，请与管理员联系！')</script>");
						}
					}
				}
			}
		}		
	}
}
