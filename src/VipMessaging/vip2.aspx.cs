/*
 * Lists a logged-in company's orders from orderview and lets it delete its items from an order.
 * The company id comes from session getcompid. A missing or invalid value on first load redirects
 * to index.aspx, while on postbacks it is read again so that paging and deletes know the company.
 * After a delete, an order left with no items is removed from orders as well.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VipMessaging
{
	public class OrderListPage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dg1;
        DataAccess hsjdata = new DataAccess();
		private int getid;
        
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
			    try
				{

				    // A null session entry and a non-numeric value both throw here, and the catch
				    // treats either as not logged in.
				    getid=int.Parse(Session["getcompid"].ToString());
				    dbbind();

				}
				catch
				{
					Response.Redirect("index.aspx");
				}
			}
			else if(Session["getcompid"]!=null)
			{
				// getid is a per-request field, so it must be read again here before cgpage or
				// usersoft_Delete run later in the postback.
				getid=int.Parse(Session["getcompid"].ToString());
			}
		}

		public void dbbind()
		{
            string sql = "select orderid,ordertime,price,ifsee from orderview where compid=" + getid;
            DataSet myds = hsjdata.dbbind(sql);
            dg1.DataSource=myds.Tables["mytable"].DefaultView;
            dg1.DataBind();
		}

		public void cgpage(Object source, DataGridPageChangedEventArgs e)
		{

			dg1.CurrentPageIndex = e.NewPageIndex;
			dbbind();

		} 
		protected void usersoft_Delete(Object sender, DataGridCommandEventArgs E)  
		{	

			// The key is the orderid, which is handled as a string and quoted in the SQL.
			string id=dg1.DataKeys[E.Item.ItemIndex].ToString().Replace("'","''");
			// Deletes the orderitem rows of this order that join to ware through wareid, filtered
			// by compid equal to this company.
			string sql="Delete orderitem from orderitem,company,ware WHERE orderid='"+id+"' and wareid=ware.id and compid="+getid;	
            
			try
			{
                hsjdata.moddata(sql);
			}
			catch
			{
				Response.Write("<script>alert('发生意外错误，请稍后再试！')</script>");
				return;
			}	
			sql="select count(id) from orderitem WHERE orderid='"+id+"'";

            // A count below 1 means the order has no items left, so its orders row is deleted too.
            if (int.Parse(hsjdata.readout(sql, 0)) < 1)
            {
                sql = "delete orders where orderid='"+ id + "'";
                hsjdata.moddata(sql);
            }
            dg1.EditItemIndex = -1;
            dbbind(); 
	
			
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
	}
}
