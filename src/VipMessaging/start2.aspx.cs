/*
 * Second step after start.aspx. It needs a name stored in session under getname, fills the runkind
 * select from the runkind table, and on submit saves an optional gif or jpg image, creates a
 * folder with three template files, and inserts the company row. An upload that fails the checks
 * stops before the insert, while a folder error only shows an alert and the insert still runs.
 * After a successful insert, the company name and password go into session and the browser is sent
 * to start3.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace VipMessaging
{
	/// <summary>
	/// start2 的摘要说明。
	/// </summary>
	public class start2 : System.Web.UI.Page
	{
		private DataAccess hsjdata=new DataAccess();
		
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
		
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.HtmlControls.HtmlForm UPLOAD;
		protected System.Web.UI.HtmlControls.HtmlInputPassword pasw;
		protected System.Web.UI.HtmlControls.HtmlInputPassword pasw2;
		protected System.Web.UI.HtmlControls.HtmlInputText cname;
		protected System.Web.UI.HtmlControls.HtmlSelect ckind;
		protected System.Web.UI.HtmlControls.HtmlSelect ProvinceSelect;
		protected System.Web.UI.HtmlControls.HtmlInputText product;
		protected System.Web.UI.HtmlControls.HtmlSelect runkind;
		protected System.Web.UI.HtmlControls.HtmlInputText addr;
		protected System.Web.UI.HtmlControls.HtmlInputText PhonePart1;
		protected System.Web.UI.HtmlControls.HtmlInputText PhonePart2;
		protected System.Web.UI.HtmlControls.HtmlInputText PhonePart3;
		protected System.Web.UI.HtmlControls.HtmlInputText FaxPart1;
		protected System.Web.UI.HtmlControls.HtmlInputText FaxPart2;
		protected System.Web.UI.HtmlControls.HtmlInputText FaxPart3;
		protected System.Web.UI.HtmlControls.HtmlInputText mail;
		protected System.Web.UI.HtmlControls.HtmlInputText link;
		protected System.Web.UI.HtmlControls.HtmlTextArea intro;
		protected System.Web.UI.HtmlControls.HtmlInputFile image;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				string mysql="select name from runkind";
				DataSet myds=hsjdata.dbbind(mysql);
				runkind.DataSource=myds.Tables["mytable"].DefaultView;
				// Text and value are both the runkind name, so the inserted company row stores the
				// name itself.
				runkind.DataTextField="name";
				runkind.DataValueField="name";
				runkind.DataBind();
			}
			// The list is bound before this check; a missing getname sends the browser back to
			// start.aspx.
			if(Session["getname"]==null)
			{
				Response.Redirect("start.aspx");
			}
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

		
	

		protected void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			
				string geturl="ad.gif";
				System.Web.HttpFileCollection files=System.Web.HttpContext.Current.Request.Files;
				// files[0] is the first posted file. With the input left empty its FileName is
				// empty, which gives an empty extension below.
				System.Web.HttpPostedFile postfile=files[0];
			
				string pname="";
				string typename="";
				pname=System.IO.Path.GetFileName(postfile.FileName);
				typename=System.IO.Path.GetExtension(pname);

			// The test is exact: .gif, .GIF, .jpg and .JPG pass, but .Gif or .jpeg fall through to
			// the format alert.
			if(typename==".gif"|| typename==".GIF"|| typename==".jpg"|| typename==".JPG")
			{
				// More than 50000 bytes shows an alert, and nothing is inserted.
				if(postfile.ContentLength>50000)
				{
					Response.Write("<script>alert('请确认你上传的图片小于50K！')</script>");
				}
				else
				{
					// The clock ticks are prefixed to the original name, so photo.jpg is saved
					// under cmg/ as a long tick number followed by photo.jpg.
					geturl=DateTime.Now.Ticks.ToString()+pname;
					creatdir();
					postfile.SaveAs(System.Web.HttpContext.Current.Request.MapPath("cmg/")+geturl);
					insertdata(geturl);
				}
				
			}
			else if(typename=="")
			{
				// No extension keeps the default ad.gif, which the admin delete leaves in place.
				// An uploaded file without an extension also lands here and is not saved.
				creatdir();
				insertdata(geturl);
			}
			else
			{
				Response.Write("<script>alert('请确认你上传的图片格式(gif,jpg)！')</script>");
			}
		

		}

		public void insertdata(string geturl)
		{
			DateTime nowdate=DateTime.Now; 
			// The insert names no columns, so the values follow the company table's order. After
			// the form fields come the image name, the fixed '02', the start time, an end time
			// seven days later, and 0.
			string mysql="insert into company values('"+EscapeSql(Session["getname"].ToString())
				+"','"+EscapeSql(pasw.Value)
				+"','"+EscapeSql(cname.Value)
				+"','"+EscapeSql(ckind.Value)
				+"','"+EscapeSql(ProvinceSelect.Value)
				+"','"+EscapeSql(product.Value)
				+"','"+EscapeSql(runkind.Value)
				+"','"+EscapeSql(addr.Value)
				+"','"+EscapeSql(PhonePart1.Value)
				+"','"+EscapeSql(PhonePart2.Value)
				+"','"+EscapeSql(PhonePart3.Value)
				+"','"+EscapeSql(FaxPart1.Value)
				+"','"+EscapeSql(FaxPart2.Value)
				+"','"+EscapeSql(FaxPart3.Value)
				+"','"+EscapeSql(mail.Value)
				+"','"+EscapeSql(link.Value)
				+"','"+EscapeSql(intro.Value)
				+"','"+EscapeSql(geturl)
				+"','02','"+nowdate.ToString()+"','"+nowdate.AddDays(7)+"',0)";
			try
			{
				hsjdata.moddata(mysql);

				// Session gets the name and password only after the insert has succeeded.
				Session["compname"]=cname.Value;
				Session["compasw"]=pasw.Value;

				Response.Redirect("start3.aspx");
				
			}
			catch(Exception errkey) when (!(errkey is System.Threading.ThreadAbortException))	//Response.Redirect 结束请求时抛出的不在这里接住
			{
				// Writes the exception's text into the page, and the browser stays on this form.
				Response.Write(errkey);
				
			}	
		
			
		}


		public void creatdir()
		{
			try
			{
				//新增目录
				System.IO.DirectoryInfo df_myfile=new System.IO.DirectoryInfo(Server.MapPath("/")+Session["getname"].ToString());
				// Create does nothing if the folder already exists, but File.Copy without
				// overwrite throws when a copy is already there, so a second submit reaches the
				// alert.
				df_myfile.Create();
				// Copies three template files from the site's bin folder into the new folder.
				System.IO.File.Copy(System.Web.HttpContext.Current.Request.MapPath("/")+"bin\\index.aspx",System.Web.HttpContext.Current.Request.MapPath("/")+Session["getname"].ToString()+"\\index.aspx");
				System.IO.File.Copy(System.Web.HttpContext.Current.Request.MapPath("/")+"bin\\top.htm",System.Web.HttpContext.Current.Request.MapPath("/")+Session["getname"].ToString()+"\\top.htm");
				System.IO.File.Copy(System.Web.HttpContext.Current.Request.MapPath("/")+"bin\\index.htm",System.Web.HttpContext.Current.Request.MapPath("/")+Session["getname"].ToString()+"\\index.htm");



			}
			catch
			{
				Response.Write("<script>alert('创建商户主页时出错,请稍后再试！')</script>");
			}
		}

		/// <summary>
		/// Null stays null; O'Neil becomes O''Neil.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value==null?null:value.Replace("'","''");
		}

	}
}
