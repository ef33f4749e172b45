/*
 * Loads one company's profile by the request's id, including an introduction turned into HTML, and
 * lists that company's msg rows of one fixed kind. The list is bound and Label1 hidden only when
 * such rows exist.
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
	/// RecruitmentPage 的摘要说明。
	/// </summary>
	public class RecruitmentPage : System.Web.UI.Page
	{
		private DataAccess hsjdata=new DataAccess();
		public string getname="",getmail="",getintro="",getimg="",getphone="",getaddr="",getlinkman="",getproduce="";
		public int getid;
		protected System.Web.UI.WebControls.DataList JobList;
		protected System.Web.UI.WebControls.Label Label1;
		
		/// <summary>
		/// Runs on every request. A missing or non-numeric id throws before any query runs.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			getid=int.Parse(Request["id"].ToString());
			Session["getcompanyid"]=getid;
			string mysql="select compname,mail,compintro,compimage,p1,p2,p3,addr,linkman,produce from company where id="+getid;
			// GetValue is used without calling Read, relying on readrow returning the reader on
			// the first row.
			SqlDataReader mdr=hsjdata.readrow(mysql);
			getname=mdr.GetValue(0).ToString();
			getmail=mdr.GetValue(1).ToString();
			getintro=mdr.GetValue(2).ToString();
			getintro=getintro.Replace(" ","　");
			getintro=getintro.Replace("\n","<br>");
			getimg=mdr.GetValue(3).ToString();
			getphone=mdr.GetValue(4).ToString()+"  "+mdr.GetValue(5).ToString()+"  "+mdr.GetValue(6).ToString();
			getaddr=mdr.GetValue(7).ToString();
			getlinkman=mdr.GetValue(8).ToString();
			getproduce=mdr.GetValue(9).ToString();
			mdr.Close();


			//信息
			mysql="select id,title from msg where compid="+getid+" and kind='招聘信息'";
			DataSet myds=hsjdata.dbbind(mysql);
			JobList.DataSource=myds.Tables["mytable"].DefaultView;
			// With zero rows JobList stays unbound and Label1 keeps the visibility set in the
			// markup.
			if(myds.Tables["mytable"].Rows.Count!=0)
			{
				JobList.DataBind();
				Label1.Visible=false;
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
	}
}
