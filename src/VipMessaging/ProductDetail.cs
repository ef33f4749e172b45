/*
 * Shows one product from ware, with its company name and phone, picked by the id request value and
 * exposed through public fields that the page markup reads. The product query runs on every
 * request, postbacks included, while the kind dropdown of the search form is filled only on the
 * first load. The search form passes its four fields on to spend.aspx.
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
	public class ProductDetail : System.Web.UI.Page
	{
		/// <summary>
		/// Public so the markup can write them out; all of them start empty.
		/// </summary>
		public string name="";
		public string price="";
		public string comp="";
		public string kind="";
		public string phone="";
		public string intro="";
		public string getwareid="";
		public string simg="";
		public string bimg="";
		DataAccess hsjdata=new DataAccess();

		protected System.Web.UI.HtmlControls.HtmlSelect warekind;
		protected System.Web.UI.HtmlControls.HtmlSelect pricerange;
		protected System.Web.UI.HtmlControls.HtmlInputPassword compname;
		protected System.Web.UI.HtmlControls.HtmlInputPassword keys;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			int getid;
			string sql="";
			// A missing or non-numeric id throws here. As an int, it is the only request value
			// that reaches the query.
			getid=int.Parse(Request["id"].ToString());
			sql="select name,kind,price,simg,bimg,compname,p1,p2,p3,intro ,ware.id as id from ware,company where ware.id="+getid+" and ware.compid=company.id";
			SqlDataReader mydr=hsjdata.readrow(sql);
			name=mydr.GetValue(0).ToString();
			kind=mydr.GetValue(1).ToString();
			price=mydr.GetValue(2).ToString();
			simg=mydr.GetValue(3).ToString();
			bimg=mydr.GetValue(4).ToString();
			comp=mydr.GetValue(5).ToString();
			// The three phone parts from company are joined with spaces.
			phone=mydr.GetValue(6).ToString()+" "+mydr.GetValue(7).ToString()+" "+mydr.GetValue(8).ToString();
			intro=mydr.GetValue(9).ToString();
			intro=intro.Replace(" "," ");
			// Line breaks become <br> so the introduction keeps its lines in HTML.
			intro=intro.Replace("\n","<br>");
			getwareid=mydr.GetValue(10).ToString();
			mydr.Close();
			if (!this.Page.IsPostBack)
			{
				sql="select name from warekind";
				DataSet mydata=hsjdata.dbbind(sql);
				warekind.DataSource = mydata.Tables["mytable"].DefaultView;
				warekind.DataTextField = "name";
				warekind.DataValueField = "name";
				warekind.DataBind();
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
			// A company name or keywords are needed; kind and price alone are not enough.
			if (compname.Value==""&&keys.Value=="") 
				Response.Write("<script>alert('请至少输入一个查询条件！')</script>");
			else
			{
				string getkind=warekind.Value;
				string getprice=pricerange.Value;
				string getcomp=compname.Value;
				string getkeys=keys.Value;
				
                Response.Redirect("spend.aspx?kind="+getkind+"&&price="+getprice+"&&comp="+getcomp+"&&keys="+getkeys);
			}	
		}
	}
}
