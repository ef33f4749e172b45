/*
 * Loads one company's profile row, chosen by the numeric id query value, into public string fields
 * that the page markup reads when it renders. Page_Load runs on every request and records the id
 * in session under getcompanyid. It then reads the columns by position, so the select list and the
 * GetValue indexes must stay in the same order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VipMessaging;

namespace dorteria._01
{
	public class aboutme : System.Web.UI.Page
	{
        DataAccess hsjdata = new DataAccess();
		public string getname="";
		public string getmail="";
		public string getintro="";
		public string getimg="";
		public string getphone="";
		public int getid;
		public string getaddr="";
		public string getlinkman="";
		public string getproduce="";
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			getid=int.Parse(Request["id"].ToString());
            // Puts the id in session under getcompanyid for other requests in the same session. A
            // missing or non-numeric id has already thrown at the parse above.
            Session["getcompanyid"] = getid;
            string sql = "select compname,mail,compintro,compimage,p1,p2,p3,addr,linkman,produce from company where id=" + getid;
            SqlDataReader theread = hsjdata.readrow(sql);
            getname =theread.GetValue(0).ToString();
            getmail = theread.GetValue(1).ToString();
			// The intro is HTML-encoded before the &nbsp; and <br> replacements, so those inserted
			// tags survive. For example, "x y\nz" becomes "x&nbsp;y<br>z".
			getintro=Server.HtmlEncode(theread.GetValue(2).ToString());
			getintro=getintro.Replace(" ","&nbsp;");
			
			getintro=getintro.Replace("\n","<br>");
			getimg=theread.GetValue(3).ToString();
			// The three phone columns are joined with two spaces each, even when a column is
			// empty. For example, "1", "2", "" gives "1  2  ".
			getphone=theread.GetValue(4).ToString()+"  "+theread.GetValue(5).ToString()+"  "+theread.GetValue(6).ToString();
			getaddr=theread.GetValue(7).ToString();
			getlinkman=theread.GetValue(8).ToString();
			getproduce=theread.GetValue(9).ToString();
			// Every value has been copied to a string before the reader is closed.
			theread.Close();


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
