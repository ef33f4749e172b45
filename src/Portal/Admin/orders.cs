/*
 * Admin page that lists every order with its customer and, when an order id is in the query
 * string, that order's line items with ware and supplier details. On postback Page_Load runs
 * before the grid command handlers, so dsql and getid, rebuilt from the query string on each
 * request, are in place when user_Delete rebinds the item grid. Deleting an order or an item is
 * allowed only for the session level 最高. Without a managerin session the request is redirected to
 * index.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VipMessaging;
namespace Portal.Admin
{
	/// <summary>
	/// orders 的摘要说明。
	/// </summary>
	public class orders : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid OrderGrid;
		protected System.Web.UI.WebControls.DataGrid OrderItemGrid;
		DataAccess hsjdata=new DataAccess();
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["managerin"]!=null)
			{
				if (!this.Page.IsPostBack)
				{
					dgbind();
				}
				// Single quotes in the id are doubled below so the value stays inside its SQL
				// string literal.
				getid=Request.QueryString["id"];
				if (getid!=null)
				{
					dsql="select orderitem.id as id,simg,name,warenum,compname,linkman,p1,p2 from ware,company,orderitem where ware.compid=company.id and orderitem.wareid=ware.id and orderitem.orderid='"+getid.Replace("'","''")+"'";
					dg2bind(dsql);			
				}
			}
			else
			{
				Response.Redirect("index.aspx");
			}
		}
		public void dgbind()
		{
			string sql= "select name,price,mail,phone1,phone2,orderid,ordertime from comp,orders where userid=comp.id";   
			DataSet objDataset1=hsjdata.dbbind(sql) ;
			OrderGrid.DataSource = objDataset1.Tables["mytable"].DefaultView;
			OrderGrid.DataBind();
		}
		protected void usersoft_Delete(Object sender, DataGridCommandEventArgs E)
		{
			if(Session["managerin"].ToString()!="最高")return;
			// DataKeys holds each row's key field, which is used here as the order id inside a
			// quoted literal.
			string  nid=OrderGrid.DataKeys[E.Item.ItemIndex].ToString();
            string sql="Delete orders WHERE orderid='"+ nid +"'";
				
			try {hsjdata.moddata(sql);}
			catch{Response.Write("<script>alert('发生意外错误，请稍后再试！')</script>");return ;}
			// EditItemIndex -1 leaves edit mode. On a database error the return above skips both
			// this and the rebind.
			OrderGrid.EditItemIndex = -1;
			dgbind();			
		}
		#region dg2
		public void dg2bind(string sql)
		{
			DataSet objDataset1=hsjdata.dbbind(sql) ;
			OrderItemGrid.DataSource = objDataset1.Tables["mytable"].DefaultView;
			OrderItemGrid.DataBind();
			dgbind();
		}		
		#endregion
		#region web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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



		protected void user_Delete(Object sender, DataGridCommandEventArgs E)
		{
			if(Session["managerin"].ToString()!="最高")return;
            int nid= (int)OrderItemGrid.DataKeys[E.Item.ItemIndex] ;
            string sql="Delete orderitem WHERE id="+ nid ;
				
			try {hsjdata.moddata(sql);}
			catch{Response.Write("<script>alert('发生意外错误，请稍后再试！')</script>");return ;}
			OrderItemGrid.EditItemIndex = -1;
			dg2bind(dsql);
		}
		#endregion

		private string dsql="";
		private string getid="no";
	}
}
