/*
 * Lets a logged-in company edit one of its own messages in the msg table. Page_Load redirects
 * unless the id belongs to the company in Session["getcompid"], and it fills the form on the first
 * request. Button1_Click saves the title, content and kind.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace VipMessaging
{
	/// <summary>
	/// seecontent 的摘要说明。
	/// </summary>
	public class seecontent : System.Web.UI.Page
	{
		DataAccess   hsjdata=new DataAccess();
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			string sql;
			getid=int.Parse(Request["id"].ToString ());
			// The null test comes first, so the session value is parsed only when it is present.
			// The parameterized query confirms that the message belongs to this company, and
			// Response.Redirect ends the request before the form is filled.
			if(Session["getcompid"]==null || !hsjdata.datareader("select id from msg where id=@id and compid=@compid",new SqlParameter("@id",getid),new SqlParameter("@compid",int.Parse(Session["getcompid"].ToString()))))Response.Redirect("index.aspx");
			if (!this.IsPostBack)
			{
				sql="select title,content,kind from msg where id=" + getid;
				SqlDataReader dr=hsjdata.readrow(sql);
				TextBox1.Text=dr.GetValue (0).ToString ();	
				TextBox2.Text=dr.GetValue (1).ToString ();	
				TextBox2.Text=TextBox2.Text.Replace("&nbsp;"," ");
				// Any &nbsp; and <br> in the stored content are turned back into spaces and line
				// breaks so that the text box shows plain text.
				TextBox2.Text=TextBox2.Text.Replace("<br>","\n");
				
				// Setting the HtmlSelect's Value selects the option whose value equals the stored
				// kind.
				s1.Value =dr.GetValue (2).ToString ();	
				dr.Close();
			}
		}
		private  int getid;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.HtmlControls.HtmlSelect s1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Button Button1;
		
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
			string sql;
			sql="update msg set title='"+TextBox1.Text.Replace("'","''") +"',content='"+TextBox2.Text.Replace("'","''") 
				+"',kind='"+s1.Value.Replace("'","''") 
				+"'  where id=" +getid;
			hsjdata.moddata(sql);
			Response.Write ("<script>alert('修改成功！')</script>");
		}
	}
}
