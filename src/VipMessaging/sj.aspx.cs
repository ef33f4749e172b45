/*
 * Offers a company search form above a paged list of all companies, newest id first. On first load
 * the runkind select is filled from the runkind table plus one extra entry, and dg1 is bound.
 * Submitting redirects to sjend.aspx with the chosen kind, the pro value and the keywords in the
 * query string, so this page never filters the list itself.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VipMessaging
{
	public class SearchPage2 : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlSelect runkind;
		protected System.Web.UI.HtmlControls.HtmlSelect pro;
		protected System.Web.UI.HtmlControls.HtmlInputText keys;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
		protected System.Web.UI.WebControls.DataGrid dg1;

        private DataAccess hsjdata = new DataAccess();

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

            if(!Page.IsPostBack)
            {
                string readsql = "select name from runkind";
                DataSet myds = hsjdata.dbbind(readsql);
                // The extra row is appended after the database rows, so it becomes the last
                // option. Because name is used for both the text and the value fields, its label
                // is also its value.
                DataRow row = myds.Tables["mytable"].NewRow();
                row[0]="--- 所有分类 ---";
                myds.Tables["mytable"].Rows.Add(row);
                runkind.DataSource=myds.Tables["mytable"].DefaultView;
                runkind.DataTextField="name";
                runkind.DataValueField="name"; 
                runkind.DataBind();
                databind(); 
            }
		}

        public void databind()
        {
            // Ordering by id descending lists the highest ids first.
            string readsql = "select username,compname, prodkind,pro from company order by id desc";
            DataSet myds = hsjdata.dbbind(readsql);
            dg1.DataSource=myds.Tables["mytable"].DefaultView;
            dg1.DataBind(); 
        }


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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

		protected void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			string getkind=runkind.Value;
			string getpro=pro.Value;
			string getkeys=keys.Value;
			// Passes the values as thekind, thepro and thekeys. The doubled & separators leave an
			// empty segment between each pair.
			Response.Redirect("sjend.aspx?thekind="+getkind+"&&thepro="+getpro+"&&thekeys="+getkeys);
		}

        public void cgpage(Object source, DataGridPageChangedEventArgs e)
        {

            // Rebinds the full company list after setting the new page index. Paging does not look
            // at the search fields.
            dg1.CurrentPageIndex = e.NewPageIndex;
            databind();

        } 

	}
}
