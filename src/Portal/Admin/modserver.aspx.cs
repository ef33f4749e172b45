/*
 * Edits one server2 row, chosen by the id query value: its title, its content and its parent
 * server1 entry. On first load the kind drop-down is filled from server1, with title as text and
 * id as value. The current row then fills the form and selects its parent by title. Button1_Click
 * writes the form back and stores the selected drop-down value as fid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VipMessaging;

namespace Portal.Admin
{
	public class modserver : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.DropDownList kind;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Button Button1;
        DataAccess hsjdata = new DataAccess();
		private int getid;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Parsed on every request, postbacks included, because the update handler needs it and
			// the field does not persist between requests.
			getid=int.Parse(Request["id"].ToString()); 
			if(!IsPostBack)
			{
				string sql="select id,title from server1 ";
				DataSet myds = hsjdata.dbbind(sql);
				kind.DataSource = myds.Tables["mytable"].DefaultView;
				kind.DataTextField="title";
				kind.DataValueField="id"; 
				kind.DataBind();
				// Returns the row's own title, its parent's title and its content, which are read
				// below by positions 0, 1 and 2.
				sql="select server2.title,server1.title,content from server1,server2 where server2.id="+getid+" and server2.fid=server1.id";

                SqlDataReader theread = hsjdata.readrow(sql); 

				TextBox1.Text=theread.GetValue(0).ToString();
				TextBox2.Text=	theread.GetValue(2).ToString();
				// These two replacements undo the &nbsp; and <br> conversion applied when the
				// content is displayed, so the text box shows plain spaces and line breaks.
				TextBox2.Text=	TextBox2.Text.Replace("&nbsp;"," ");
			
				TextBox2.Text=	TextBox2.Text.Replace("<br>","\n");
				// The parent is matched by its title text. When no item has that title, FindByText
				// returns null, IndexOf gives -1, and no item is selected.
				kind.SelectedIndex=kind.Items.IndexOf(kind.Items.FindByText(theread.GetValue(1).ToString()));
				theread.Close();
			}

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
			// Managers at the "低" level return without saving and without a message.
			if(Session["managerin"].ToString()=="低")return;
			// The fid is parsed from the selected item's value, which holds the server1 id.
			string  sql="update server2 set title='"+TextBox1.Text.Replace("'","''")+"',content='"+TextBox2.Text.Replace("'","''")+"',fid="+int.Parse(kind.SelectedItem.Value)+" where id="+getid;
			
            hsjdata.moddata(sql);
			Response.Write("<script>alert('修改成功！')</script>");

		}
	}
}
