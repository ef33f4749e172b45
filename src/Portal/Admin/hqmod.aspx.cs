/*
 * Edits one record of the hp table, chosen by the id in the query string. The first request fills
 * the kind drop-down from hq1 and loads the record's title, content and kind. Button1_Click writes
 * the edited values back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VipMessaging;
namespace Portal.Admin
{
	/// <summary>
	/// modhq 的摘要说明。
	/// </summary>
	public class modhq : System.Web.UI.Page
	{
		 DataAccess  hsjdata=new DataAccess();
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.DropDownList kind;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Button Button1;
		private  int getid;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			//绑定下拉式列表框
			getid=int.Parse(Request["id"].ToString ());
			// The id above is parsed on every request, postbacks included, because the page object
			// is rebuilt each time and Button1_Click needs getid.
			if (!this.IsPostBack)
			{
				string  sql="select kind from hq1 ";
				DataSet ds=hsjdata.dbbind(sql);
				kind.DataSource=ds.Tables["mytable"].DefaultView;
				kind.DataTextField ="kind";
				kind.DataValueField  ="kind";
				kind.DataBind ();
				 sql="select title,kind,content from hp where id=" + getid;
				SqlDataReader dr=hsjdata.readrow(sql);
				TextBox1.Text=dr.GetValue (0).ToString ();	
				TextBox2.Text=dr.GetValue (2).ToString ();	
				// Any &nbsp; and <br> in the stored content are turned back into spaces and line
				// breaks for editing.
				TextBox2.Text=TextBox2.Text.Replace("&nbsp;"," ");
				TextBox2.Text=TextBox2.Text.Replace("<br>","\n");
				// The stored kind is matched by its text. If no item has that text, FindByText
				// gives null and IndexOf gives -1.
				kind.SelectedIndex=kind.Items.IndexOf(kind.Items.FindByText(dr.GetValue (1).ToString ()));
				dr.Close();
			}
	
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
			// A manager whose session kind is 低 returns without saving. With no manager session at
			// all, the ToString call throws instead.
			if (Session["managerin"].ToString ()=="低")	
				return;
			string sql;
			sql="update hp set title='"+TextBox1.Text.Replace("'","''") +"',content='"+TextBox2.Text.Replace("'","''") 
				+"',kind='"+kind.SelectedItem .Text.Replace("'","''") 
				+"'  where id=" +getid;
			hsjdata.moddata(sql);
			Response.Write ("<script>alert('修改成功！')</script>");
		}
	}
}
