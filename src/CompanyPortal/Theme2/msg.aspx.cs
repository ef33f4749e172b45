/*
 * Shows one company's contact fields, loaded by the request's id in the same way as the other
 * company pages, and stores visitor messages for that company. On a postback Page_Load runs first
 * and parses id again, so Button1_Click writes the new liuyan row with that company's id. After
 * the insert the five text boxes are cleared and a script alert is written to the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using VipMessaging;

namespace CompanyPortal.Theme2
{
	/// <summary>
	/// MessageBoardPage 的摘要说明。
	/// </summary>
	public class MessageBoardPage : System.Web.UI.Page
	{
		private DataAccess hsjdata=new DataAccess();
		public string getname="",getmail="",getintro="",getimg="",getphone="",getaddr="",getlinkman="",getproduce="";
		public int getid;

		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.TextBox TextBox4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox TextBox5;
		protected System.Web.UI.WebControls.Button Button1;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			getid=int.Parse(Request["id"].ToString());
			Session["getcompanyid"]=getid;
			string mysql="select compname,mail,compintro,compimage,p1,p2,p3,addr,linkman,produce from company where id="+getid;
			// The values are read with GetValue without calling Read, relying on readrow returning
			// the reader on the first row. The reader is closed before any click handler runs its
			// own statement.
			SqlDataReader mdr=hsjdata.readrow(mysql);
			getname=mdr.GetValue(0).ToString();
			getmail=mdr.GetValue(1).ToString();
			getimg=mdr.GetValue(3).ToString();
			getphone=mdr.GetValue(4).ToString()+"  "+mdr.GetValue(5).ToString()+"  "+mdr.GetValue(6).ToString();
			getaddr=mdr.GetValue(7).ToString();
			getlinkman=mdr.GetValue(8).ToString();
			getproduce=mdr.GetValue(9).ToString();
			mdr.Close();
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

		/// <summary>
		/// The insert lists no columns, so the values must follow the liuyan table's column order:
		/// TextBox1, TextBox3, TextBox5, TextBox2, the company id, the server time, then TextBox4.
		/// </summary>
		protected void Button1_Click(object sender, System.EventArgs e)
		{
			// DateTime.Now.ToString() uses the server's current culture, so the stored time text
			// follows that format.
			string mysql="insert into liuyan values('"+EscapeSql(TextBox1.Text)+"','"+EscapeSql(TextBox3.Text)+"','"+EscapeSql(TextBox5.Text)+"','"+EscapeSql(TextBox2.Text)+"',"+getid+",'"+DateTime.Now.ToString()+"','"+EscapeSql(TextBox4.Text)+"')";
			hsjdata.moddata(mysql);
			TextBox1.Text="";
				TextBox2.Text="";
				TextBox3.Text="";
				TextBox4.Text="";
				TextBox5.Text="";
			Response.Write("<script>alert('留言成功！')</script>");
		}

		/// <summary>
		/// Doubles each single quote, the way a quote is written inside a SQL string literal:
		/// O'Neil becomes O''Neil. Null comes back as null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value==null?null:value.Replace("'","''");
		}
	}
}
