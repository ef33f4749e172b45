/*
 * Lets a logged-in company choose its site template. Page_Load takes the company id from Session
 * and redirects to index.aspx when it is missing. Button1_Click writes the chosen template number
 * to the company's pagekind column.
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
	/// vip1 的摘要说明。
	/// </summary>
	public class vip1 : System.Web.UI.Page
	{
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
		 DataAccess   hsjdata=new DataAccess();
		private int  getid;
		protected System.Web.UI.WebControls.RadioButton r1;
		protected System.Web.UI.WebControls.RadioButton r2;
		protected System.Web.UI.WebControls.RadioButton r3;
		protected System.Web.UI.WebControls.RadioButton r4;
		protected System.Web.UI.WebControls.RadioButton r5;
		protected System.Web.UI.WebControls.RadioButton r6;
		protected System.Web.UI.WebControls.RadioButton r7;
		protected System.Web.UI.WebControls.RadioButton r8;
		protected System.Web.UI.WebControls.RadioButton r9;
		protected System.Web.UI.WebControls.RadioButton r10;
		protected System.Web.UI.WebControls.RadioButton r11;
		protected System.Web.UI.WebControls.RadioButton r12;
		protected System.Web.UI.WebControls.Button Button1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//用途：取得公司ID值
			try
			{
				// getid is read on every request, postbacks included, because Button1_Click runs
				// after Page_Load on the same new page object and depends on it.
				getid=int.Parse(Session["getcompid"].ToString());
			}
			catch
			{
				Response.Redirect("index.aspx");
			}
			// 在此处放置用户代码以初始化页面
		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			string sql="";

			// The buttons are tested in order from r1 to r12, and the first checked one decides
			// the value. Button rN stores the two-digit code for N; for example r7 gives
			// pagekind='07' and r10 gives '10'.
			if (r1.Checked  )
			{
				sql="update company set pagekind='01' where id=" + getid;
			}
			else
				if (r2.Checked)
			{
				sql="update company set pagekind='02' where id=" + getid;
			}
			else
				if (r3.Checked )
			{
				sql="update company set pagekind='03' where id=" + getid;
			}
				else
				if (r4.Checked )
			{
				sql="update company set pagekind='04' where id=" + getid;
			}
			else
				if (r5.Checked )
			{
				sql="update company set pagekind='05' where id=" + getid;
			}
				else
				if (r6.Checked )
			{
				sql="update company set pagekind='06' where id=" + getid;
			}
			else
				if (r7.Checked )
			{
				sql="update company set pagekind='07' where id=" + getid;
			}
				else
				if (r8.Checked )
			{
				sql="update company set pagekind='08' where id=" + getid;
			}
			else
				if (r9.Checked )
			{
				sql="update company set pagekind='09' where id=" + getid;
			}
				else
				if (r10.Checked )
			{
				sql="update company set pagekind='10' where id=" + getid;
			}
			else
				if (r11.Checked )
			{
				sql="update company set pagekind='11' where id=" + getid;
			}
				else
				if (r12.Checked)
			{
				sql="update company set pagekind='12' where id=" + getid;
			}
			// If no button is checked, sql is still the empty string when it reaches moddata. The
			// alert follows without any check of the result.
			hsjdata.moddata(sql);
			Response.Write ("<script>alert('你网站的模板已经成功更改！')</script>");
		}

		protected void RadioButton10_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
