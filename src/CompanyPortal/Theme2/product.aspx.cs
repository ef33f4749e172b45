/*
 * Builds a company's product page from the numeric id in the request. The company row fills the
 * public string fields, the id goes into session under getcompanyid, and up to six of the
 * company's wares are bound to WareList. Label1 is hidden only when at least one ware row exists,
 * so with none the list stays unbound and the label shows.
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
namespace CompanyPortal.Theme2
{
	/// <summary>
	/// product 的摘要说明。
	/// </summary>
	public class product : System.Web.UI.Page
	{
		
		DataAccess hsjdata =new DataAccess();
		public string getname="";
		public string getmail="";
		public string getintro="";
		public string getimg="";
		public string getphone="";
		public string getaddr="";
		public string getlinkman="";
		public string getproduce="";
		public int getid;
		protected System.Web.UI.WebControls.DataList WareList;
		protected System.Web.UI.WebControls.Label Label1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// A missing id throws NullReferenceException, and a non-numeric one throws
			// FormatException.
			getid= int.Parse(Request["id"].ToString());

			Session["getcompanyid"]=getid;

			string sql;
			sql="select compname,mail,compintro,compimage,p1,p2,p3,addr,linkman,produce from company where id="+getid;		
			SqlDataReader objReader =hsjdata.readrow(sql);

			getname=objReader.GetValue(0).ToString();
			getmail=objReader.GetValue(1).ToString();
			getimg=objReader.GetValue(3).ToString();
			// The three phone columns are joined with two-space separators, so numbers a, b and c
			// read "a  b  c".
			getphone=objReader.GetValue(4).ToString()+"  "+objReader.GetValue(5).ToString()+"  "+objReader.GetValue(6).ToString();
			getaddr=objReader.GetValue(7).ToString();
			getlinkman=objReader.GetValue(8).ToString();
			getproduce=objReader.GetValue(9).ToString();
			objReader.Close();

			// top 6 caps the list at six rows; with no order by clause, which six come back is
			// left to the database.
			sql="select top 6 id,name,simg,price from ware where compid="+getid;
			DataSet objDataset1=hsjdata.dbbind(sql) ;
			WareList.DataSource = objDataset1.Tables["mytable"].DefaultView;
			if(objDataset1.Tables["mytable"].Rows.Count!=0)
			{
				WareList.DataBind();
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
