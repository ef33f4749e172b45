/*
 * Detail page for one message. It reads the company id comp and the message id id from the
 * request, loads the company's name, mail and image and the message's title, content and time, and
 * exposes them as public fields for the markup. The content is HTML-encoded, and then spaces and
 * line breaks are turned into &nbsp; and <br>.
 */
namespace dorteria._01 {
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using VipMessaging;

	public class CompanyDetailPage : System.Web.UI.Page {
		DataAccess hsjdata=new DataAccess();
		public int getid;
		public string getname="";
		public string getmail="";
		public string getimg="";
		public string title="";
		public string content="";
		public string pubtime="";


		protected void Page_Load(object sender, System.EventArgs e) {
			
			// int.Parse leaves only digits for the SQL text, and a missing or non-numeric comp
			// throws.
			getid=int.Parse (Request["comp"].ToString());

			string sql="select compname,mail,compintro,compimage from company where id="+getid;
			// readrow returns the reader already on the first row, so values are read without
			// calling Read; Close also closes its connection.
			SqlDataReader row=hsjdata.readrow (sql);
			getname=row.GetValue (0).ToString();
			getmail=row.GetValue (1).ToString();
			getimg=row.GetValue (3).ToString();
			row.Close();
			int msgid=int.Parse (Request["id"].ToString());
			sql="select title,content,pubtime from msg where id="+msgid;
			row=hsjdata.readrow (sql);
			title=row.GetValue (0).ToString();
			// Because the content is encoded first, the &nbsp; and <br> added below are the only
			// markup in it.
			content=Server.HtmlEncode(row.GetValue (1).ToString());
			content=content.Replace (" ","&nbsp;");
			content=content.Replace ("\n","<br>");
			pubtime=row.GetValue (2).ToString();
			row.Close();

		}

		#region Web 表單設計工具產生的程式碼
		override protected void OnInit(EventArgs e) {
			//
			// 此為 ASP.NET Web 表單設計工具所需的呼叫。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 此為設計工具支援所必須的方法，請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent() {    

		}
		#endregion
	}
}
