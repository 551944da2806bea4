/*
 * Wraps one SQL Server connection built from server, database, login and password, and loads
 * SELECT results into named DataSet tables through a SqlDataAdapter.
 */
using System.Data;
using System;
using System.Data.SqlClient;

namespace AlternativeGeneralAccountsHistorics
{
            
    class SQLService
    {

        /// <summary>
        /// One connection is shared by every call; its connection string is set once in the
        /// constructor.
        /// </summary>
        private SqlConnection connection;
        
        public SQLService(string SqlServer, string Database, string User, string Password) 
        {
            connection = new SqlConnection();
            BuildConnectionString(SqlServer, Database, User, Password);
        }
              
        private void Open() 
        {
            // Se verifica si la conexión está abierta.
            if (connection.State == ConnectionState.Open) 
            { 
                // An already open connection is closed first, so each call starts a fresh session.
                connection.Close();
            }
                connection.Open();
        }

        private void Close() 
        { 
            connection.Close();
        }

        // Se crea la cadena de texto que tiene los parámetros y datos necesarios para realizar la conexion
        private void BuildConnectionString(string SqlServer, string Database, string User, string Password) 
        {
            // ADO.NET refuses to change ConnectionString while the connection is open, hence the
            // close.
            if (connection.State == ConnectionState.Open)
            {
                connection.Close();
            }
            // Workstation id sends this machine's name to the server; Connect Timeout is in
            // seconds.
            connection.ConnectionString = "data source=" + SqlServer + 
                                    ";initial catalog=" + Database +
                                    ";persist security info=False;user id=" + User +
                                    ";pwd=" + Password + 
                                    ";workstation id=" + Environment.MachineName + 
                                    ";packet size=4096;Connect Timeout=60";            
        }

        //carga de query a tabla de memoria
        public void LoadTable(ref DataSet dataSet, string tableName, string sql) 
        {
            SqlCommand selectCommand = new SqlCommand(sql, this.connection);
            SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
            // Loading primary keys lets repeated fills into the same table merge rows by key
            // instead of appending duplicates.
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            // Fill opens a closed connection and closes it afterwards, creating the table if
            // absent.
            adapter.Fill(dataSet, tableName);
        }
    }
}
