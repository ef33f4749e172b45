/*
 * Product listing page that shows eight products per page from ware, newest id first. The list can
 * be narrowed to kinds that match the id query value, and the previous and next links carry that
 * filter along. On the first load it also fills the kind search dropdown, with an extra all-kinds
 * entry, and the kind list. The search form sends its four fields on to spend.aspx.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VipMessaging;
namespace Portal.Products
{
	public class ProductList : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlSelect runkind;
		protected System.Web.UI.HtmlControls.HtmlSelect price;
		protected System.Web.UI.HtmlControls.HtmlInputText comp;
		protected System.Web.UI.HtmlControls.HtmlInputText keys;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
		protected System.Web.UI.WebControls.DataList KindList;
		protected System.Web.UI.WebControls.DataList ProductRepeater;
		protected System.Web.UI.HtmlControls.HtmlAnchor p_back;
		protected System.Web.UI.HtmlControls.HtmlAnchor NextPageLink;

		DataAccess hsjdata=new DataAccess();
		private string sql1="select  id,name,simg,price from ware order by id desc";

		protected void Page_Load(object sender, System.EventArgs e)
		{
			string sql="select name from warekind";
			if (!this.Page.IsPostBack)
			{
				DataSet mydata=hsjdata.dbbind(sql);
				// The extra row is appended after the rows from warekind, so the all-kinds entry
				// is the last option in the dropdown.
				DataRow newneedrow=mydata.Tables["mytable"].NewRow();
				newneedrow[0]="--- 所有分类 ---";
				mydata.Tables["mytable"].Rows.Add(newneedrow);
				runkind.DataSource = mydata.Tables["mytable"].DefaultView;
				runkind.DataTextField = "name";
				runkind.DataValueField = "name";
				runkind.DataBind();
				// dbbind is called again for the kind list, so that list does not show the extra
				// row added above.
				sql="select name from warekind";				
				mydata=hsjdata.dbbind(sql);			
				KindList.DataSource = mydata.Tables["mytable"].DefaultView;
				KindList.DataBind();
			}
			int pagesize=8;
			string getpages=Request.QueryString["page"];
			string getid=Request.QueryString["id"];
			// The kind value goes in as a parameter with wildcards at both ends, so id=abc matches
			// any kind that contains abc.
			if (getid!=null)
				sql1="select  id,name,simg,price from ware where kind like @kind order by id desc";
			else
				sql1="select  id,name,simg,price from ware order by id desc";
			int gps;
			if (getpages == null)
			{
				gps=1;
			}
			else
			{
				// int.Parse throws on a page value that is not a number.
				gps=int.Parse(getpages);
			}

			// Rows to skip; page 3 skips (3-1)*8 = 16 rows.
			int ps=(gps-1)*pagesize;
			sql="select count(id) as co from ware";

			string oldnumber=hsjdata.readout(sql,0);
			int oldtotal=int.Parse(oldnumber);
			// The page count uses the count of every row in ware: 20 rows give 20/8+1 = 3 pages.
			int pn=(oldtotal)/(pagesize)+1;
			string kindlink=getid==null?"":"&id="+Server.UrlEncode(getid);	//翻页时保留所选的分类

			SqlConnection mycon=new SqlConnection(DataAccess.constr);
			mycon.Open();
			SqlDataAdapter adp=new SqlDataAdapter(sql1,mycon);
			adp.SelectCommand.Parameters.AddWithValue("@kind","%"+getid+"%");
			DataSet tablelink=new DataSet();
			// Fill skips ps rows and keeps at most pagesize rows, so paging is applied after the
			// query returns rather than in SQL.
			adp.Fill(tablelink,ps,pagesize,"mytable");
			mycon.Close();	
			ProductRepeater.DataSource=tablelink.Tables["mytable"].DefaultView;
			ProductRepeater.DataBind();
			// With one page both links are disabled. On the first page only next works, on the
			// last page only previous works, and on any other page both work.
			if (pn==1)
			{
				p_back.Disabled=true;
				NextPageLink.Disabled=true;
				p_back.HRef="";
				NextPageLink.HRef="";
			}
			else
			{
				if (gps==1)
				{
					p_back.Disabled=true;
					NextPageLink.Disabled=false;
					p_back.HRef="";
					NextPageLink.HRef="sp.aspx?page="+(gps+1)+kindlink;
				}
				else
				{
					if (gps==pn)
					{
						p_back.Disabled=false;
						NextPageLink.Disabled=true;
						p_back.HRef="sp.aspx?page="+(gps-1)+kindlink;
						NextPageLink.HRef="";
					}
					else
					{
						p_back.Disabled=false;
						NextPageLink.Disabled=false;

						p_back.HRef="sp.aspx?page="+(gps-1)+kindlink;
						NextPageLink.HRef="sp.aspx?page="+(gps+1)+kindlink;
					}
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
			if (comp.Value==""&&keys.Value=="") 
				Response.Write("<script>alert('请至少输入一个查询条件！')</script>");
			else
			{
				string getkind=runkind.Value;
				string getprice=price.Value;
				string getcomp=comp.Value;
				string getkeys=keys.Value;
                Response.Redirect("spend.aspx?kind="+getkind+"&&price="+getprice+"&&comp="+getcomp+"&&keys="+getkeys);
			}


		}
	}
}
