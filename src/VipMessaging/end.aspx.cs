/*
 * Checkout page for a logged-in user. Page_Load shows the user's temporder cart joined with ware
 * prices and computes the total, and Button4_Click turns that cart into an order. Page_Load runs
 * on every request, postbacks included, so getuserid and getsum are set before the click handler
 * reads them. The click writes one orders row and one orderitem row per cart line, then clears the
 * cart and redirects to endok.aspx.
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
	/// Checkout 的摘要说明。
	/// </summary>
	public class Checkout : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList CartList;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button4;
		
		DataAccess hsjdata =new DataAccess();
		public int getuserid;
		public string getsum="";

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			string sql;
			// Without userin or ordercount in session the user is redirected. Response.Redirect
			// ends the request, so the cart queries do not run.
			if(Session["userin"]==null)
			{
				Response.Redirect("index.aspx");
			}
			
			else
			{
				if (Session["ordercount"]==null)
					Response.Redirect("index.aspx");
				else
				{
					getuserid =int.Parse(Session["id"].ToString());

					sql="select ware.id,name,simg,price,mount,danwei,price*mount as sumprice from ware,temporder where userid="+getuserid+" and ware.id=temporder.wareid";   
					DataSet objDataset1=hsjdata.dbbind(sql) ;
					CartList.DataSource = objDataset1.Tables["mytable"].DefaultView;
					CartList.DataBind();				
		
					sql="select sum(price*mount) from ware,temporder where userid="+getuserid+" and ware.id=temporder.wareid";
					getsum=hsjdata.readout(sql,0);

				}
			}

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

		}
		#endregion

		protected void Button4_Click(object sender, System.EventArgs e)
		{
			int toDay=System.DateTime.Now.Day;
			string day =toDay.ToString();
			// Only the day is padded, so day 7 becomes "07". Month, hour, minute, second and
			// millisecond are appended unpadded, so minute 5 adds just "5" and millisecond 12 adds
			// "12".
			if(toDay<10)
				day="0"+toDay.ToString();
			// 生成订单号
			string orderid=System.DateTime.Now.Year.ToString()
				+System.DateTime.Now.Month.ToString()
				+day
				+System.DateTime.Now.Hour.ToString()
				+System.DateTime.Now.Minute.ToString()
				+System.DateTime.Now.Second.ToString()
				+System.DateTime.Now.Millisecond.ToString();//年 月 日 小时 分钟 秒 毫秒
			
			
			Session["orderid"]=orderid;//将订单号存入SESSION变量
			// int.Parse needs getsum to be a whole-number string. A fractional total such as 12.5
			// throws FormatException before anything is written.
			string sql="insert into orders values('"+System.DateTime.Now.ToString()+"',"+int.Parse(getsum)+","+getuserid+",'"+orderid+"')";
			hsjdata.moddata(sql);

			// 将临时的定货单量入定购表里
			sql="select wareid,mount from temporder where userid="+getuserid;
			System.Data.SqlClient.SqlDataReader objReader =hsjdata.readrow(sql);
			// readrow hands back a reader already positioned on the first row, so that row is
			// inserted here and the loop then inserts each remaining row.
			sql="insert into orderitem values('"+orderid+"',"+int.Parse(objReader.GetValue(0).ToString())+","+int.Parse(objReader.GetValue(1).ToString())+",'no')";
			hsjdata.moddata(sql);
			while(objReader.Read())
			{
				sql="insert into orderitem values('"+orderid+"',"+int.Parse(objReader.GetValue(0).ToString())+","+int.Parse(objReader.GetValue(1).ToString())+",'no')";
				hsjdata.moddata(sql);								
			}
			objReader.Close();
			// 清除临时订单
			sql="delete temporder where userid="+getuserid;
			hsjdata.moddata(sql);


			Response.Redirect("endok.aspx");
		}
	}
}
