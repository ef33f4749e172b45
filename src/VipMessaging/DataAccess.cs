/*
 * Thin helper over SqlClient that the pages use for their queries. Each method builds a new
 * SqlConnection from constr, runs one command, and returns either a flag, a single value, a
 * DataSet, a DataTable or an open reader. No state is kept between calls, so the methods can be
 * called in any order. A reader returned by readrow stays tied to its connection until the caller
 * closes it.
 */
namespace VipMessaging {
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;

	public class DataAccess {
		public DataAccess() {
		}

		/// <summary>
		/// The connection string is fixed in code; constr reads it through a new instance on each
		/// access.
		/// </summary>
		public string DbPath() {
			return "Data Source=.;Initial Catalog=dorteria;User ID=sa;Pwd=YOUR_PASSWORD;";			
		}

		public static string constr {
			get {
				DataAccess dt=new DataAccess ();
				return dt.DbPath ();
			}
		}

		//判断state是否为某值

		public bool datareader (string sql,params SqlParameter[] parameters) {
			// Returns true when the query yields at least one row; no column values are read.
			SqlConnection myconn=new SqlConnection (constr);
			SqlCommand mycommand=new SqlCommand (sql,myconn);
			foreach (SqlParameter parameter in parameters)
				mycommand.Parameters.Add (parameter);
			mycommand.Connection.Open ();
			SqlDataReader myreader = mycommand.ExecuteReader ();
			bool state;
			if (myreader.Read())
				state=true;
			else
				state=false;
			mycommand.Connection.Close();   
			mycommand.Dispose ();
			return state;
		}

		//对数据库进行增、删、改

		public void moddata (string sql) {
			// Runs SQL text with no parameters, so callers put any values into the text
			// themselves.
			SqlConnection myconn=new SqlConnection (constr);
			SqlCommand mycommand=new SqlCommand (sql,myconn);	
			mycommand.Connection.Open ();
			mycommand.ExecuteNonQuery ();
			mycommand.Connection.Close();   
			mycommand.Dispose ();
		}

		//带参数对数据库进行增、删、改

		public void moddata (string sql,params SqlParameter[] parameters) {
			// With params, callers may pass any number of SqlParameter objects, including none;
			// each one is bound to the command by its name.
			SqlConnection myconn=new SqlConnection (constr);
			SqlCommand mycommand=new SqlCommand (sql,myconn);
			foreach (SqlParameter parameter in parameters)
				mycommand.Parameters.Add (parameter);
			mycommand.Connection.Open ();
			mycommand.ExecuteNonQuery ();
			mycommand.Connection.Close();   
			mycommand.Dispose ();
		}

		//绑定表数据(datagrid, datalist, repeater)

		public DataSet dbbind (string sql) {
			// Fill opens and closes the connection on its own. The result table is named
			// "mytable", which is the name the pages read back.
			SqlConnection myconn=new SqlConnection (constr);
			SqlDataAdapter mycomm=new SqlDataAdapter (sql,myconn);
			DataSet myds=new DataSet ();
			mycomm.Fill (myds,"mytable");
			return myds;
		}

		//取数据，读完后由调用者Close()，连接随之关闭
		public SqlDataReader readrow (string sql) {
			SqlConnection myconn=new SqlConnection (constr);
			SqlCommand mycommand=new SqlCommand (sql,myconn);	
			mycommand.Connection.Open ();
			// CloseConnection ties the connection to the reader, so closing the reader also closes
			// the connection. When there is a row, the reader comes back already on the first row
			// and callers read values without calling Read. When there are no rows, the reader is
			// closed and null is returned.
			SqlDataReader myrow=mycommand.ExecuteReader (CommandBehavior.CloseConnection);
			if (myrow.Read ())
			{
				mycommand.Dispose ();
				return myrow;
			}
			else 
			{
				mycommand.Dispose ();
				myrow.Close ();
				return null;
			}

		}

		//取出二维数据表
		public DataTable rdtable (string sql) {	
			SqlConnection myconn=new SqlConnection (constr);
			SqlDataAdapter mycomm=new SqlDataAdapter (sql,myconn);
			DataTable mydt=new DataTable ();

			// Filling a bare DataTable yields a single table holding the query's result.
			mycomm.Fill (mydt);

			return mydt;




		}

		//取得记录值
		public string readout (string sql,int num,params SqlParameter[] parameters) {
			// num is the zero-based column index in the first row; with no row the fixed text at
			// the end is returned, so the result is never null.
			SqlConnection myconn=new SqlConnection (constr);
			SqlCommand mycommand=new SqlCommand (sql,myconn);
			foreach (SqlParameter parameter in parameters)
				mycommand.Parameters.Add (parameter);
			mycommand.Connection.Open ();
			SqlDataReader myreader=mycommand.ExecuteReader ();
			string outstr;
			if (myreader.Read())
			{
				mycommand.Dispose();
				outstr=myreader.GetValue(num).ToString ();
				myconn.Close();
				return outstr;
			}
			else
			{
				mycommand.Dispose();
				myconn.Close();
				return "没有该记录";
			}
		}

		public bool ifsend (int num) {
			// num is an int, so the SQL text holds only digits. The result is true unless the
			// sendmoney text is "0": a value of 5 gives true, 0 gives false, and a database null
			// becomes "" and gives true. A missing company row gives false.
			string sql="select sendmoney from company where id="+num;
			SqlConnection myconn=new SqlConnection (constr);
			SqlCommand mycommand=new SqlCommand (sql,myconn);
			mycommand.Connection.Open ();
			SqlDataReader myreader=mycommand.ExecuteReader ();
			if (myreader.Read())
				if (myreader.GetValue (0).ToString ()=="0")
					return false;
				else return true;
				
			else
			{
				mycommand.Dispose();
				return false;
			}
		}
		


	}
}
