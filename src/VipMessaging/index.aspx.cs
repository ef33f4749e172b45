/*
 * Home page of the member site. Each load refreshes site-wide counts, a featured configuration
 * from the first cpt row, the latest messages, wares and companies, and a visitor counter. On
 * first load it issues a seven-digit check number. It handles two logins: members by mail and
 * password, and companies by user name, password and that check number. Member login sets userin,
 * user, id and nouserin in session; company login sets companyin, getcompid and getcompname and
 * moves to vip.aspx.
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
	/// index 的摘要说明。
	/// </summary>
	public class index : System.Web.UI.Page
	{
		public string visitor;
		protected System.Web.UI.HtmlControls.HtmlInputText compid;
		protected System.Web.UI.HtmlControls.HtmlInputPassword compasw;
		protected System.Web.UI.HtmlControls.HtmlInputText compcn;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Panel GuestPanel;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputText mail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.HtmlControls.HtmlInputPassword pasw;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Panel MemberPanel;
		protected System.Web.UI.WebControls.DataGrid CompanyGrid;
		protected System.Web.UI.WebControls.DataList MessageList;
		protected System.Web.UI.WebControls.DataList WareList;

		DataAccess hsjdata=new DataAccess();
		public string cpu="";
		public string mainboard="";
		public string neicun="";
		public string yingpan="";
		public string xianka="";
		public string Monitor="";
		public string ruanqu="";
		public string guangqu="";
		public string jianpan="";
		public string jixiang="";
		public string yinxiang="";
		public string qita="";
		public string comp="";
		public string price="";
		public string phone="";
		/// <summary>
		/// These counts are static, so one copy is shared by every request in the application, and
		/// each page load overwrites it.
		/// </summary>
		public static string countcomp="";
		public static string countware="";
		public static string countuser="";
		public static string countmsg="";

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here

			if(!this.Page.IsPostBack)
			{
			
				if(Session["nouserin"]!=null)
				{
					if (Session["nouserin"].ToString()=="yes")
						Response.Write("<script>alert('你还未登陆，不能选购商品！')</script>");
				}
				Random num=new Random();
				// Next's upper bound is exclusive, so the number runs from 1000000 to 9999998 and
				// always has seven digits. It is made only on first load, so a postback compares
				// against the number that was shown.
				Label1.Text=num.Next(1000000,9999999).ToString();
				Session["indexchecknum"]=Label1.Text;
			
			}
			string sql1;
			sql1="select count(id) from company";
			countcomp=hsjdata.readout(sql1,0);	

			sql1="select  count(id) from comp";
			countuser=hsjdata.readout(sql1,0);

			sql1="select count(id) from msg";
			countmsg=hsjdata.readout(sql1,0);	

			sql1="select count(id) from ware";
			countware=hsjdata.readout(sql1,0);	

			sql1="select top 1 * from cpt";
			System.Data.SqlClient.SqlDataReader objReader = hsjdata.readrow(sql1);
			// Values are read by ordinal from select *, so they follow the cpt table's column
			// order; price comes from column 12 and comp from column 13.
			cpu=objReader.GetValue(0).ToString();
			mainboard=objReader.GetValue(1).ToString();
			neicun=objReader.GetValue(2).ToString();
			yingpan=objReader.GetValue(3).ToString();
			xianka=objReader.GetValue(4).ToString();
			Monitor=objReader.GetValue(5).ToString();
			ruanqu=objReader.GetValue(6).ToString();
			guangqu=objReader.GetValue(7).ToString();
			jianpan=objReader.GetValue(8).ToString();
			jixiang=objReader.GetValue(9).ToString();
			yinxiang=objReader.GetValue(10).ToString();
			qita=objReader.GetValue(11).ToString();
			comp=objReader.GetValue(13).ToString();
			price=objReader.GetValue(12).ToString();
			phone=objReader.GetValue(14).ToString();
			objReader.Close();




			try
			{
				// Without a userin session entry ToString throws, the catch swallows it, and both
				// panels keep their initial visibility.
				if(Session["userin"].ToString()=="yes")
				{
					MemberPanel.Visible=true;
					GuestPanel.Visible=false;
				}
				else
				{
					GuestPanel.Visible=true;
					MemberPanel.Visible=false;
				}
			}
			catch{}
			// message
			sql1="select top 14 id,title from msg where kind='商业信息'";   
			DataSet objDataset1=hsjdata.dbbind(sql1) ;
			MessageList.DataSource = objDataset1.Tables["mytable"].DefaultView;
			MessageList.DataBind();

			// ware
			sql1="select top 10 id,name,simg,price from ware order by id desc";   
			DataSet objDataset2=hsjdata.dbbind(sql1) ;
			WareList.DataSource = objDataset2.Tables["mytable"].DefaultView;
			WareList.DataBind();
			// company
			sql1="select top 10 id,compname,username from company order by id desc";   
			DataSet objDataset3=hsjdata.dbbind(sql1) ;
			CompanyGrid.DataSource = objDataset3.Tables["mytable"].DefaultView;
			CompanyGrid.DataBind();


			
			// vsme marks the session as counted, so the visitor counter rises once per session no
			// matter how often the page loads.
			if(Session["vsme"]==null)
			{
				Session["vsme"]="yes";
				sql1="update [counter] set countnum=countnum+1";
				hsjdata.moddata(sql1);
			}
			sql1="select countnum from [counter]";
			visitor=hsjdata.readout(sql1,0);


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
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);

		}
		#endregion

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string sql1="";
		
			sql1="select id from comp where mail='"+mail.Value.Replace("'","''")+"'";
			// The mail is looked up on its own first, so an unregistered address and a wrong
			// password get different messages.
			if (!hsjdata.datareader(sql1))
			{		

				Response.Write("<script>alert('你所填的邮件地址未注册！')</script>");
			}
			else
			{
				sql1="select id,name from comp where mail='"+mail.Value.Replace("'","''")+"' and pasw='"+pasw.Value.Replace("'","''")+"'";
				if (!hsjdata.datareader(sql1))
				{		
				
					Response.Write("<script>alert('密码错误！')</script>");
				}
				else
				{
					Session["userin"]="yes";
					// Column 1 is the name and column 0 the id of the matched comp row.
					Session["user"]=hsjdata.readout(sql1,1);
					Session["id"]=hsjdata.readout(sql1,0);//id
					Session["nouserin"]="no";
					try
					{
						// Page_Load has already set the panels from the old session state before
						// this click handler runs, so they are switched here to show the member
						// view at once.
						if(Session["userin"].ToString()=="yes")
						{
							MemberPanel.Visible=true;
							GuestPanel.Visible=false;
						}
						else
						{
							GuestPanel.Visible=true;
							MemberPanel.Visible=false;
						}
					}
					catch{}
				}
			}	
		}

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string sql1="";
			sql1="select id from company where username='"+compid.Value.Replace("'","''")+"'";


			// Compares against the number saved when the page was first shown; as string yields
			// null instead of throwing when the session entry is missing.
			if ((Session["indexchecknum"] as string)!=compcn.Value)
			{	
				Response.Write("<script>alert('你所填的认证码不正确！')</script>");
			}
			else
			{
				if (!hsjdata.datareader(sql1))
				{		

					Response.Write("<script>alert('你所填的用户名未注册！')</script>");
				}
				else
				{
					sql1="select id,compname from company where username='"+compid.Value.Replace("'","''")+"' and pasw='"+compasw.Value.Replace("'","''")+"'";
					if (!hsjdata.datareader(sql1))
					{		
				
						Response.Write("<script>alert('密码错误！')</script>");
					}
					else
					{
						Session["companyin"]="yes";
						Session["getcompid"]=hsjdata.readout(sql1,0);
						Session["getcompname"]=hsjdata.readout(sql1,1);

						Response.Redirect("vip.aspx");
					}
				}
			}

		}
	}
}
