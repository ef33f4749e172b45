/*
 * Runs the first registration step: it checks that the chosen user name passes validation, that
 * the typed check number matches the one shown, and that no company already uses that name. On
 * first load a random seven-digit number is put both in Label1 and in session as checknum. On
 * success the name is kept in session as getname and the user is redirected to start2.aspx.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VipMessaging
{
	public class start1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputText name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.HtmlControls.HtmlInputText cn;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        DataAccess hsjdata = new DataAccess();
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				System.Random myrand=new System.Random();
				// Next(1000000, 9999999) excludes its upper bound and returns 1000000 through
				// 9999998, so the number always has seven digits.
				Label1.Text=myrand.Next(1000000,9999999).ToString();
				// The submit handler compares against this session copy, not the label.
				Session["checknum"]=Label1.Text;
			}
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

		protected void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			if(!Page.IsValid) return;	//用户名也是主页的目录名，只能是字母或数字
			// A mismatch only shows an alert. The number is not regenerated, because Page_Load
			// does that only on first load.
			if((Session["checknum"] as string)!=cn.Value)
			{
				Response.Write("<script>alert('对不起，你所填的认证码不正确！')</script>");
				
			}
			else
			{
                
                string sql = "";
                sql = "select id from company where username='" + name.Value.Replace("'","''") + "'";
                // A true result is treated as the user name already being registered.
                if (hsjdata.datareader(sql) == true)
                {
                    Response.Write("<script>alert('对不起，你所填的用户名已经注册！')</script>");
                }
                else
                {
                    // The name is carried forward in session as typed, without quote doubling.
                    Session["getname"] = name.Value;
                    Response.Redirect("start2.aspx");
                }
			}
		}
	}
}
