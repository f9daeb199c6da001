/*
 * Thin wrapper over a single Microsoft.Data.Sqlite connection. Open must be called first. Each
 * Execute method then builds a command on that connection, runs the SQL text exactly as given and
 * disposes the command. Query results are read in full into a DataTable whose columns are all
 * typed object, so callers get the values as the reader returns them and must convert them
 * themselves.
 */
using System.Data;
using Microsoft.Data.Sqlite;

namespace The_Wheel_Of_Life.ServiceClasses
{
    public class SQLiteDatabase
    {
        private SqliteConnection Connection; // one connection, kept for the program's life

        public void Open(string path)
        {
            Connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path }.ToString());
            Connection.Open();
        }

        public int ExecuteNonQuery(string sql)
        {
            using (SqliteCommand command = new SqliteCommand(sql, Connection))
            {
                // Returns the number of rows the statement changed.
                return command.ExecuteNonQuery();
            }
        }

        public DataTable ExecuteQuery(string sql)
        { // rows of the result, their values in column order
            DataTable table = new DataTable();
            using (SqliteCommand command = new SqliteCommand(sql, Connection))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                for (int column = 0; column < reader.FieldCount; column++)
                {
                    // The columns are typed object because an SQLite column can hold values of
                    // different types from row to row.
                    table.Columns.Add(reader.GetName(column), typeof(object));
                }
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }
            }
            return table;
        }
    }
}
