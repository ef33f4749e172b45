/*
 * Lets a logged-in company edit one of its own wares: name, kind, price, unit, intro, validity and
 * two images. Page_Load requires session getcompid and uses a parameterized query to check that
 * the ware id from the query string belongs to that company. On first load it fills the form from
 * the ware row. Submit1_ServerClick saves up to two uploaded images and deletes the replaced
 * files, then insertdata writes every field back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VipMessaging
{
	public class vip5b : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm UPLOAD;
		protected System.Web.UI.HtmlControls.HtmlInputText name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.HtmlControls.HtmlSelect warekind;
		protected System.Web.UI.HtmlControls.HtmlInputFile simg;
		protected System.Web.UI.HtmlControls.HtmlInputFile bimg;
		protected System.Web.UI.HtmlControls.HtmlInputText price;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputText danwei;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.HtmlControls.HtmlTextArea intro;
		protected System.Web.UI.HtmlControls.HtmlInputText valid;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary2;

        DataAccess hsjdata = new DataAccess();
		private int getid;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["getcompid"]==null)Response.Redirect("index.aspx");
			string sql="select name from warekind";

            // The kind list is loaded on every request but bound only on first load.
            DataSet myds = hsjdata.dbbind(sql);
			
			getid=int.Parse(Request["id"].ToString());
			// A ware id that does not belong to this company redirects to vip.aspx before any data
			// is shown or saved.
			if(!hsjdata.datareader("select id from ware where id=@id and compid=@compid",new SqlParameter("@id",getid),new SqlParameter("@compid",int.Parse(Session["getcompid"].ToString()))))Response.Redirect("vip.aspx");
			// select * is read by position below: 0 name, 1 kind, 4 price, 5 danwei, 6 intro and 7
			// valid, with 2 and 3 skipped. A change in the table's column order changes which
			// value fills each field.
			sql="select * from ware where id="+getid;

			if(!IsPostBack)
			{
				warekind.DataSource=myds.Tables["mytable"].DefaultView;
				warekind.DataTextField="name";
				warekind.DataValueField="name"; 
				warekind.DataBind();

                SqlDataReader theread = hsjdata.readrow(sql);

				name.Value=theread.GetValue(0).ToString();
				// Setting Value after binding selects the option whose value equals the stored
				// kind.
				warekind.Value=theread.GetValue(1).ToString();
				
				price.Value=theread.GetValue(4).ToString();
				danwei.Value=theread.GetValue(5).ToString();
				intro.Value=theread.GetValue(6).ToString();
				valid.Value=theread.GetValue(7).ToString();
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

		protected void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			string url1="";
			string url2="";

            // The current image names are the defaults, so a slot with no new upload keeps its old
            // name.
            string sql = "select simg,bimg from ware where id=" + getid;
            SqlDataReader theread = hsjdata.readrow(sql);
			
			url1=theread.GetValue(0).ToString();
			url2=theread.GetValue(1).ToString();
			theread.Close();
			string oldurl1=url1,oldurl2=url2;	//旧图片在新图片都通过检查后才删除

			System.Web.HttpFileCollection hfc = System.Web.HttpContext.Current.Request.Files;
			// File index 0 is handled as the small image and index 1 as the large one.
			for ( int i=0; i < hfc.Count; i++ )
			{
				System.Web.HttpPostedFile hpf=hfc[i];
				string fileName="";
				string fileEx="";
				fileName = System.IO.Path.GetFileName(hpf.FileName); 
				fileEx=System.IO.Path.GetExtension(fileName);

				// Only .gif and .jpg written in all lower or all upper case pass. For example,
				// ".Jpg" or ".jpeg" falls to the else branch.
				if(fileEx==".gif" || fileEx==".GIF" || fileEx==".jpg" || fileEx==".JPG" )
				{
					
					if(i==0)
					{
						// The limit is 50000 bytes. Returning here ends the submit without
						// updating the ware row.
						if(hpf.ContentLength>50000)
						{
							Response.Write("<script>alert('请确认你上传的小图片小于50K！')</script>");
							return;
						}
						// The new name is the current tick count, then the index, then the client
						// file name. For example, ticks 123, index 0 and "a.gif" give "1230a.gif".
						url1=System.DateTime.Now.Ticks.ToString()+i+fileName;
						// Files are saved in the wmg folder, mapped relative to this page's path.
						hpf.SaveAs(System.Web.HttpContext.Current.Request.MapPath("wmg/") +url1);
					}
					if(i==1)
					{
						if(hpf.ContentLength>50000)
						{
							Response.Write("<script>alert('请确认你上传的大图片小于50K！')</script>");
							return;
						}
						url2=System.DateTime.Now.Ticks.ToString()+i+fileName;	
						hpf.SaveAs(System.Web.HttpContext.Current.Request.MapPath("wmg/") +url2);

					}
				}
				else
				{
					// An empty extension, as from an input left blank, is skipped. Any other
					// extension stops the whole submit.
					if(fileEx!="")
					{
						Response.Write("<script>alert('请确认你上传的图片格式(gif,jpg)！')</script>");
						return;
					}
				}
			}

			// An old file is deleted only when its slot received a new name. Any exception from
			// the delete, such as a missing file, is ignored.
			if(url1!=oldurl1)
				try{System.IO.File.Delete(System.Web.HttpContext.Current.Request.MapPath("wmg/")+oldurl1);}catch{}
			if(url2!=oldurl2)
				try{System.IO.File.Delete(System.Web.HttpContext.Current.Request.MapPath("wmg/")+oldurl2);}catch{}
			// Runs after all file checks and saves, so the row is written only when every upload
			// passed.
			insertdata(url1,url2);

		}

		/// <summary>
		/// Updates the ware row with id getid from every form field and the two image names,
		/// doubling single quotes in each value.
		/// </summary>
		public void insertdata(string url1,string url2)
		{
			string sql="update ware set name='"+name.Value.Replace("'","''")+"',kind='"+warekind.Value.Replace("'","''")+"',price='"+price.Value.Replace("'","''")+"',danwei='"+danwei.Value.Replace("'","''")+"',intro='"+intro.Value.Replace("'","''")+"',valid='"+valid.Value.Replace("'","''")+"',simg='"+url1.Replace("'","''")+"',bimg='"+url2.Replace("'","''")+"' where id="+getid;
			try
			{
                hsjdata.moddata(sql);
				Response.Write("<script>alert('你的注册资料已经成功更改！')</script>");
			}
			catch
			{
				// Any database error shows a single generic alert.
				Response.Write("<script>alert('修改资料时出现错误,请稍后再试！')</script>");
			}
	

	
		}
	}
}
