/*
 * Every statement goes through Run, which binds args in order as @p0, @p1 and so on. Run uses the
 * thread's transaction connection when BeginTransaction has opened one; otherwise it opens and
 * disposes a connection for the single call. Execute, Scalar and Query wrap Run. GetPage, Get,
 * Insert and Update build SQL on top of them, and Get maps rows through ToList. BeginTransaction
 * and EndTransaction must be called on the same thread, because the transaction lives in
 * thread-static fields.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Reflection;
using MySqlConnector;
using Utility;

namespace Library.Common
{
    /// <summary>
    /// The database helper: runs SQL with its values as parameters (@p0, @p1, ...) on the site's
    /// MariaDB database, inside the thread's open Utility.Transaction when there is one, and maps
    /// rows to the models by column name.
    /// </summary>
    public static class DbHelper
    {
        /// <summary>
        /// ThreadStatic gives each request thread its own transaction, so one thread's open
        /// transaction never captures another's commands.
        /// </summary>
        [ThreadStatic] static MySqlConnection tranConnection;
        [ThreadStatic] static MySqlTransaction transaction;

        public static string ConnectionString
        {
            // Read from the configuration on every access under the name "ConnectionString".
            get { return ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString; }
        }

        internal static void BeginTransaction()
        {
            // Any transaction still open on this thread is rolled back before the new one starts.
            EndTransaction(false);
            tranConnection = new MySqlConnection(ConnectionString);
            tranConnection.Open();
            transaction = tranConnection.BeginTransaction();
        }

        internal static void EndTransaction(bool commit)
        {
            if (transaction == null)
                return;
            try
            {
                // Whether it commits or rolls back, the finally block disposes the connection and
                // clears both fields, even if Commit throws.
                if (commit) transaction.Commit(); else transaction.Rollback();
            }
            finally
            {
                tranConnection.Dispose();
                transaction = null;
                tranConnection = null;
            }
        }

        static T Run<T>(string sql, object[] args, Func<MySqlCommand, T> action)
        {
            // Inside a transaction the shared connection is already open and must stay open, so it
            // is neither opened nor disposed here.
            MySqlConnection connection = transaction != null ? tranConnection : new MySqlConnection(ConnectionString);
            try
            {
                if (transaction == null)
                    connection.Open();
                using (MySqlCommand command = new MySqlCommand(sql, connection, transaction))
                {
                    for (int i = 0; i < args.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                    return action(command);
                }
            }
            finally
            {
                if (transaction == null)
                    connection.Dispose();
            }
        }

        public static int Execute(string sql, params object[] args)
        {
            return Run(sql, args, c => c.ExecuteNonQuery());
        }

        public static object Scalar(string sql, params object[] args)
        {
            return Run(sql, args, c => c.ExecuteScalar());
        }

        public static DataSet Query(string sql, params object[] args)
        {
            return Run(sql, args, c =>
            {
                DataSet ds = new DataSet();
                new MySqlDataAdapter(c).Fill(ds);
                return ds;
            });
        }

        static string Filter(string where)
        {
            return string.IsNullOrEmpty(where) ? "" : " WHERE " + where;
        }

        /// <summary>
        /// One page of a table or view: the page's where-clause is used as it is given; one written
        /// here names its values @p0, @p1, ... in args.
        /// </summary>
        public static DataSet GetPage(string table, string defaultOrder, PagerParam param, out int count, params object[] args)
        {
            // The count uses the same where text and args as the page, so it counts every matching
            // row, not just one page.
            count = Convert.ToInt32(Scalar("SELECT COUNT(*) FROM " + table + Filter(param.Where), args));
            string order = string.IsNullOrEmpty(param.OrderField) ? defaultOrder : param.OrderField;
            List<object> values = new List<object>(args);
            // A PageIndex below 1 counts as page 1. The cast to long keeps the offset from
            // overflowing; page 3 of 20 gives offset 40.
            values.Add((long)(Math.Max(param.PageIndex, 1) - 1) * param.PageSize);
            values.Add((long)param.PageSize);
            // The LIMIT parameters are numbered after the caller's args: with two args they are
            // @p2 and @p3.
            return Query("SELECT * FROM " + table + Filter(param.Where) + " ORDER BY " + order + (param.OrderType == Order.Asc ? " ASC" : " DESC")
                + " LIMIT @p" + args.Length + ", @p" + (args.Length + 1), values.ToArray());
        }

        public static List<T> ToList<T>(DataTable table) where T : new()
        {
            List<T> list = new List<T>();
            foreach (DataRow row in table.Rows)
            {
                T model = new T();
                foreach (PropertyInfo p in typeof(T).GetProperties())
                {
                    // A property with no matching column, or with a NULL value, keeps its default.
                    // Convert.ChangeType converts the database type to the property type, for
                    // example a long to an int.
                    if (table.Columns.Contains(p.Name) && row[p.Name] != DBNull.Value)
                        p.SetValue(model, Convert.ChangeType(row[p.Name], p.PropertyType));
                }
                list.Add(model);
            }
            return list;
        }

        /// <summary>The first row the query finds as a model, or null.</summary>
        public static T Get<T>(string sql, params object[] args) where T : class, new()
        {
            List<T> list = ToList<T>(Query(sql, args).Tables[0]);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>Inserts every property of the model but its key; returns the new key.</summary>
        public static int Insert(string table, string key, object model)
        {
            List<string> names = new List<string>();
            List<object> values = new List<object>();
            foreach (PropertyInfo p in model.GetType().GetProperties())
            {
                // The key is left out so the database assigns it.
                if (p.Name == key) continue;
                names.Add(p.Name);
                values.Add(p.GetValue(model));
            }
            string[] marks = new string[names.Count];
            for (int i = 0; i < marks.Length; i++) marks[i] = "@p" + i;
            // For Department this builds "INSERT INTO sys_Department (`DepName`,`ParentID`) VALUES
            // (@p0,@p1); SELECT LAST_INSERT_ID();". Both statements run on one connection, so
            // LAST_INSERT_ID returns this row's key.
            return Convert.ToInt32(Scalar("INSERT INTO " + table + " (`" + string.Join("`,`", names) + "`) VALUES ("
                + string.Join(",", marks) + "); SELECT LAST_INSERT_ID();", values.ToArray()));
        }

        /// <summary>Updates every property of the model in the row of its key; returns the rows changed.</summary>
        public static int Update(string table, string key, object model)
        {
            List<string> sets = new List<string>();
            List<object> values = new List<object>();
            foreach (PropertyInfo p in model.GetType().GetProperties())
            {
                if (p.Name == key) continue;
                sets.Add("`" + p.Name + "`=@p" + values.Count);
                values.Add(p.GetValue(model));
            }
            // The key value is added last, so its parameter number follows the SET values; for
            // Department the WHERE is `DepID`=@p2. The model must have a property named key.
            values.Add(model.GetType().GetProperty(key).GetValue(model));
            return Execute("UPDATE " + table + " SET " + string.Join(",", sets) + " WHERE `" + key + "`=@p" + (values.Count - 1), values.ToArray());
        }
    }
}
