/*
 * Lets a company edit its profile row in company, chosen by the getcompid session value. The first
 * load copies the row's columns into the form fields by ordinal and fills the runkind dropdown
 * from runkind; any failure there sends the visitor to index.aspx. On submit, a valid form either
 * uploads a new gif or jpg image under cmg/, replacing the old one, or keeps the stored image when
 * no file is sent. insertdata then writes every field and the image name back in one update.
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

namespace VipMessaging
{
	public class CompanyProfileEdit : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlSelect prokind;
		protected System.Web.UI.HtmlControls.HtmlForm UPLOAD;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputPassword pasw;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputPassword pasw2;
		protected System.Web.UI.WebControls.RequiredFieldValidator CompanyNameRequired;
		protected System.Web.UI.HtmlControls.HtmlInputText name;
		protected System.Web.UI.HtmlControls.HtmlSelect compkind;
		protected System.Web.UI.HtmlControls.HtmlSelect ProvinceSelect;
		protected System.Web.UI.HtmlControls.HtmlInputText product;
		protected System.Web.UI.HtmlControls.HtmlSelect runkind;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.HtmlControls.HtmlInputText addr;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.HtmlControls.HtmlInputText PhonePart1;
		protected System.Web.UI.HtmlControls.HtmlInputText PhonePart2;
		protected System.Web.UI.HtmlControls.HtmlInputText PhonePart3;
		protected System.Web.UI.HtmlControls.HtmlInputText FaxPart1;
		protected System.Web.UI.HtmlControls.HtmlInputText FaxPart2;
		protected System.Web.UI.HtmlControls.HtmlInputText FaxPart3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.HtmlControls.HtmlInputText mail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.HtmlControls.HtmlInputText link;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.HtmlControls.HtmlTextArea intro;
		protected System.Web.UI.HtmlControls.HtmlInputFile img;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		DataAccess hsjdata=new DataAccess();
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.Page.IsPostBack)
			{
				try
				{
				// Parsing the session value to int means only a number reaches the query; a
				// missing session value throws and lands in the catch.
				string sql="select * from company where id="+int.Parse(Session["getcompid"].ToString());
				SqlDataReader mydr=hsjdata.readrow(sql);
				// Column ordinals follow the company table. Ordinal 1 is the password, shown in
				// both password fields so the compare check passes when it is left unchanged, and
				// ordinal 6 is the product kind used below.
				pasw.Value=mydr.GetValue(1).ToString();
				pasw2.Value=mydr.GetValue(1).ToString();
				name.Value=mydr.GetValue(2).ToString();
				compkind.Value=mydr.GetValue(3).ToString();
				ProvinceSelect.Value=mydr.GetValue(4).ToString();
				product.Value=mydr.GetValue(5).ToString();
				addr.Value=mydr.GetValue(7).ToString();
				PhonePart1.Value=mydr.GetValue(8).ToString();PhonePart2.Value=mydr.GetValue(9).ToString();
				PhonePart3.Value=mydr.GetValue(10).ToString();FaxPart1.Value=mydr.GetValue(11).ToString();
				FaxPart2.Value=mydr.GetValue(12).ToString();FaxPart3.Value=mydr.GetValue(13).ToString();
				mail.Value=mydr.GetValue(14).ToString();
				link.Value=mydr.GetValue(15).ToString();
				intro.Value=mydr.GetValue(16).ToString();
				sql="select name from runkind";
				DataSet mydata=hsjdata.dbbind(sql);
				runkind.DataSource = mydata.Tables["mytable"].DefaultView;
				runkind.DataTextField = "name";
				runkind.DataValueField = "name";
				runkind.DataBind();
				// Set after DataBind, because binding rebuilds the options and would drop a
				// selection made earlier.
				runkind.Value=mydr.GetValue(6).ToString();
				mydr.Close();
				}
				catch
				{
					Response.Redirect("index.aspx");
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
			if (!Page.IsValid) return;
			string sql="";
			string url="ad.gif";
			HttpFileCollection uploadFiles=HttpContext.Current.Request.Files;
			// The first posted file; when no file is chosen its name is empty, so the extension is
			// empty too.
			HttpPostedFile postFile=uploadFiles[0];
			string fileNames="";
			string fileExtensions="";
			fileNames=System.IO.Path.GetFileName(postFile.FileName);

			fileExtensions=System.IO.Path.GetExtension(fileNames);
			// The comparison is case-sensitive: .gif, .GIF, .jpg and .JPG pass, while a mixed case
			// such as .Jpg falls through to the format alert.
			if (fileExtensions==".gif"||fileExtensions==".GIF"||fileExtensions==".jpg"||fileExtensions==".JPG")
			{
			// A file larger than 50000 bytes only gets an alert, and no profile field is saved.
			if (postFile.ContentLength>50000) 
			{
				Response.Write("<script>alert('请确认你上传的图片小于50K！')</script>");
			}
			else
			{
				sql="select compimage from company where id="+int.Parse(Session["getcompid"].ToString());
                url=hsjdata.readout(sql,0);
				// The default ad.gif is never deleted. A failed delete is ignored so the upload
				// still goes ahead.
				try
				{ if (url!="ad.gif") System.IO.File.Delete(HttpContext.Current.Request.MapPath("cmg/")+url);}
				catch
				{}
				// Prefixing the current tick count keeps stored names apart: uploading logo.jpg
				// stores the tick digits followed by logo.jpg.
				url=DateTime.Now.Ticks.ToString()+fileNames;
				postFile.SaveAs(HttpContext.Current.Request.MapPath("cmg/")+url);
				
				insertdata(url);
			}}
			else
			{ 
				// Sending no file at all keeps the stored image name and still saves the other
				// fields.
				if (fileExtensions=="") 
				{
				url=hsjdata.readout("select compimage from company where id=@id",0,new SqlParameter("@id",int.Parse(Session["getcompid"].ToString())));	//没有上传新图片时保留原来的
				insertdata(url);
				}
				else 
				{
					Response.Write("<script>alert('请确认你上传的图片格式(gif,jpg)！')</script>");
				}
			}	
		}

		public void insertdata(string url)
			{
				// Each value has its single quotes doubled so it stays inside its SQL string
				// literal; the id comes from the parsed session value.
				string sql="update company set pasw='"+pasw.Value.Replace("'","''")+"',compname='"+name.Value.Replace("'","''")
					+"',compkind='"+compkind.Value.Replace("'","''")+"',pro='"+ProvinceSelect.Value.Replace("'","''")+"',produce='"+product.Value.Replace("'","''")+"',prodkind='"+runkind.Value.Replace("'","''")+"',addr='"+addr.Value.Replace("'","''")
					+"',p1='"+PhonePart1.Value.Replace("'","''")+"',p2='"+PhonePart2.Value.Replace("'","''")+"',p3='"+PhonePart3.Value.Replace("'","''")+"',f1='"+FaxPart1.Value.Replace("'","''")+"',f2='"+FaxPart2.Value.Replace("'","''")+"',f3='"+FaxPart3.Value.Replace("'","''")
					+"',mail='"+mail.Value.Replace("'","''")+"',linkman='"+link.Value.Replace("'","''")+"',compintro='"+intro.Value.Replace("'","''")+"',compimage='"+url.Replace("'","''")
					+"' where id="+ int.Parse(Session["getcompid"].ToString());
				try
				{
				hsjdata.moddata(sql);
				Response.Write("<script>alert('你的注册资料已经成功更改！')</script>");
				}
				catch
				{
					// Errors while writing are reported with an alert, and the form keeps what was
					// typed.
					Response.Write("<script>alert('修改资料时出现错误,请稍后再试！')</script>");
				}
			}
	}
}
