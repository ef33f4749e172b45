/*
 * Admin page for ware categories and wares. KindGrid lists warekind rows that can be added,
 * renamed and deleted. WareGrid lists wares joined with their company, with paging and a keyword
 * search. The ware query lives in session under waresql, so a search stays in effect for later
 * paging, edits and deletes until a fresh non-postback load resets it to the full list. BindAll
 * rebinds both grids and is called after most changes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using VipMessaging;
namespace Portal.Admin
{
	/// <summary>
	/// ware 的摘要说明。
	/// </summary>
	public class ware : System.Web.UI.Page
	{   
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid KindGrid;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.DataGrid WareGrid;

		DataAccess hsjdata=new DataAccess();
		private string sql1 { get { return (string)Session["waresql"]; } set { Session["waresql"]=value; } }	//搜索后翻页、编辑、删除仍用这次的查询
		
		protected void Page_Load(object sender, System.EventArgs e)
		{

		
			// This reset runs before the login check, so it also happens on a request that is then
			// redirected.
			if(!IsPostBack) sql1="select ware.id as id,name,simg,price,compname,pubtime from ware,company where company.id=ware.compid";





			if(Session["managerin"]!=null)
			{
				if (!this.Page.IsPostBack)
				{
					BindAll();
				}
			}
			else
			{
				Response.Redirect("index.aspx");
			}
		}
		public void dgbind()
		{
			string sql= "select id,name from warekind ";   
			DataSet objDataset1=hsjdata.dbbind(sql) ;
			KindGrid.DataSource = objDataset1.Tables["mytable"].DefaultView;
			KindGrid.DataBind();
		}
		protected void usersoft_Delete(Object sender, DataGridCommandEventArgs E)
		{
			if(Session["managerin"].ToString()!="最高")return;
            int  nid= (int)KindGrid.DataKeys[E.Item.ItemIndex];
			string sql="Delete warekind WHERE id="+ nid +"";
				
			try {hsjdata.moddata(sql);}
			catch{Response.Write("<script>alert('发生意外错误，请稍后再试！')</script>");return ;}
			KindGrid.EditItemIndex = -1;
			BindAll();			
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

		protected void Button2_Click(object sender, System.EventArgs e)
		{
			if(KindGrid.Visible)
			{
				KindGrid.Visible=false;
				Button2.Text="显示列表";
			}
			else
			{
				KindGrid.Visible=true;
				Button2.Text="隐藏该列表";
			}		
		}

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			if(TextBox1.Text!="")
			{
				string sql;
				// Only one value is supplied, so warekind must fill its id itself and have the
				// name as its only other column. Only KindGrid is rebound afterwards, since the
				// ware list is not touched.
				sql="insert into warekind values('"+TextBox1.Text.Replace("'","''")+"')";
				hsjdata.moddata(sql);
				dgbind();
				Response.Write("<script>alert('添加成功！')</script>");
			}
		}		
		public void binddata(string sql)
		{
			DataSet objDataset1=hsjdata.dbbind(sql) ;
			WareGrid.DataSource = objDataset1.Tables["mytable"].DefaultView;
			WareGrid.DataBind();
		}

		protected void user_Delete(Object sender, DataGridCommandEventArgs E)
		{
			if(Session["managerin"].ToString()!="最高")return;
			int nid = (int)WareGrid.DataKeys[E.Item.ItemIndex];
			// Column 0 is simg and column 1 is bimg; each non-empty file name is deleted from the
			// wmg folder one level up. These file deletions sit outside the try, so an exception
			// from them stops the handler before the row is deleted.
			string sql="select simg,bimg from ware where id="+nid+"";
			string getimg=hsjdata.readout(sql,0);			
			if(getimg!="")System.IO.File.Delete(HttpContext.Current.Request.MapPath("../wmg/")+getimg);		
			getimg=hsjdata.readout(sql,1);
			if(getimg!="")System.IO.File.Delete(HttpContext.Current.Request.MapPath("../wmg/")+getimg);
				
			// 删除
			sql="Delete ware WHERE id="+ nid +"";
						
			try {hsjdata.moddata(sql);}
			catch{Response.Write("<script>alert('发生意外错误，请稍后再试！')</script>");return ;}
			WareGrid.EditItemIndex = -1;
			BindAll();				
		}
		public void ChangeWarePage(Object sender,DataGridPageChangedEventArgs e)
		{
			// Binds with the session query, so paging walks the current search results rather than
			// the full list.
			WareGrid.CurrentPageIndex=e.NewPageIndex;binddata(sql1);
		}

		protected void Button3_Click(object sender, System.EventArgs e)
		{
			string key=TextBox2.Text.Replace("'","''");
			// The key is matched as a substring against company name, ware name, publish time,
			// price and intro. An empty key gives '%%' patterns, which match any non-null value.
			sql1="select ware.id as id,name,simg,price,compname,pubtime from ware,company where (compname like '%"+key+"%' or name like '%"+key+"%' or pubtime like '%"+key+"%' or price like '%"+key+"%' or intro like '%"+key+"%') and company.id=ware.compid";
			BindAll();
		}

		protected void dl1_Edit(Object sender,DataGridCommandEventArgs E)
		{
			// Level 低 cannot enter edit mode; any other level can.
			if(Session["managerin"].ToString()=="低")return;
						KindGrid.EditItemIndex =   E.Item.ItemIndex;
			BindAll();
		}
	
		protected void dl1_Cancel(Object sender,DataGridCommandEventArgs E)
		{
            KindGrid.EditItemIndex = -1;
			BindAll();
		}
		
		protected  void dl1_Update(Object sender,DataGridCommandEventArgs E)
		{
            int nid= (int)KindGrid.DataKeys[E.Item.ItemIndex];	
			// In edit mode the first cell's first control is cast to the TextBox holding the
			// edited name.
			string t=((TextBox)E.Item.Cells[0].Controls[0]).Text;
						
			string sql;
			sql="update warekind set name='"+t.Replace("'","''")+"'"+"  WHERE id="+nid ;
			hsjdata.moddata(sql);
			KindGrid.EditItemIndex = -1;
			BindAll();

		}
		public void BindAll()
		{
			binddata(sql1);
			dgbind();
		}
	}
}
