/*
 * Shows one company's public profile and its business messages. Page_Load takes the company id
 * from the request, keeps it in Session, reads the company row into public string fields and binds
 * that company's messages to dl1. Label1 stays visible only when no message is found.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VipMessaging;
namespace CompanyPortal.Theme2
{
	/// <summary>
	/// infors 的摘要说明。
	/// </summary>
	public class infors : System.Web.UI.Page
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

		protected System.Web.UI.WebControls.DataList dl1;
		protected System.Web.UI.WebControls.Label Label1;
		DataAccess   hsjdata=new DataAccess();
		public int getid;
		public string getname="";
		public string getmail="";
		public string getintro="";
		public string getimg="";
		public string getphone="";
		public string getaddr="";
		public string getlinkman="";
		public string getproduce="";
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			getid=int.Parse(Request["id"].ToString());
            // A missing or non-numeric id makes the parse above throw before anything is stored in
            // Session.
            Session["getcompanyid"] = getid;
            string sql;
			sql="select compname,mail,compintro,compimage,p1,p2,p3,addr,linkman,produce from company where id=" + getid; 
			SqlDataReader dr=hsjdata.readrow(sql);
			getname=dr.GetValue (0).ToString ();
			getmail=dr.GetValue (1).ToString ();
			getimg=dr.GetValue (3).ToString ();
			// The three phone columns are joined with two spaces each, so an empty column still
			// leaves its gap; for example 123, empty and 456 give "123    456".
			getphone =dr.GetValue (4).ToString () + "  " + dr.GetValue (5).ToString () + "  " + dr.GetValue (6).ToString ();
			getaddr =dr.GetValue (7).ToString ();
			getlinkman=dr.GetValue (8).ToString ();
			getproduce =dr.GetValue (9).ToString ();
			dr.Close();
			sql="select id,title from msg where compid=" + getid +" and kind='商业信息'";
			DataSet ds=hsjdata.dbbind(sql);
			dl1.DataSource=ds.Tables["mytable"].DefaultView;
			// The DataSource is always assigned, but DataBind runs only when rows exist, so with
			// no messages dl1 renders nothing and Label1 keeps showing.
			if (ds.Tables["mytable"].Rows.Count !=0)
			{
				dl1.DataBind();
				Label1.Visible =false;
			}
		}
	}
}
