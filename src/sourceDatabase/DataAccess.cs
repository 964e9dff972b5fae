/*
 * Runs a SQL query against an Access database file, picked by the static DatabaseLogin folder
 * name, and returns the rows in a DataSet. GetData builds a new connection and calls
 * HandlesConnection once to open it. It then fills the DataSet through an adapter that wraps the
 * command from CommandObject. In its finally block it calls HandlesConnection again to close and
 * dispose the connection. The DataSet, connection and command live in instance fields, so every
 * call on one instance shares them.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace DalvaTor
{
    public delegate void ConnectionProperty(OleDbConnection cn);
    public delegate DataSet DatasetPorperty(string sqlQuery, string TableName);

    public class DataAccess
    {

        /// <summary>
        /// Folder name under Data\ that holds the database file; it is read on every
        /// ConnectionString call, so it must be set before the first query.
        /// </summary>
        public static string DatabaseLogin;


        public static string ConnectionString()
            {
                return @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=Data\" + DatabaseLogin + @"\DatabaseLogin.accdb;Jet OLEDB:Database Password=";
            }
        DataSet ds = new DataSet();
        OleDbConnection Con;
        /// <summary>
        /// Created on first use and then reused for every query, with its connection and text
        /// replaced each time.
        /// </summary>
        OleDbCommand Cmd;

        public DataSet GetData(string sqlQuery, string TableName)
        {
            try
            {
                ds = new DataSet();
                Con = new OleDbConnection(ConnectionString());
                HandlesConnection(Con);
                OleDbDataAdapter sda = new OleDbDataAdapter(CommandObject(sqlQuery, Con));
                sda.Fill(ds, TableName);

            }
            catch (InvalidCastException Ex)
            {
                throw Ex;
            }
            finally
            {
                // Runs even when Fill throws; after a successful open, the connection is now Open,
                // so this call closes and disposes it.
                HandlesConnection(Con);
            }
            return ds;
        }

        public OleDbCommand CommandObject(string SqlQuery, OleDbConnection cn)
        {
            try
            {

                // Only the first call creates the command; later calls rebind the same object to
                // the new connection.
                if (Cmd == null)
                {
                    Cmd = new OleDbCommand();
                }
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.Text;
                Cmd.CommandText = SqlQuery;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed because: " + ex);
            }
            return Cmd;
        }

        public void HandlesConnection(OleDbConnection con)
        {
            try
            {
                // Works as a toggle: a closed connection is opened and any other state is closed
                // and disposed, so callers pair two calls around their work.
                switch (con.State)
                {
                    case ConnectionState.Closed: con.Open();
                        break;
                    case ConnectionState.Open: con.Close();
                        con.Dispose();
                        break;
                    default: con.Close();
                        con.Dispose();
                        break;
                }
            }
            catch (InvalidCastException Ex)
            {
                throw Ex;
            }

            }
        }



    }
