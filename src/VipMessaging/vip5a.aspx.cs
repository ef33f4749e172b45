/*
 * Product upload page for the company whose id is in Session["getcompid"]. Page_Load uses ifsend
 * to check that the company may send, redirects to vip.aspx if not, and fills kind from warekind
 * on first load. Submit1 saves up to two gif or jpg images to wmg/ under time-stamped names, then
 * inserts a ware row with the form fields, the company id and the current time. Any other failure
 * in Page_Load, such as a missing session value, ends at index.aspx.
 */
namespace VipMessaging {
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class vip5a : System.Web.UI.Page {
		/// <summary>
		/// Set on every load, postbacks included, so the click handler has the company id.
		/// </summary>
		private int getid;
		protected System.Web.UI.HtmlControls.HtmlForm UPLOAD;
		protected System.Web.UI.HtmlControls.HtmlInputText name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.HtmlControls.HtmlSelect kind;
		protected System.Web.UI.HtmlControls.HtmlInputFile simg;
		protected System.Web.UI.HtmlControls.HtmlInputFile bimg;
		protected System.Web.UI.HtmlControls.HtmlInputText price;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputText Unit;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.HtmlControls.HtmlTextArea intro;
		protected System.Web.UI.HtmlControls.HtmlInputText valid;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;

		protected void Page_Load(object sender, System.EventArgs e) {
			try {
				getid=int.Parse(Session["getcompid"].ToString());
				if (!hsjdata.ifsend(getid)) {
					// A flag is left in session before leaving for vip.aspx.
					Session["callwrong"]="yes";
					Response.Redirect("vip.aspx");
				}

				// Kinds are loaded only on the first request; on postbacks the select keeps its
				// items through view state.
				if (!IsPostBack)
				{
					string sql="select name from warekind";
					DataSet ds=hsjdata.dbbind(sql);
					kind.DataSource=ds.Tables["mytable"].DefaultView;
					kind.DataTextField="name";
					kind.DataValueField="name";
					kind.DataBind();
				}
			}
			catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException)) {	//Response.Redirect 结束请求时抛出的不在这里接住
				Response.Redirect("index.aspx");
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e) {
			//
			// CODEGEN: 該呼叫是 ASP.NET Web 窗體設計器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 設計器支援所需的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent() {    

		}
		#endregion

		protected void Submit1_ServerClick(object sender, System.EventArgs e) {
			string fimg="",bimg="";
			System.Web.HttpFileCollection uploadFiles;
			uploadFiles=System.Web.HttpContext.Current.Request.Files;
			// Files are read by position: index 0 is the small image and index 1 the large one,
			// while any later file is only checked for its type. A part with no extension, such as
			// an empty file input, is skipped.
			for (int i=0;i<uploadFiles.Count;i++) {
				System.Web.HttpPostedFile myFile=uploadFiles[i];
				string fileName="",fileExtension="";
				fileName=System.IO.Path.GetFileName(myFile.FileName);
				fileExtension=System.IO.Path.GetExtension(fileName);
				// The extension check is case-sensitive and accepts exactly four forms, so .Jpg or
				// .jpeg gets the format alert and stops the upload.
				if (fileExtension==".gif"||fileExtension==".GIF"||fileExtension==".jpg"||fileExtension==".JPG") {
					if (i==0) {
						// The limits are in bytes: 20000 for the small image and 50000 for the
						// large one.
						if (myFile.ContentLength>20000) {
							Response.Write("<script>alert('请确认你上传的小图片小于50K！')</script>");
							return;
						}
						// The name is the tick count, then the index, then the original file name.
						// For example, ticks 638000000000000000, index 0 and a.gif give
						// 6380000000000000000a.gif, so two uploads of the same name get different
						// files.
						fimg=System.DateTime.Now.Ticks.ToString()+i+fileName;
						myFile.SaveAs(System.Web.HttpContext.Current.Request.MapPath("wmg/")+fimg);
					}
					else if (i==1) {
						if (myFile.ContentLength>50000) {
							Response.Write("<script>alert('请确认你上传的大图片小于50K！')</script>");
							return;
						}
						bimg=System.DateTime.Now.Ticks.ToString()+i+fileName;
						myFile.SaveAs(System.Web.HttpContext.Current.Request.MapPath("wmg/")+bimg);
					}
				}
				else if (fileExtension!="") {
					Response.Write("<script>alert('请确认你上传的图片格式(gif,jpg)！')</script>");
					return;
				}
			}
			// getid is an int and the time text is built here, so neither value comes from the
			// form. A missing image goes in as an empty string. Because there is no column list,
			// the values must follow ware's column order.
			string sql="insert into ware values(@name,@kind,@fimg,@bimg,@price,@unit,@intro,@valid,"+getid+",'"+System.DateTime.Now.ToString()+"')";
			try {
				hsjdata.moddata(sql,
					new SqlParameter("@name",name.Value),
					new SqlParameter("@kind",kind.Value),
					new SqlParameter("@fimg",fimg),
					new SqlParameter("@bimg",bimg),
					new SqlParameter("@price",price.Value),
					new SqlParameter("@unit",Unit.Value),
					new SqlParameter("@intro",intro.Value),
					new SqlParameter("@valid",valid.Value));
				Response.Write("<script>alert('商品已经成功加入数据库！')</script>");
			}
			catch {
				Response.Write("<script>alert('加入数据库时出现错误,请稍后再试！')</script>");
			}
		}
		private DataAccess hsjdata=new DataAccess();
	}
}
