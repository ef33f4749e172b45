/*
 * Recruitment page for one company. The numeric id in the request selects the company row for its
 * name, mail and image, and that company's 招聘信息 messages are bound to JobList. Label1 is hidden
 * only when at least one message exists, so with none the list stays unbound and the label shows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VipMessaging;

namespace dorteria._01
{
	/// <summary>
	/// Recruitment 的摘要说明。
	/// </summary>
	public class Recruitment : System.Web.UI.Page
	{
		public string getname="";
		public string getmail="";
		public string getimg="";
		DataAccess hsjdata =new DataAccess();
		public int getid;
		protected System.Web.UI.WebControls.DataList JobList;
		protected System.Web.UI.WebControls.Label Label1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// A missing id throws NullReferenceException, and a non-numeric one throws
			// FormatException.
			getid= int.Parse(Request["id"].ToString());
			string sql;
			sql="select compname,mail,compintro,compimage from company where id="+getid;		
			SqlDataReader objReader =hsjdata.readrow(sql);

			getname=objReader.GetValue(0).ToString();
			getmail=objReader.GetValue(1).ToString();
			// Ordinal 3 is compimage in the select list.
			getimg=objReader.GetValue(3).ToString();
			objReader.Close();

			sql="select id,title from msg where compid="+getid+" and kind='招聘信息'";
			DataSet objDataset1=hsjdata.dbbind(sql) ;
			JobList.DataSource = objDataset1.Tables["mytable"].DefaultView;
			if(objDataset1.Tables["mytable"].Rows.Count!=0)
			{
				JobList.DataBind();
				Label1.Visible=false;
			}
		}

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
	}
}
