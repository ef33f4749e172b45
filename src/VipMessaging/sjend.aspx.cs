/*
 * Searches companies by industry, region and keyword and shows the results in the pageable grid
 * dg1. The criteria are kept in ViewState-backed properties, so paging postbacks, which only call
 * searchit again, reuse them. The criteria come from the query string on the first request or from
 * the form on submit. searchit turns them into one of five queries.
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
	/// sjend 的摘要说明。
	/// </summary>
	public class sjend : System.Web.UI.Page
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

		DataAccess  hsjdata = new DataAccess();
		protected System.Web.UI.HtmlControls.HtmlSelect runkind;
		protected System.Web.UI.HtmlControls.HtmlSelect pro ;
		protected System.Web.UI.HtmlControls.HtmlInputText keys;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		/// <summary>
		/// Each getter returns an empty string when its key has never been set, so searchit never
		/// sees null.
		/// </summary>
		public string getkind { get { return (string)ViewState["getkind"]??""; } set { ViewState["getkind"]=value; } }	//本页的查询条件，翻页时再用
		public string getpro { get { return (string)ViewState["getpro"]??""; } set { ViewState["getpro"]=value; } }
		public string getkey { get { return (string)ViewState["getkey"]??""; } set { ViewState["getkey"]=value; } }
		protected System.Web.UI.WebControls.DataGrid dg1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//在下来列表框中显示各行业种类
			string sql;
			if (!this.IsPostBack)
			{
				sql="select name from runkind";
				DataSet ds=hsjdata.dbbind(sql);
				runkind.DataSource=ds.Tables["mytable"].DefaultView;
				runkind.DataTextField ="name";
				runkind.DataValueField ="name";
				runkind.DataBind ();
				// If thepro, thekind or thekeys is absent, Request gives null and ToString throws.
				// The catch then searches with whatever was assigned before the failure. With no
				// query string at all every value is empty, so the first branch runs with pro like
				// '%%', which matches every row whose pro is not null.
				try
				{
					getpro=Request["thepro"].ToString ();
					getkind=Request["thekind"].ToString ();
					getkey=Request["thekeys"].ToString ();
					searchit();
				}
				catch
				{
					searchit();
				}
			}

		}
		
		protected void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			getkind=runkind.Value;
			getpro=pro.Value;
			getkey=keys.Value;
			searchit();
		}
		public void searchit()
		{
			string sql="";
			string thekind=getkind.Replace("'","''");
			string thepro=getpro.Replace("'","''");
			string thekey=getkey.Replace("'","''");
			// An empty kind means only the region filter applies, and the region is matched
			// loosely with LIKE.
			if (getkind=="")
				sql="select compname,username,prodkind,pro from company where pro like '%" + thepro + "%'" ;
			else
			{
				// The two dashed strings are the "all" choices and drop their filter. They are
				// compared against the unescaped values, while the SQL uses the copies with
				// doubled quotes. For example, a set kind with the all-regions choice filters by
				// prodkind plus the keyword.
				if (getkind=="--- 所有分类 ---")
				{
					if (getpro=="--- 所有地区 ---")
					{
						sql="select compname,username,prodkind,pro from company where compname like '%" + thekey + "%' or produce like '%" + thekey + "%'  or compintro like '%" + thekey + "%'";
					}
					else
						sql="select compname,username,prodkind,pro from company where  pro='" + thepro + "' and (compname like '%" + thekey + "%' or produce like '%" + thekey + "%'  or compintro like '%" + thekey + "%')";
				}
				else
				{
					if (getpro=="--- 所有地区 ---")
					{
						sql="select compname,username,prodkind,pro from company where  prodkind='" + thekind + "' and (compname like '%" + thekey + "%' or produce like '%" + thekey + "%'  or compintro like '%" + thekey + "%')";
					}
					else 
						sql="select compname,username,prodkind,pro from company where prodkind='" + thekind + "' and pro='" +thepro+ "' and (compname like '%" + thekey + "%' or produce like '%" + thekey + "%'  or compintro like '%" + thekey + "%')";
				}
			}
			DataSet ds=hsjdata.dbbind(sql);
			dg1.DataSource =ds.Tables["mytable"].DefaultView ;
			dg1.DataBind ();
		
		}
		public void cgpage(object source,DataGridPageChangedEventArgs e) 
		{ 
			// The grid must be bound again after its page index changes. searchit does this with
			// the criteria kept in ViewState.
			this.dg1.CurrentPageIndex = e.NewPageIndex; 
			this.searchit();
		
		} 
	
	
	}
}
