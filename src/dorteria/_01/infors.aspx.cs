/*
 * Loads a company's name, mail and image by the request's id into public fields for the markup,
 * and lists its msg rows of one fixed kind. The list is bound and Label1 hidden only when such
 * rows exist.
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

namespace dorteria._01
{
	/// <summary>
	/// infors 的摘要说明。
	/// </summary>
	public class infors : System.Web.UI.Page
	{
		private DataAccess hsjdata=new DataAccess();
		public string getname="",getmail="",getimg="";
		public int getid;
		protected System.Web.UI.WebControls.DataList BusinessList;
		protected System.Web.UI.WebControls.Label Label1;
		
		/// <summary>
		/// Runs on every request. A missing or non-numeric id throws before any query runs.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			getid=int.Parse(Request["id"].ToString());
			string mysql="select compname,mail,compintro,compimage from company where id="+getid;
			// The values are read without calling Read, relying on readrow returning the reader on
			// the first row.
			SqlDataReader mdr=hsjdata.readrow(mysql);
			getname=mdr.GetValue(0).ToString();
			getmail=mdr.GetValue(1).ToString();
			getimg=mdr.GetValue(3).ToString();
			mdr.Close();
			mysql="select id,title from msg where compid="+getid+" and kind='商业信息'";
			DataSet myds=hsjdata.dbbind(mysql);
			BusinessList.DataSource=myds.Tables["mytable"].DefaultView;
			if(myds.Tables["mytable"].Rows.Count!=0)
			{
				BusinessList.DataBind();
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
