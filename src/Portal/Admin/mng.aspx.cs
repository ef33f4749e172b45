/*
 * Manages rows of the manager table: lists them in dg1, edits them in place, deletes them, and
 * adds new ones from two text boxes and a kind drop-down. Page_Load admits only a session whose
 * managerin value is "最高" and redirects everyone else to index.aspx. The delete, edit, cancel and
 * update handlers each rebind through dgbind after changing state. Button1_Click inserts without
 * rebinding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VipMessaging;

namespace Portal.Admin
{
	public class ManagerPage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.DropDownList kind;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid dg1;
        DataAccess hsjdata = new DataAccess();
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The null check comes first, so ToString is never called on a missing session entry.
			if(Session["managerin"]!=null && Session["managerin"].ToString()=="最高" )
			{

				if(!IsPostBack)
				{
					dgbind();
				}
			}
			else
			{
				Response.Redirect("index.aspx");
			}

		}

		
            /// <summary>
            /// Reads every manager row, including the pasw column, fresh on each call and binds it
            /// to dg1.
            /// </summary>
            public void dgbind()
            {string sql="select id,kind,name,pasw from manager ";
            DataSet myds= hsjdata.dbbind(sql);
            dg1.DataSource=myds.Tables["mytable"].DefaultView;
		    dg1.DataBind();
            }

		
		protected void usersoft_Delete(Object sender, DataGridCommandEventArgs E)  
		{	
			// The level is checked again here because this handler runs on a postback.
			if(Session["managerin"].ToString()!="最高")return;
			int id=(int)dg1.DataKeys[E.Item.ItemIndex];
			string sql="Delete manager WHERE id="+id;	
            
			try
			{
                hsjdata.moddata(sql);
			}
			catch
			{
				Response.Write("<script>alert('发生意外错误，请稍后再试！')</script>");
				return;
			}	

			// Clears any row in edit mode, since row positions can shift after a delete.
			dg1.EditItemIndex = -1;
			dgbind(); 
			
		}

		
		protected void dl1_Edit(Object sender, DataGridCommandEventArgs E) 
		{
			// Only the "低" level is refused here; any other value can enter edit mode.
			if(Session["managerin"].ToString()=="低")return;
			// Edit mode shows only after rebinding, which renders text boxes in that row.
			dg1.EditItemIndex = E.Item.ItemIndex;
			dgbind();
		}

		protected void dl1_Cancel(Object sender, DataGridCommandEventArgs E) 
		{
			
				
			dg1.EditItemIndex = -1;
		      dgbind();
		}
		
		protected void dl1_Update(Object sender, DataGridCommandEventArgs E) 
		{
			int id=(int)dg1.DataKeys[E.Item.ItemIndex];
			// Cells 0, 1 and 2 of the edited row are read as name, pasw and kind, so the grid's
			// editable column order must match. Each value has its single quotes doubled.
			string name=((TextBox)E.Item.Cells[0].Controls[0]).Text.Replace("'","''");
			string pasw=((TextBox)E.Item.Cells[1].Controls[0]).Text.Replace("'","''");
			string kind=((TextBox)E.Item.Cells[2].Controls[0]).Text.Replace("'","''");
			string sql="update manager set kind='"+kind+"',name='"+name+"',pasw='"+pasw+"'  WHERE id="+id;
			
            // No try/catch surrounds this call, so a database error propagates out of the handler.
            hsjdata.moddata(sql);

			dg1.EditItemIndex = -1;
			dgbind();
			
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

		protected void Button1_Click(object sender, System.EventArgs e)
		{
			string sql="";
			// Nothing is inserted unless both text boxes are non-empty. The insert names no
			// columns, so the table's own column order decides where the three values go.
			if(TextBox1.Text!="" && TextBox2.Text!="")
			{
				sql="insert into manager values('"+TextBox1.Text.Replace("'","''")+"','"+TextBox2.Text.Replace("'","''")+"','"+kind.SelectedItem.Text.Replace("'","''")+"')";
		
				hsjdata.moddata(sql);
				Response.Write("<script>alert('添加成功！')</script>");
			}

		}
	}
}
