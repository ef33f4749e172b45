/*
 * Search page over table hp. On first load it fills runkind from hq1 plus an all-categories row,
 * then searches with times, kind and keys from the request; if any of these is missing, it lists
 * every hp row newest first instead. Submit1 runs the same search with values from the form
 * controls. searchit builds the SQL text and stores it in Session["hqsql"] through sql, so
 * ChangePage can rerun that query when ResultGrid changes page.
 */
namespace VipMessaging {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class SearchPage : System.Web.UI.Page {
		DataAccess hsjdata=new DataAccess();
		private string sql { get { return (string)Session["hqsql"]; } set { Session["hqsql"]=value; } }	//每个访客自己的查询，翻页时再用
		/// <summary>
		/// These filters feed searchit and are set from the query string or the form before each
		/// call.
		/// </summary>
		private string getkind="";
		private string getkeys="";
		private string gettimes="";
		protected System.Web.UI.HtmlControls.HtmlSelect times;
		protected System.Web.UI.HtmlControls.HtmlSelect runkind;

		protected System.Web.UI.HtmlControls.HtmlInputText keys;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
		protected System.Web.UI.WebControls.DataGrid ResultGrid;



		protected void Page_Load(object sender, System.EventArgs e) {
			if (!this.Page.IsPostBack) {
				// Assigning sql also writes Session["hqsql"]; the value is replaced below by
				// searchit or by the fallback list.
				sql="select kind from hq1";
				DataSet ds=hsjdata.dbbind(sql);
				// The added row's text is the value searchit treats as all categories, so picking
				// it drops the kind filter; the row is appended after the fetched kinds.
				DataRow drow=ds.Tables ["mytable"].NewRow();
				drow[0]="--- 所有分类 ---";
				ds.Tables["mytable"].Rows.Add(drow);
				runkind.DataSource=ds.Tables["mytable"].DefaultView;
				runkind.DataTextField="kind";
				runkind.DataValueField="kind";
				runkind.DataBind();
				try {
					// Request returns null for an absent key, so ToString throws and the catch
					// shows the full list; a search needs all three keys to be present.
					gettimes=Request["times"].ToString();
					getkind=Request["kind"].ToString ();
					getkeys=Request["keys"].ToString ();
					searchit ();
				}
				catch {
					sql="select title, kind,pubtime, id from hp order by pubtime desc";
					binddata (sql);
				}
			}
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



		protected void Submit1_ServerClick(object sender, System.EventArgs e) {

			getkind=runkind.Value ;
			getkeys=keys.Value ;
			gettimes=times.Value ;
			searchit ();


		}

		public void ChangePage(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e) {
			// Reuses the query saved in session instead of rebuilding it, so paging keeps the
			// filters of the last search.
			ResultGrid.CurrentPageIndex = e.NewPageIndex;
			binddata (sql);
		}

		public void binddata (string sql1) {
			DataSet ds=hsjdata.dbbind(sql1);
			ResultGrid.DataSource=ds.Tables["mytable"].DefaultView;
			ResultGrid.DataBind();
		}

		public void searchit () {
			// gettimes goes into the SQL text unchanged, so it must equal one of the option values
			// of times; any other value falls back to the all-time text.
			if (!IsTimeOption (gettimes))
				gettimes="--- 所有时间 ---";
			// There are four query shapes: with or without the kind filter, and with or without
			// the time clause. keys is matched in title or content with LIKE, so an empty keys
			// matches every row whose title or content is not null.
			if (getkind=="--- 所有分类 ---") {
				if (gettimes=="--- 所有时间 ---")						
					sql="select id ,title,kind,pubtime from hp where (title like '%"+SqlText(getkeys)+"%' or content like '%"+SqlText(getkeys)+"%') order by id desc";
				else sql="select id ,title,pubtime,kind from hp where (title like '%"+SqlText(getkeys)+"%' or content like '%"+SqlText(getkeys)+"%') and "+gettimes+" order by pubtime desc";
			}
			else {
				if (gettimes=="--- 所有时间 ---") {
					sql="select id ,title,pubtime,kind from hp where (title like '%"+SqlText(getkeys)+"%' or content like '%"+SqlText(getkeys)+"%') and kind='"+SqlText(getkind)+"' order by pubtime desc";
				}
				else sql="select id ,title,pubtime,kind  from hp where (title like '%"+SqlText(getkeys)+"%' or content like '%"+SqlText(getkeys)+"%') and "+gettimes +"  and kind='"+SqlText(getkind)+"' order by pubtime desc";

			}
			binddata (sql);
		}

		private static string SqlText (string value) {
			// Doubles single quotes so that a quote in the value is read as a literal quote inside
			// the SQL string; for example, O'Neil becomes O''Neil, and null becomes empty.
			return value==null?"":value.Replace ("'","''");
		}

		private bool IsTimeOption (string value) {
			foreach (ListItem item in times.Items)
				if (item.Value==value) return true;
			return false;
		}

	}
}
