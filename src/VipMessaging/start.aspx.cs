/*
 * Code-behind for a page with no server-side behavior: Page_Load does nothing and
 * InitializeComponent is empty, so the page renders only its markup.
 */
namespace VipMessaging
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class start : System.Web.UI.Page
	{

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web 表單設計器產生的程式碼
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 此為 ASP.NET Web 表單設計工具所需的呼叫。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 此為設計工具支援所必須的方法，請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
	}
}
