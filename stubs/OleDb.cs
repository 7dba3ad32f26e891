// Stand-in for System.Data.OleDb: Mono does not implement OLE DB and the Access engine is not on these
// machines. Only the members that cls_connectivity and Frm_Expense call, handing on to SQLite through
// Mono.Data.Sqlite. It is compiled into the program, since System.Data already names these types.
namespace System.Data.OleDb
{
    using System.Data;
    using System.Data.Common;
    using Mono.Data.Sqlite;

    public class OleDbConnection
    {
        internal SqliteConnection connection;

        public OleDbConnection(string connectionString)
        {
            // Only the file is handed on; the OLE DB provider's name means nothing to SQLite.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            this.connection = new SqliteConnection("Data Source=" + builder["Data Source"]);
        }

        public void Open()
        {
            this.connection.Open();
        }
    }

    public class OleDbCommand
    {
        private SqliteCommand command;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            this.command = new SqliteCommand(cmdText, connection.connection);
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(this.command.ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            return this.command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return this.command.ExecuteScalar();
        }
    }

    public class OleDbDataReader
    {
        private SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public object this[int ordinal]
        {
            get { return this.reader[ordinal]; }
        }

        public bool Read()
        {
            return this.reader.Read();
        }

        public void Close()
        {
            this.reader.Close();
        }
    }

    public class OleDbDataAdapter
    {
        private SqliteDataAdapter adapter;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            this.adapter = new SqliteDataAdapter(selectCommandText, selectConnection.connection);
        }

        public int Fill(DataSet dataSet)
        {
            return this.adapter.Fill(dataSet);
        }
    }

    public class OleDbException : DbException
    {
    }
}
