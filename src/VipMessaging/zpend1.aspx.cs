/*
 * Displays one message with its company's name and phone numbers, and offers a search form that
 * passes its terms on to zp.aspx. Page_Load loads the message and the company together by joining
 * msg to company on compid. Submit1_ServerClick redirects with the form values in the query
 * string.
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
	/// zpend 的摘要说明。
	/// </summary>
	public class zpend : System.Web.UI.Page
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
		public string gettitle="";
		public string getpubtime="";
		public string getphone="";
		public string getcontent="";
		public string getcompname="";
		protected System.Web.UI.HtmlControls.HtmlSelect times;
		protected System.Web.UI.HtmlControls.HtmlInputPassword comp;
		protected System.Web.UI.HtmlControls.HtmlInputText  keys;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			int getid=int.Parse(Request["id"].ToString());
			string sql="select p1,p2,p3,title,pubtime,compname,content from msg,company where msg.compid=company.id and   msg.id=" + getid;
			SqlDataReader dr =hsjdata.readrow(sql);
			// The three phone columns are joined with single spaces; for example 123, 456 and 789
			// give "123 456 789".
			getphone=dr.GetValue (0).ToString ()+" "+dr.GetValue (1).ToString ()+" "+dr.GetValue (2).ToString ();
			gettitle=dr.GetValue (3).ToString ();
			getpubtime=dr.GetValue (4).ToString ();
			getcompname=dr.GetValue (5).ToString ();
			getcontent=Server.HtmlEncode(dr.GetValue (6).ToString ());
			dr.Close();
			// Encoding happens first so that the &nbsp; and <br> inserted next reach the page as
			// markup instead of being escaped into visible text.
			getcontent=getcontent.Replace(" ","&nbsp;");
			getcontent=getcontent.Replace("\n","<br>");
		}

		protected void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			// At least one of the company or keyword fields must be filled; the time choice alone
			// is not enough.
			if (comp.Value =="" && keys.Value =="")
			{
				Response.Write ("<script>alert('请至少输入一个查询条件！')</script>");
			}
			else
			{
				string thetime=times.Value ;
				string thecomp=comp.Value ;
				string thekeys=keys.Value ;
				Response.Redirect("zp.aspx?times=" +thetime +"&&comp=" +thecomp +"&&keys=" +thekeys);
			}
		}
	}
}
