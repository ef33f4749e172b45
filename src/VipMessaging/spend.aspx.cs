/*
 * Product search page. It binds every warekind name to CategoryGrid on each request, reads kind,
 * price, comp and keys from the request, and on first load runs searchware. searchware picks one
 * of nine query forms depending on which filters are set, then binds the result to WareGrid.
 * Paging reruns the same search using the fields that Page_Load filled again.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VipMessaging
{
	/// <summary>
	/// spend 的摘要说明。
	/// </summary>
	public class spend : System.Web.UI.Page
	{
		/// <summary>
		/// Allows a price filter to contain only price or ware.price, and, between, numbers, &lt;,
		/// &gt;, = and parentheses, case-insensitive. "price between 10 and 50" matches; "name='x'"
		/// does not.
		/// </summary>
		private const string PricePattern=@"^(\s*((ware\.)?price|and|between|\d+(\.\d+)?|[<>=()]))*\s*$";
		DataAccess hsjdata=new DataAccess();
		public String getkind="";
		public String getprice="";
		public String getcomp="";
		public String getkey="";
		protected System.Web.UI.WebControls.DataGrid CategoryGrid;
		protected System.Web.UI.WebControls.DataGrid WareGrid;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			string mysql="select name from warekind";
			DataSet myds=hsjdata.dbbind(mysql);
			CategoryGrid.DataSource=myds.Tables["mytable"].DefaultView;
			CategoryGrid.DataBind();
			{
				// Unlike comp and keys, this read has no fallback, so a request without kind
				// throws.
				getkind=Request["kind"].ToString();
				// Price is read only from the query string, while the other three values are read
				// from the whole request.
				getprice=Request.QueryString["price"];
				if(getprice==null){getprice="";}
				else if(getprice!="--- 所有范围 ---"&&!Regex.IsMatch(getprice,PricePattern,RegexOptions.IgnoreCase)){getprice="--- 所有范围 ---";}
				try
				{
				getcomp=Request["comp"].ToString();	
				}
				catch{getcomp="";}
				try
				{
					getkey=Request["keys"].ToString();
				}
				catch{getkey="";}
				// Only the first load searches; a paging postback searches through ChangeWarePage
				// instead.
				if(!this.IsPostBack)searchware();
				
			}
		}

		public void searchware()
		{
			//价格
			string mysql="";
			if(getprice=="")
			{
				// With no price at all, comp and keys are ignored and kind is matched as a
				// substring, so kind=Book also returns Bookshelf.
				mysql="select ware.id as id,name,simg,price from ware,company where kind like '%"+EscapeSql(getkind)+"%' and ware.compid=company.id";
			}
			else
			{
				if(getkind=="--- 所有分类 ---")
				{
					if(getprice=="--- 所有范围 ---")
					{
						if(getkey=="")mysql="select ware.id as id,name,simg,price from ware,company where compname like '%"+EscapeSql(getcomp)+"%' and ware.compid=company.id";
						else mysql="select ware.id as id,name,simg,price from ware,company where compname like '%"+EscapeSql(getcomp)+"%' and (ware.intro like '%"+EscapeSql(getkey)+"%' or ware.name like '%"+EscapeSql(getkey)+"%') and ware.compid=company.id";
					}
					else
					{
						// getprice is inserted unquoted as a SQL condition. Only text that matches
						// PricePattern reaches this point.
						if(getkey=="")mysql="select ware.id as id,name,simg,price from ware,company where "+getprice+" and compname like '%"+EscapeSql(getcomp)+"%' and ware.compid=company.id";
						else mysql="select ware.id as id,name,simg,price from ware,company where "+getprice+" and  compname like '%"+EscapeSql(getcomp)+"%' and (ware.intro like '%"+EscapeSql(getkey)+"%' or ware.name like '%"+EscapeSql(getkey)+"%') and ware.compid=company.id";
					}
				}
				else
				{
					if(getprice=="--- 所有范围 ---")
					{
						if(getkey=="")mysql="select ware.id as id,name,simg,price from ware,company where kind='"+EscapeSql(getkind)+"' and compname like '%"+EscapeSql(getcomp)+"%' and ware.compid=company.id";
						else mysql="select ware.id as id,name,simg,price from ware,company where kind='"+EscapeSql(getkind)+"' and compname like '%"+EscapeSql(getcomp)+"%' and (ware.intro like '%"+EscapeSql(getkey)+"%' or ware.name like '%"+EscapeSql(getkey)+"%') and ware.compid=company.id";	
					}
					else
					{
						// Example: kind=Books, price "price<100", comp and keys empty gives where
						// kind='Books' and price<100 and compname like '%%' and
						// ware.compid=company.id.
						if(getkey=="")mysql="select ware.id as id,name,simg,price from ware,company where kind='"+EscapeSql(getkind)+"' and "+getprice+" and compname like '%"+EscapeSql(getcomp)+"%' and ware.compid=company.id";
						else mysql="select ware.id as id,name,simg,price from ware,company where kind='"+EscapeSql(getkind)+"' and "+getprice+" and  compname like '%"+EscapeSql(getcomp)+"%' and (ware.intro like '%"+EscapeSql(getkey)+"%' or ware.name like '%"+EscapeSql(getkey)+"%') and ware.compid=company.id";
					}
				}
				
			}
			
			
			DataSet myds=hsjdata.dbbind(mysql);
			WareGrid.DataSource=myds.Tables["mytable"].DefaultView;
			WareGrid.DataBind();
		}
		//换页
		public void ChangeWarePage(object source,DataGridPageChangedEventArgs e)
		{
			// Page_Load has already filled the search fields again on this postback, so the new
			// page comes from the same filters.
			WareGrid.CurrentPageIndex=e.NewPageIndex;
			searchware();
		}

		private static string EscapeSql(string value)
		{
			return value==null?null:value.Replace("'","''");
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
