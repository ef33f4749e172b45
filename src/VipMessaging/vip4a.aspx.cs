/*
 * Lets a company whose session id passes the ifsend check post a message; Page_Load checks the id
 * on each request, then the submit handler inserts the message into msg.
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
	/// vip4a 的摘要说明。
	/// </summary>
	public class vip4a : System.Web.UI.Page
	{
		DataAccess hsjdata=new DataAccess();
		/// <summary>
		/// Set by Page_Load, which runs before Submit1_ServerClick in each request, so the insert
		/// uses the id just checked.
		/// </summary>
		private int getid;
		protected System.Web.UI.HtmlControls.HtmlInputText title;
		protected System.Web.UI.HtmlControls.HtmlSelect categorySelect;
		protected System.Web.UI.HtmlControls.HtmlTextArea content;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				getid=int.Parse(Session["getcompid"].ToString());
				if(!hsjdata.ifsend(getid))
				{
					Session["callwrong"]="yes";
					Response.Redirect("vip.aspx");
				}
			}
			catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))	//Response.Redirect 结束请求时抛出的不在这里接住
			{
				// Reached when the session value is missing or not an integer, since ToString or
				// int.Parse then throws.
				Response.Redirect("index.aspx");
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

		private static string SqlText(string value)
		{
			// Doubles single quotes so text stays inside its SQL literal, e.g. O'Neil becomes
			// O''Neil; null passes through and concatenates as empty.
			return value == null ? value : value.Replace("'", "''");
		}

		protected void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			string myselect;
			// No column list, so the values must match msg's column order: title, content, id,
			// time, category.
			myselect="insert into msg values('"+SqlText(title.Value)+"','"+SqlText(content.Value)+"',"+getid+",'"+System.DateTime.Now.ToString()+"','"+SqlText(categorySelect.Value)+"')";
			try
			{
				hsjdata.moddata(myselect);
				Response.Write("<script>alert('消息已成功发布！')</script>");
			}
			catch
			{
				Response.Write("<script>alert('加入数据库时发生错误，请稍后再试！')</script>");
			}


		}
	}
}
