/*
 * Member registration page. The first load shows a seven-digit check number stored in session
 * under regchecknum. Submit1_ServerClick accepts the form only when the typed number matches and
 * the mail is not already in comp. It then inserts a comp row from the form fields, saves mail and
 * password in session and redirects to regok.aspx, which reads them back.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace VipMessaging
{
	/// <summary>
	/// reg 的摘要说明。
	/// </summary>
	public class reg : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputText mail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.HtmlControls.HtmlInputPassword pasw;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputPassword pasw2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.HtmlControls.HtmlInputText name;
		protected System.Web.UI.WebControls.RadioButton r1;
		protected System.Web.UI.WebControls.RadioButton r2;
		protected System.Web.UI.HtmlControls.HtmlInputText mail2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		protected System.Web.UI.HtmlControls.HtmlInputText p1;
		protected System.Web.UI.HtmlControls.HtmlInputText p2;
		protected System.Web.UI.HtmlControls.HtmlInputText p3;
		protected System.Web.UI.HtmlControls.HtmlInputText f1;
		protected System.Web.UI.HtmlControls.HtmlInputText f2;
		protected System.Web.UI.HtmlControls.HtmlInputText f3;
		protected System.Web.UI.HtmlControls.HtmlSelect pro;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.HtmlControls.HtmlInputText addr;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
		protected System.Web.UI.HtmlControls.HtmlInputText post;
		protected System.Web.UI.HtmlControls.HtmlInputText mobile;
		protected System.Web.UI.HtmlControls.HtmlSelect job;
		protected System.Web.UI.HtmlControls.HtmlInputText qq;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
		protected System.Web.UI.HtmlControls.HtmlInputText cn;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox c1;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		DataAccess  hsjdata=new DataAccess();
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//生成认证码
			if (!this.IsPostBack)
			{
				Random rnd=new Random();
				// The upper bound is exclusive, so values run from 1000000 to 9999998.
				// Regenerating only on first load keeps the shown number stable across the
				// postback that submits the form.
				Label1.Text=rnd.Next(1000000,9999999).ToString();
				Session["regchecknum"]=Label1.Text;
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
		}
		#endregion

		protected void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			// as string gives null instead of throwing when the session entry has expired or was
			// never set.
			if ((Session["regchecknum"] as string)!=cn.Value)
			{
				Response.Write("<script>alert('对不起，你所填的认证码不正确！')</script>");
			}
			else
			{
				string sql="";
				sql="select id from comp where mail='" + mail.Value.Replace("'","''") + "'";
				// datareader is true when the mail already has a comp row, and that case stops the
				// insert.
				if (hsjdata.datareader(sql))
				{
					Response.Write("<script>alert('对不起，你所填的邮件地址已经注册！')</script>");
				}
				else
				{
					// ifcheck stores the c1 checkbox as 1 or 0, and sex defaults to 男 unless r2 is
					// checked.
					int ifcheck=0;
					string sex="男";
					if (c1.Checked)
						ifcheck=1;
					if (r2.Checked)
						sex="女";
					// No column list is given, so the values must stay in the comp table's column
					// order exactly as listed here. Each text field has its single quotes doubled
					// so it stays inside its literal, while sex and ifcheck are set by code.
					// DateTime.Now.ToString() formats the time with the server's current culture.
					sql="insert into comp values ('" + mail.Value.Replace("'","''") + "','" + pasw.Value.Replace("'","''")
						+ "','" + name.Value.Replace("'","''") + "','" + sex
						+ "','" + addr.Value.Replace("'","''")
						+ "','" + p1.Value.Replace("'","''") + "','" + p2.Value.Replace("'","''") + "','" + p3.Value.Replace("'","''")
						+ "','" + f1.Value.Replace("'","''") + "','" + f2.Value.Replace("'","''") + "','" + f3.Value.Replace("'","''")
						+ "','" + mobile.Value.Replace("'","''") + "','" + mail2.Value.Replace("'","''") + "','" + qq.Value.Replace("'","''")
						+ "','" + pro.Value.Replace("'","''") + "','" + job.Value.Replace("'","''")
						+ "'," + ifcheck + ",'" + DateTime.Now.ToString()
						+ "','" + post.Value.Replace("'","''") + "')";
					hsjdata.moddata(sql);
					// regok.aspx reads these two entries and sends the user back to reg.aspx if
					// either one is missing.
					Session["mail"]=mail.Value;
					Session["pasw"]=pasw.Value;
					Response.Redirect("regok.aspx");
				}
			}
		}
	}
}
