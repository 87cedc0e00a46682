// Smoke test of the SQL Server stand-in (stubs/SqlServer) through Mono's own System.Data.SqlClient.
using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace Tests
{
	public class SqlServerStandInTests
	{
		[Fact]
		public void BuilderInsertLeavesIdentityOutAndTransactionsHold()
		{
			using (var server = new StandIn())
			using (SqlConnection scn = server.Open("scratch"))
			{
				new SqlCommand("CREATE TABLE T (ID bigint IDENTITY(1,1) NOT NULL, Kod nvarchar(20) NOT NULL, Tarih datetime NULL, PRIMARY KEY (Kod))", scn).ExecuteNonQuery();
				SqlTransaction trn = scn.BeginTransaction();
				var da = new SqlDataAdapter("select * from T where Kod=@Kod", scn);
				da.SelectCommand.Parameters.AddWithValue("@Kod", "a");
				var cb = new SqlCommandBuilder(da);
				da.SelectCommand.Transaction = trn;
				var dt = new DataTable();
				da.Fill(dt);
				da.InsertCommand = cb.GetInsertCommand();
				da.InsertCommand.Transaction = trn;
				Assert.DoesNotContain("[ID]", da.InsertCommand.CommandText);
				DataRow dr = dt.NewRow();
				dr["Kod"] = "a";
				dr["Tarih"] = new DateTime(2026, 1, 2, 3, 4, 5);
				dt.Rows.Add(dr);
				da.Update(dt);
				Assert.Equal(1L, Convert.ToInt64(new SqlCommand("select @@IDENTITY", scn, trn).ExecuteScalar()));
				trn.Commit();

				trn = scn.BeginTransaction();
				Assert.Equal(1, new SqlCommand("delete from T where Kod='A'", scn, trn).ExecuteNonQuery());
				trn.Rollback();
				using (SqlDataReader rd = new SqlCommand("select * from T where Tarih='2026-01-02 03:04:05'", scn).ExecuteReader())
				{
					Assert.True(rd.Read());
					Assert.Equal(1L, (long)rd["ID"]);
					Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), (DateTime)rd["Tarih"]);
				}
				Assert.Throws<SqlException>(() => new SqlCommand("select * from Missing", scn).ExecuteReader());
			}
		}
	}
}
