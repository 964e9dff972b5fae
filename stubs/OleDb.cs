// Stand-in for System.Data.OleDb and the Access engine: hands the work on to an SQLite file through Mono.Data.Sqlite.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        public SqliteConnection Sqlite;

        public OleDbConnection(string ConnectionString)
        {
            var Builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            string FileName = Builder["Data Source"].ToString().Replace('\\', Path.DirectorySeparatorChar);
            Sqlite = new SqliteConnection("Data Source=" + FileName + ";FailIfMissing=True");
        }

        public ConnectionState State
        {
            get { return Sqlite.State; }
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }
    }

    public class OleDbCommand
    {
        public OleDbConnection Connection { get; set; }
        public CommandType CommandType { get; set; }
        public string CommandText { get; set; }
    }

    public class OleDbDataAdapter
    {
        OleDbCommand Command;

        public OleDbDataAdapter(OleDbCommand Command)
        {
            this.Command = Command;
        }

        public int Fill(DataSet ds, string TableName)
        {
            // CommandType is ignored here: CommandText always runs as SQL text on the SQLite
            // connection, whereas OleDbDataAdapter honours the command's CommandType.
            return new SqliteDataAdapter(Command.CommandText, Command.Connection.Sqlite).Fill(ds, TableName);
        }
    }
}
