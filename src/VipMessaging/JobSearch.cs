/*
 * Job-posting search that lists msg rows of kind 招聘信息, joined with their company, in a paged
 * DataGrid. The results can be filtered by company name, by keywords in the title or content, and
 * by a time condition. The built query is kept in session state so the paging handler can rebind
 * with it. Criteria come from the query string on the first load or from the form on submit, and
 * searchit turns them into SQL.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VipMessaging
{
	public class JobSearch : System.Web.UI.Page
	{
		DataAccess hsjdata=new DataAccess();
		private string sql { get { return (string)Session["jobsql"]; } set { Session["jobsql"]=value; } }	//每个访客自己的查询，翻页时再用
		private string getcomp="";
		private string getkeys="";
		private string gettimes="";

		protected System.Web.UI.HtmlControls.HtmlSelect times;
		protected System.Web.UI.HtmlControls.HtmlInputText comp;
		protected System.Web.UI.HtmlControls.HtmlInputText keys;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
		protected System.Web.UI.WebControls.DataGrid JobGrid;


		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.Page.IsPostBack)
			{
				try
				{
				// A missing times value makes ToString throw, which skips the search and falls to
				// the outer catch; a missing keys or comp value only becomes empty.
				gettimes=Request["times"].ToString();
				try
				{
				getkeys=Request["keys"].ToString();
				}
				catch
				{
					getkeys="";
				}
				try
				{
				getcomp=Request["comp"].ToString();
				}
				catch
				{
					getcomp="";
				}
				searchit();
				}
				catch
				{
					// Default listing, with no filter other than the kind.
					sql="select msg.id as id ,title,pubtime,compname from msg,company where msg.compid=company.id and kind='招聘信息'";
					binddata(sql);
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

		protected void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			getcomp=comp.Value;
			getkeys=keys.Value;
			gettimes=times.Value;
			// A company name or keywords are needed; the time choice alone is not enough.
			if (getcomp==""&&getkeys=="") 
				Response.Write("<script>alert('请至少输入一个查询条件！')</script>");
			else
			{
				searchit();
			}
		}

		public void JobPageChanged(object source, DataGridPageChangedEventArgs e)
		{
			JobGrid.CurrentPageIndex = e.NewPageIndex;
			binddata(sql);
		}

		public void binddata(string sql1)
		{
			DataSet mydata=hsjdata.dbbind(sql1);
			JobGrid.DataSource = mydata.Tables["mytable"].DefaultView;
			JobGrid.DataBind();
		}

		public void searchit()
		{
			// The time value is placed in the WHERE clause as written, so only values found among
			// the dropdown's options are used; anything else falls back to all times.
			if (gettimes!="--- 所有时间 ---"&&times.Items.FindByValue(gettimes)==null)
				gettimes="--- 所有时间 ---";
			if (getcomp=="")
			{
				if (gettimes=="--- 所有时间 ---")
				{
					// Empty keywords give like '%%', which matches every non-null title or
					// content.
					sql="select msg.id as id ,title,pubtime,compname from msg,company where (title like '%"+getkeys.Replace("'","''")+"%' or content like '%"+getkeys.Replace("'","''")+"%') and msg.compid=company.id and kind='招聘信息'";
				}
				else
					sql="select msg.id as id ,title,pubtime,compname from msg,company where "+gettimes+" and (title like '%"+getkeys.Replace("'","''")+"%' or content like '%"+getkeys.Replace("'","''")+"%') and msg.compid=company.id and kind='招聘信息'";
			}
			else
			{
				if (gettimes=="--- 所有时间 ---")
				{
					// Without keywords this branch leaves out the title and content test entirely.
					if (getkeys=="")						
						sql="select msg.id as id ,title,pubtime,compname from msg,company where compname like '%"+getcomp.Replace("'","''")+"%' and msg.compid=company.id and kind='招聘信息'";
					else
						sql="select msg.id as id ,title,pubtime,compname from msg,company where (title like '%"+getkeys.Replace("'","''")+"%' or content like '%"+getkeys.Replace("'","''")+"%') and compname like '%"+getcomp.Replace("'","''")+"%' and msg.compid=company.id and kind='招聘信息'";
				}
				else
					sql="select msg.id as id ,title,pubtime,compname from msg,company where "+gettimes+" and (title like '%"+getkeys.Replace("'","''")+"%' or content like '%"+getkeys.Replace("'","''")+"%') and compname like '%"+getcomp.Replace("'","''")+"%' and msg.compid=company.id and kind='招聘信息'";
			}
			binddata(sql);
		}
	}
}
