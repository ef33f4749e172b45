/*
 * Lets a signed-in user view and change their own row in comp, found by the id session value. The
 * first load requires the userin session value, otherwise redirects to index.aspx, and copies the
 * row's columns into the form by ordinal. Submit builds one update from every field and reports
 * success or failure with an alert.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


namespace VipMessaging
{
	public class Registration : System.Web.UI.Page
	{
	    DataAccess hsjdata=new DataAccess();

		public string sql="";
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;


		public string getname="";
		protected System.Web.UI.HtmlControls.HtmlInputPassword pasw;
		protected System.Web.UI.HtmlControls.HtmlInputPassword pasw2;
		protected System.Web.UI.HtmlControls.HtmlInputText name;
		protected System.Web.UI.WebControls.RadioButton MaleOption;
		protected System.Web.UI.WebControls.RadioButton FemaleOption;
		protected System.Web.UI.HtmlControls.HtmlInputText smail;
		protected System.Web.UI.HtmlControls.HtmlInputText PhonePart1;
		protected System.Web.UI.HtmlControls.HtmlInputText PhonePart2;
		protected System.Web.UI.HtmlControls.HtmlInputText PhonePart3;
		protected System.Web.UI.HtmlControls.HtmlInputText FaxPart1;
		protected System.Web.UI.HtmlControls.HtmlInputText FaxPart2;
		protected System.Web.UI.HtmlControls.HtmlInputText FaxPart3;
		protected System.Web.UI.HtmlControls.HtmlSelect ProvinceSelect;
		protected System.Web.UI.HtmlControls.HtmlInputText addr;
		protected System.Web.UI.HtmlControls.HtmlInputText post;
		protected System.Web.UI.HtmlControls.HtmlInputText mobile;
		protected System.Web.UI.HtmlControls.HtmlSelect job;
		protected System.Web.UI.HtmlControls.HtmlInputText QqInput;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SqlDataReader mydr;
			if (!this.Page.IsPostBack)
			{
				// Only the presence of userin is tested; the row itself is picked by the separate
				// id session value.
				if (Session["userin"]!=null)
				{
					// Overwritten a few lines down by the name column, so the name shown comes
					// from the table.
					getname=Session["user"].ToString();
					sql="select * from comp where id="+int.Parse(Session["id"].ToString());
					mydr=hsjdata.readrow(sql);
					// Ordinal 0 is shown as plain label text. Ordinal 1 fills both password boxes
					// so the compare check passes when it is left alone.
					Label1.Text=mydr.GetValue(0).ToString();
					pasw.Value=mydr.GetValue(1).ToString();
					pasw2.Value=mydr.GetValue(1).ToString();
					name.Value=mydr.GetValue(2).ToString();
					getname=name.Value;
					// Only the value 女 checks FemaleOption; any other value leaves the radio
					// buttons as the markup sets them.
					if (mydr.GetValue(3).ToString()=="女")FemaleOption.Checked=true;
					addr.Value=mydr.GetValue(4).ToString();
					PhonePart1.Value=mydr.GetValue(5).ToString();
					PhonePart2.Value=mydr.GetValue(6).ToString();
					PhonePart3.Value=mydr.GetValue(7).ToString();
					FaxPart1.Value=mydr.GetValue(8).ToString();
					FaxPart2.Value=mydr.GetValue(9).ToString();
					FaxPart3.Value=mydr.GetValue(10).ToString();
					mobile.Value=mydr.GetValue(11).ToString();
					// Ordinals are not read in order: 15 is the job, 12 smail, 13 QqInput, 14 the
					// province and 18 the post field, while 16 and 17 are not loaded.
					job.Value=mydr.GetValue(15).ToString();
					smail.Value=mydr.GetValue(12).ToString();
					QqInput.Value=mydr.GetValue(13).ToString();
					ProvinceSelect.Value=mydr.GetValue(14).ToString();
					post.Value=mydr.GetValue(18).ToString();
					mydr.Close();
				}
				else
					Response.Redirect("index.aspx");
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
			// Sex defaults to 男 and becomes 女 only when FemaleOption is checked.
			string sex="男";
			if (FemaleOption.Checked)sex="女";
            // The try also covers a missing or non-numeric id session value, which ends in the
            // error alert rather than an exception page.
            try
			{
				// Every value except sex, which is one of two fixed strings, has its single quotes
				// doubled so it stays inside its SQL literal; the id is parsed to int.
				sql="update comp set pasw='"+pasw.Value.Replace("'","''")
					+"',name='"+name.Value.Replace("'","''")
					+"',sex='"+sex
					+"',pro='"+ProvinceSelect.Value.Replace("'","''")
					+"',addr='"+addr.Value.Replace("'","''")
					+"',phone1='"+PhonePart1.Value.Replace("'","''")+"',phone2='"+PhonePart2.Value.Replace("'","''")+"',phone3='"+PhonePart3.Value.Replace("'","''")
					+"',fax1='"+FaxPart1.Value.Replace("'","''")+"',fax2='"+FaxPart2.Value.Replace("'","''")+"',fax3='"+FaxPart3.Value.Replace("'","''")
					+"',mobile='"+mobile.Value.Replace("'","''")
					+"',smail='"+smail.Value.Replace("'","''")
					+"',qq='"+QqInput.Value.Replace("'","''")
					+"',job='"+job.Value.Replace("'","''")
					+"',post='"+post.Value.Replace("'","''")
					+"' where id="+int.Parse(Session["id"].ToString());
				hsjdata.moddata(sql);
				Response.Write("<script>alert('资料已经成功修改！')</script>");
			}	
			catch
			{
				Response.Write("<script>alert('修改资料时出错！')</script>");
			}					
		}

		protected void addr_ServerChange(object sender, System.EventArgs e)
		{
		
		}
	}
}
