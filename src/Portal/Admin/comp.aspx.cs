/*
 * Admin page for company records and the runkind list. Requests go through only when the session's
 * managerin value is "最高". The company query text is kept in session, and after each successful
 * change BindAll rebinds both grids from it. Deleting a company removes its image files and its
 * msg and ware rows before the company row itself.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using VipMessaging;

namespace Portal.Admin
{
	/// <summary>
	/// AdminCompanyPage 的摘要说明。
	/// </summary>
	public class AdminCompanyPage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList KindDropDown;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button 搜索;
		protected System.Web.UI.WebControls.DataGrid CompanyGrid;
		protected System.Web.UI.WebControls.TextBox kind;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid KindGrid;
		private string sql { get { return (string)Session["compsql"]; } set { Session["compsql"]=value; } }	//搜索后翻页、编辑、删除仍用这次的查询
		private DataAccess hsjdata=new DataAccess();
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack) sql="select id,pro,prodkind,compname,username,pasw,compkind,linkman,mail,p1,p2,p3,stime,etime,sendmoney from company ";
			// Response.Redirect ends the response by default, so BindAll never runs for a session
			// without the top level.
			if(Session["managerin"]==null ||Session["managerin"].ToString()!="最高")
			{
				Response.Redirect("index.aspx");
			}
			else
			{
				if(!this.IsPostBack)
				{
					BindAll();
				}
			}
		}
        

		
		//绑定数据
		public void binddata(string sql)
		{
			// Binds whatever query text it is given. BindAll passes the session query, so the
			// results follow the latest search.
			DataSet myds=hsjdata.dbbind(sql);
			CompanyGrid.DataSource=myds.Tables["mytable"].DefaultView;
			CompanyGrid.DataBind();
			
		}
		//删除行
		protected void usersoft_Delete(Object sender, DataGridCommandEventArgs E)
		{
			if(Session["managerin"].ToString()!="最高")return;
			
			// DataKeys holds the key column set in the grid markup; the unboxing cast needs those
			// keys to be int.
			int arg=(int)CompanyGrid.DataKeys[E.Item.ItemIndex];

			//图片
			string alreadyimg="select compimage,username from company where id="+arg;
			string imgname=hsjdata.readout(alreadyimg,0);
			// ad.gif is the default image that start2 stores when no picture was uploaded, so that
			// shared file is never deleted here.
			if(imgname!="ad.gif")System.IO.File.Delete(System.Web.HttpContext.Current.Request.MapPath("../cmg/")+imgname);
			
			imgname=hsjdata.readout(alreadyimg,1);
			DirectoryInfo df_myfile=new DirectoryInfo(Server.MapPath("/")+imgname);
			Response.Write(Server.MapPath("/")+imgname);
			
			//删留言
			string mysql="delete msg where compid="+arg;
			hsjdata.moddata(mysql);

			//删产品
			
			try
			{
				// Image names have to be read from ware before its rows are deleted below, or the
				// files could no longer be located.
				mysql="select simg,bimg from ware where compid="+arg;
				SqlDataReader imgda=hsjdata.readrow(mysql);
				// The first row is read without calling Read, relying on readrow positioning it;
				// Read then moves through each remaining row. With no ware rows GetValue throws,
				// and the empty catch skips all file deletion.
				System.IO.File.Delete(System.Web.HttpContext.Current.Request.MapPath("../cmg/")+imgda.GetValue(0).ToString());
				System.IO.File.Delete(System.Web.HttpContext.Current.Request.MapPath("../cmg/")+imgda.GetValue(1).ToString());
				while(imgda.Read())
				{
					System.IO.File.Delete(System.Web.HttpContext.Current.Request.MapPath("../cmg/")+imgda.GetValue(0).ToString());
					System.IO.File.Delete(System.Web.HttpContext.Current.Request.MapPath("../cmg/")+imgda.GetValue(1).ToString());
				}
				imgda.Close();
			}
			catch{}
			
			mysql="delete ware where compid="+arg;
			hsjdata.moddata(mysql);

			//删商户
			mysql="Delete company WHERE id="+arg;
			hsjdata.moddata(mysql);
			// Clears any open edit row, since after the delete its index may point at a different
			// company.
			CompanyGrid.EditItemIndex=-1;
			BindAll();

		}
		
		public void ChangeCompanyPage(object source,DataGridPageChangedEventArgs e)
		{
			// BindAll reruns the session query, so the new page shows the searched results rather
			// than all companies.
			CompanyGrid.CurrentPageIndex=e.NewPageIndex;
			BindAll();
		}
		



		//编辑
		protected void dl1_Edit(Object sender, DataGridCommandEventArgs E)
		{
			// Only "低" is refused here; any other level, not just "最高", may open a row for
			// editing.
			if(Session["managerin"].ToString()=="低")return;
			CompanyGrid.EditItemIndex=E.Item.ItemIndex;
			BindAll();
		}

		//取消
		protected void dl1_Cancel(Object sender, DataGridCommandEventArgs E)
		{
			CompanyGrid.EditItemIndex=-1;
			BindAll();
		}

		//修改行
		protected void dl1_Update(Object sender, DataGridCommandEventArgs E)
		{



			//原始数据
			int arg=(int)CompanyGrid.DataKeys[E.Item.ItemIndex];
			
			// Cells 0 to 12 are read by position, so their order must match the editable columns
			// in the grid markup.
			string l_compname=((TextBox)E.Item.Cells[0].Controls[0]).Text;
			string l_pro=((TextBox)E.Item.Cells[1].Controls[0]).Text;
			string l_prodkind=((TextBox)E.Item.Cells[2].Controls[0]).Text;
			string l_username=((TextBox)E.Item.Cells[3].Controls[0]).Text;
			string l_pasw=((TextBox)E.Item.Cells[4].Controls[0]).Text;
			string l_p1=((TextBox)E.Item.Cells[5].Controls[0]).Text;
			string l_p2=((TextBox)E.Item.Cells[6].Controls[0]).Text;
			string l_p3=((TextBox)E.Item.Cells[7].Controls[0]).Text;
			string l_mail=((TextBox)E.Item.Cells[8].Controls[0]).Text;
			string l_linkman=((TextBox)E.Item.Cells[9].Controls[0]).Text;
			string l_sendtime=((TextBox)E.Item.Cells[10].Controls[0]).Text;
			string l_endtime=((TextBox)E.Item.Cells[11].Controls[0]).Text;
			string l_sendmoney=((TextBox)E.Item.Cells[12].Controls[0]).Text;

			// int.Parse runs before the update is built, so a non-numeric sendmoney throws and
			// nothing is written.
			int l_intmsendmoney=int.Parse(l_sendmoney);
			
			
			
			string mysql="update company set compname='"+EscapeSql(l_compname)+"',pro='"+
				EscapeSql(l_pro)+"',prodkind='"+
				EscapeSql(l_prodkind)+"',username='"+EscapeSql(l_username)+"',pasw='"+EscapeSql(l_pasw)+"',p1='"+EscapeSql(l_p1)+"',p2='"+EscapeSql(l_p2)+"',p3='"+EscapeSql(l_p3)+"',mail='"+EscapeSql(l_mail)+"',linkman='"+EscapeSql(l_linkman)+"',stime='"+EscapeSql(l_sendtime)+"',etime='"+EscapeSql(l_endtime)+"',sendmoney="+l_intmsendmoney+" WHERE id="+arg;
			hsjdata.moddata(mysql);
			CompanyGrid.EditItemIndex=-1;
			BindAll();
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

		protected void 搜索_Click(object sender, System.EventArgs e)
		{
			string keyword=EscapeSql(this.TextBox1.Text);
			// Eleven columns are matched with LIKE. An empty keyword gives '%%', which matches
			// every row whose column value is not null.
			this.sql="select id,pro,prodkind,compname,username,pasw,compkind,linkman,mail,p1,p2,p3,stime,etime,sendmoney from company where (compname like '%"+keyword+"%' or username like '%"+keyword+"%' or compkind like '%"+keyword+"%' or pro like '%"+keyword+"%' or addr like '%"+keyword+"%' or mail like '%"+keyword+"%' or linkman like '%"+keyword+"%' or compintro like '%"+keyword+"%' or sendmoney like '%"+keyword+"%' or stime like '%"+keyword+"%' or etime like '%"+keyword+"%') ";
			BindAll();
		}
		


		//添加行业
		protected void Button1_Click(object sender, System.EventArgs e)
		{
			// An empty name is ignored. start2 fills its runkind select from this same table, so a
			// new row is offered there too.
			if(kind.Text=="")return;
			string mysql="insert into runkind values('"+EscapeSql(kind.Text)+"')";
			hsjdata.moddata(mysql);
			Response.Write("<script>alert('添加成功！')</script>");
			BindAll();
		}

		

		public void dgbind()
		{
			string sql="select id,name from runkind ";
			DataSet myds=hsjdata.dbbind(sql);
			KindGrid.DataSource=myds.Tables["mytable"].DefaultView;
			KindGrid.DataBind();
			
		}

		public void BindAll()
		{
			binddata(sql);
			dgbind();
		}


		protected void user_Delete(Object sender, DataGridCommandEventArgs E)
		{
			if(Session["managerin"].ToString()!="最高")return;
			int arg=(int)KindGrid.DataKeys[E.Item.ItemIndex];
			string mysql="Delete runkind WHERE id="+arg;
			// If the delete fails, the grids are not rebound and the edit index is left as it was.
			try
			{
				hsjdata.moddata(mysql);
			}
			catch
			{
				Response.Write("<script>alert('发生意外错误，请稍后再试！')</script>");
				return ;
			}
			KindGrid.EditItemIndex=-1;
			BindAll();
		}

		//编辑
		protected void dl_Edit(Object sender, DataGridCommandEventArgs E)
		{
			if(Session["managerin"].ToString()=="低")return;
			KindGrid.EditItemIndex=E.Item.ItemIndex;
			BindAll();
		}

		//取消
		protected void dl_Cancel(Object sender, DataGridCommandEventArgs E)
		{
			KindGrid.EditItemIndex=-1;
			BindAll();
		}
		//修改行
		protected void dl_Update(Object sender, DataGridCommandEventArgs E)
		{
			int arg=(int)KindGrid.DataKeys[E.Item.ItemIndex];
			// Cell 0 is the only cell read; its text replaces the name of the row with that id.
			string name=((TextBox)E.Item.Cells[0].Controls[0]).Text;
			string mysql="update runkind set name='"+EscapeSql(name)+"' WHERE id="+arg;
			hsjdata.moddata(mysql);
			KindGrid.EditItemIndex=-1;
			BindAll();
		}

		/// <summary>
		/// Doubles each single quote: O'Neil becomes O''Neil. Null stays null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value==null?null:value.Replace("'","''");
		}
	}
}
