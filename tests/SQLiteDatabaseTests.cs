using System;
using System.IO;
using System.Data;
using The_Wheel_Of_Life.ServiceClasses;
using Xunit;

public class SQLiteDatabaseTests
{
    [Fact]
    public void OpensANewFileRunsStatementsAndReturnsRowsWithAssignedIds()
    {
        SQLiteDatabase database = new SQLiteDatabase();
        database.Open(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db"));
        database.ExecuteNonQuery("create table goal(ID INTEGER PRIMARY KEY, NAME string, STATUS INTEGER)");
        database.ExecuteNonQuery("insert into goal(NAME, STATUS) values ('Run 5k', '1')");
        database.ExecuteNonQuery("insert into goal(NAME, STATUS) values ('Read', '0')");

        DataTable table = database.ExecuteQuery("select * from goal order by ID");

        Assert.Equal(2, table.Rows.Count);
        Assert.Equal(new object[] { 1L, "Run 5k", 1L }, table.Rows[0].ItemArray);
        Assert.Equal(new object[] { 2L, "Read", 0L }, table.Rows[1].ItemArray);
    }
}
