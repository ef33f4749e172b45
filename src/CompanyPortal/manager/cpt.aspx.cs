/*
 * Lets a logged-in manager view and edit the first fifteen columns of the cpt table through
 * TextBox1 to TextBox15. Page_Load sends visitors without a manager session to index.aspx and, on
 * the first request only, fills the boxes from the row that readrow returns. The 提交 button writes
 * all fifteen boxes back in one UPDATE and then shows an alert.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VipMessaging;
namespace CompanyPortal.manager
{
	/// <summary>
	/// cpt 的摘要说明。
	/// </summary>
	public class cpt : System.Web.UI.Page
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
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.TextBox TextBox4;
		protected System.Web.UI.WebControls.TextBox TextBox5;
		protected System.Web.UI.WebControls.TextBox TextBox6;
		protected System.Web.UI.WebControls.TextBox TextBox7;
		protected System.Web.UI.WebControls.TextBox TextBox8;
		protected System.Web.UI.WebControls.TextBox TextBox9;
		protected System.Web.UI.WebControls.TextBox TextBox10;
		protected System.Web.UI.WebControls.TextBox TextBox11;
		protected System.Web.UI.WebControls.TextBox TextBox12;
		protected System.Web.UI.WebControls.TextBox TextBox13;
		protected System.Web.UI.WebControls.TextBox TextBox14;
		protected System.Web.UI.WebControls.TextBox TextBox15;
		protected System.Web.UI.WebControls.Button 提交;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			string sql="";
			// Session["managerin"] is set by the login in manager/index.aspx, and any non-null
			// value admits the user, whatever kind it holds.
			if (Session["managerin"] !=null)
			{
				// Filling only on the first request keeps the user's edits, because on a postback
				// the boxes already hold the posted text. Reloading here would overwrite that text
				// before 提交_Click reads it.
				if (!this.IsPostBack )
				{
					sql="select * from cpt";
					SqlDataReader dr=hsjdata.readrow(sql);
					// Columns are taken by position, so TextBox N shows column N-1 of select *;
					// for example TextBox13 gets column 12. Reordering the table's columns changes
					// which box shows which value.
					TextBox1.Text=dr.GetValue (0).ToString ();
					TextBox2.Text=dr.GetValue (1).ToString ();
					TextBox3.Text=dr.GetValue (2).ToString ();
					TextBox4.Text=dr.GetValue (3).ToString ();
					TextBox5.Text=dr.GetValue (4).ToString ();
					TextBox6.Text=dr.GetValue (5).ToString ();
					TextBox7.Text=dr.GetValue (6).ToString ();
					TextBox8.Text=dr.GetValue (7).ToString ();
					TextBox9.Text=dr.GetValue (8).ToString ();
					TextBox10.Text=dr.GetValue (9).ToString ();
					TextBox11.Text=dr.GetValue (10).ToString ();
					TextBox12.Text=dr.GetValue (11).ToString ();
					TextBox13.Text=dr.GetValue (12).ToString ();
					TextBox14.Text=dr.GetValue (13).ToString ();
					TextBox15.Text=dr.GetValue (14).ToString ();
					dr.Close();
				}

			}
			else
			{
				Response.Redirect("index.aspx");
			}
		}

		protected void 提交_Click(object sender, System.EventArgs e)
		{
			string sql="";
			// Each value has its single quotes doubled so that it stays inside its quoted SQL
			// literal; for example O'Neil becomes O''Neil. The box-to-column order here must match
			// the positional order used in Page_Load. The statement has no WHERE clause, so every
			// row of cpt receives these values.
			sql="update cpt set cqu='"+TextBox1.Text.Replace("'","''") +"',mainboard='"+TextBox2.Text.Replace("'","''") +
				"',neicun='"+TextBox3.Text.Replace("'","''") +"',yingpan='"+TextBox4.Text.Replace("'","''") +
				"',xianka='"+TextBox5.Text.Replace("'","''") +"',xianshiqi='"+TextBox6.Text.Replace("'","''") +
				"',ruanqu='"+TextBox7.Text.Replace("'","''") +"',guangqu='"+TextBox8.Text.Replace("'","''") +
				"',jianpan='"+TextBox9.Text.Replace("'","''") +"',jixiang='"+TextBox10.Text.Replace("'","''") +
				"',yinxiang='"+TextBox11.Text.Replace("'","''") +"',qita='"+TextBox12.Text.Replace("'","''") +
				"',price='"+TextBox13.Text.Replace("'","''") +"',comp='"+TextBox14.Text.Replace("'","''") +
				"',phone='"+TextBox15.Text.Replace("'","''") +	"'";
			hsjdata.moddata(sql);
			Response.Write ("<script>alert('配置成功！')</script>");
		}

	}
}
