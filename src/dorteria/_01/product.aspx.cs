/*
 * Shows a company's name, mail and image with up to six of its wares, for the numeric id in the
 * query string. The company row is read by position and closed before the ware query runs. dl1 is
 * bound and Label1 hidden only when at least one ware exists.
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
	public class product : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList dl1;
		protected System.Web.UI.WebControls.Label Label1;
        DataAccess hsjdata = new DataAccess();
		public string getname="";
		public string getmail="";
		public string getimg="";
		public int getid;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			getid=int.Parse(Request["id"].ToString());
            string sql = "select compname,mail,compimage from company where id=" + getid;
            SqlDataReader theread = hsjdata.readrow(sql);
            getname =theread.GetValue(0).ToString();
			getmail=theread.GetValue(1).ToString();
			// Index 2 is compimage here because this select lists only three columns.
			getimg=theread.GetValue(2).ToString();
			theread.Close();

            // top 6 has no order by, so the database decides which six rows come back.
            sql = "select top 6 id,name,simg,price from ware where compid=" + getid;
            DataSet myds = hsjdata.dbbind(sql);
            dl1.DataSource = myds.Tables["mytable"].DefaultView;
            // With zero wares dl1 stays unbound and Label1 stays visible.
            if(myds.Tables["mytable"].Rows.Count!=0)
            {
            dl1.DataBind();
            Label1.Visible=false;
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

	} 
}
