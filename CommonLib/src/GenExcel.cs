/*
 * Writes DataTable contents into an Excel workbook through OLE DB by issuing SQL text. Each public
 * method builds its connection string with ConnectionString.Excel from the file name passed in,
 * and opens and closes its own OleDbConnection. Inserting needs the table to exist, so
 * CreateExcelFile with a DataTable comes before InsertToExcel with the same table; both choose the
 * table name the same way. Every column is declared nvarchar and every value is written as text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;

namespace CommonLib
{
    public class GenExcel
    {
        /// <summary>
        /// Table name used when the DataTable has no name of its own.
        /// </summary>
        private const string TABLENAME = "sheet1";

        private string _physicalPath = "";

        private string _connectionString = "";

        /// <summary>
        /// Only stores the path and its Excel connection string; no file is touched here.
        /// </summary>
        public GenExcel(string fileName)
        {
            
            
            _physicalPath = fileName;
            _connectionString = ConnectionString.Excel(_physicalPath);
        }

        private void Initialization()
        {
            // Acts only when the file is absent, by running a one-column CREATE TABLE against the
            // path through CreateExcelFile. An existing file is left as it is.
            FileInfo fi = new FileInfo(_physicalPath);
            if (!fi.Exists)
            {
                CreateExcelFile("CREATE TABLE GEN_EXECEL_INIT ([FILE1] nvarchar)", _physicalPath);
            }
        }

        /// <summary>
        /// 创建Excel文件
        /// </summary>
        /// <param name="sqlCommand">创建语句(SQL语法)</param>
        /// <param name="fileName">文件路径</param>
        /// <returns></returns>
        public  bool CreateExcelFile(string sqlCommand, string fileName)
        {
            bool flag = false;
            String connectionString = ConnectionString.Excel(fileName);
            // The connection is closed in finally, so an exception from Open or ExecuteNonQuery
            // still closes it and propagates. The method returns true or throws; it never returns
            // false.
            OleDbConnection conn = new OleDbConnection();
            conn.ConnectionString = connectionString;
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = sqlCommand;
            try
            {
                conn.Open();
                cmd.ExecuteNonQuery();
                flag = true;
            }
            finally
            {
                conn.Close();
            }

            return flag;
        }

        /// <summary>
        /// 创建文件
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool CreateExcelFile(DataTable dtSource, string fileName)
        {
            string command = "";

            // Builds the column list: each name bracketed, typed nvarchar, separated by commas.
            // Columns Id and Name give "[Id] nvarchar,[Name] nvarchar". With no columns the list
            // is empty and the statement ends with an empty pair of parentheses.
            for (int i = 0; i < dtSource.Columns.Count; i++)
            {
                command += "[" + dtSource.Columns[i].ColumnName + "] nvarchar";

                if (i != dtSource.Columns.Count - 1)
                {
                    command += ",";
                }
            }
            String tableName = TABLENAME;
            // An unnamed table becomes sheet1. A named table's name goes into the SQL text
            // unchanged and without brackets, unlike the column names.
            if (dtSource.TableName == null || dtSource.TableName == "")
            {
                tableName = TABLENAME;
            }
            else
            {
                tableName = dtSource.TableName;
            }

            string sqlCommand = " CREATE TABLE ";
            sqlCommand += " " + tableName + " ";
            sqlCommand += " ( ";
            sqlCommand += command;
            sqlCommand += " ) ";

            // Result and exceptions are those of the SQL-text overload.
            return this.CreateExcelFile(sqlCommand, fileName);
        }






        /// <summary>
        /// 执行插入信息
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="insertCommand"></param>
        /// <returns></returns>
        public bool InsertToExcel(string fileName, string insertCommand)
        {
            // Runs whatever statement text is given. It returns true on success, and any OLE DB
            // exception escapes after the connection is closed.
            String connectionString = ConnectionString.Excel(fileName);
            OleDbConnection conn = new OleDbConnection();
            conn.ConnectionString = connectionString;
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = conn;
            cmd.CommandText = insertCommand;
            try
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }
            return true;
        }

        /// <summary>
        /// 导入信息
        /// </summary>
        /// <param name="fileName">写入Excel名称</param>
        /// <param name="dtSource">DataTable训导表</param>
        /// <returns></returns>
        public bool InsertToExcel(string fileName, DataTable dtSource)
        {
            String connectionString = ConnectionString.Excel(fileName);
            OleDbConnection conn = new OleDbConnection();
            conn.ConnectionString = connectionString;
            try
            {
                // One connection serves all rows, and each row gets its own command. With no rows
                // the connection is simply opened and closed, and true is returned.
                conn.Open();

                //1.2确定表名
                String tableName = TABLENAME;
                // Same naming rule as CreateExcelFile, so rows go into the table created from this
                // same DataTable.
                if (dtSource.TableName == null || dtSource.TableName == "")
                {
                    tableName = TABLENAME;
                }
                else
                {
                    tableName = dtSource.TableName;
                }

                //2.组织插入SQL
                for (int k = 0; k < dtSource.Rows.Count; k++)
                {
                    string insertFieldCommandStr = "";
                    string insertValueCommandStr = "";
                    // The statement text is identical for every row; only the parameter values
                    // change. Columns Id and Name give "INSERT INTO sheet1 ( [Id],[Name] )  VALUES
                    // ( ?,? )".
                    for (int i = 0; i < dtSource.Columns.Count; i++)
                    {
                        insertFieldCommandStr += "[" + dtSource.Columns[i].ColumnName + "]";
                        insertValueCommandStr += "?";

                        if (i != dtSource.Columns.Count - 1)
                        {
                            insertFieldCommandStr += ",";
                            insertValueCommandStr += ",";
                        }
                    }
                    string insertCommand = "INSERT INTO " + tableName + " ( " + insertFieldCommandStr + " )  VALUES ( " + insertValueCommandStr + " )";

                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = conn;
                    cmd.CommandText = insertCommand;
                    for (int i = 0; i < dtSource.Columns.Count; i++)
                    {
                        // OLE DB binds ? placeholders by position, so parameters must be added in
                        // column order; the "@p" names play no part in matching. Every value goes
                        // through ToString(), so DBNull becomes an empty string and numbers and
                        // dates become their text form in the current culture.
                        cmd.Parameters.AddWithValue("@p" + i, dtSource.Rows[k][dtSource.Columns[i].ColumnName].ToString());
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                // An insert failure still closes the connection, with the rows before it already
                // written.
                conn.Close();
            }

            return true;
        }



    }

}
