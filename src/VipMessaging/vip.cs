/*
 * Shows a company's control panel: counts of its wares, messages, orders and unseen orders, plus a
 * pageable grid of its liuyan entries, which can be deleted. Page_Load takes the company from
 * Session, redirects to index.aspx when it is missing, and binds the grid on the first request.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VipMessaging
{
    /// <summary>
    /// Summary description for vip.
    /// </summary>
    public class vip: Page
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

        protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.DataGrid dl1;
		public string getcompname;
		public string getstime;
		public string getwares;
		public string getinfors;
		public string getorders;
		public string getneworders;
		DataAccess   hsjdata=new DataAccess();
		public int getid;
        protected void Page_Load(object sender, System.EventArgs e)
        {
			// An alert is written whenever callwrong holds yes; nothing on this page clears that
			// value.
			if (Session["callwrong"]!=null)
			{
				if (Session["callwrong"].ToString()=="yes")
					Response.Write("<script>alert('对不起，你还没有使用该功能的权限！')</script>");
			}
			// A missing getcompname or getcompid, or a non-numeric id, lands in the catch and
			// redirects.
			try
			{
				getcompname=Session["getcompname"].ToString();
				getid=int.Parse(Session["getcompid"].ToString());
				string sql ="select stime from company where id=" +getid;
				getstime=hsjdata.readout(sql,0);
				sql =" select count(id) from ware where compid=" +getid;
				getwares =hsjdata.readout(sql,0);
				sql =" select count(id) from msg where compid=" +getid;
				getinfors =hsjdata.readout(sql,0);
				// Orders are counted through their ware: an orderitem belongs to the company when
				// its wareid is one of the company's ware ids. The next query narrows this to
				// ifsee='no'.
				sql =" select count(id) from orderitem where wareid in (select id from ware where compid=" +getid +")";
				getorders =hsjdata.readout(sql,0);
				sql =" select count(id) from orderitem where wareid in (select id from ware where compid=" +getid +") and ifsee='no'";
				getneworders =hsjdata.readout(sql,0);
			}
			catch
			{
				Response.Redirect("index.aspx");
			}
			if (!this.IsPostBack)
			{
				dbbind();
			}
		}
		public void dbbind()
		{
			string sql ="select id,title,name,pubtime from liuyan where compid=" +getid ;
			DataSet ds=hsjdata.dbbind(sql);
			dl1.DataSource=ds.Tables["mytable"].DefaultView;
			// DataBind runs in both branches so that an empty result also clears the grid; Label1
			// is shown only in that case.
			if (ds.Tables["mytable"].Rows.Count !=0)
			{
				dl1.DataBind();
				Label1.Visible =false;
			}
			else
			{
				dl1.DataBind();
				Label1.Visible =true;
			}
		}

		protected void usersoft_Delete(Object sender, DataGridCommandEventArgs E)
		{
			// ItemIndex is the row's position on the current page, which is also its position in
			// DataKeys, so this reads the clicked row's key.
			int Index=(int)dl1.DataKeys[E.Item.ItemIndex];
			string sql="Delete liuyan WHERE id=" + Index;
			try  
			{
				hsjdata.moddata(sql);
			}  
			catch
			{
				Response.Write("<script>alert('发生意外错误，请稍后再试！')</script>");
				return;
			}
			dl1.EditItemIndex=-1;
			// Page_Load has already set getid before this handler runs, so the rebind lists the
			// same company's entries.
			dbbind();
		}
		public void cgpage(object source,DataGridPageChangedEventArgs e) 
		{ 
			dl1.CurrentPageIndex = e.NewPageIndex; 
			dbbind(); 
		} 
    }
}
