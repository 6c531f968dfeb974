/*
 * Runs parameterised MySQL statements on the duoe connection string. Command builds each statement
 * on a new connection and binds arguments in order as @p0, @p1 and so on. GetModel fills a table
 * and maps its first row onto a new object by property name, optionally through a one-minute
 * cache. Execute opens and closes the connection itself.
 */
using System;
using System.Configuration;
using System.Data;
using System.Reflection;
using System.Web;
using System.Web.Caching;
using MySqlConnector;

namespace Duoe.BLL
{
    /// <summary>
    /// 数据库访问（连接串 duoe，参数 @p0、@p1…）
    /// </summary>
    internal static class DbHelper
    {
        static MySqlCommand Command(string sql, object[] args)
        {
            MySqlCommand cmd = new MySqlCommand(sql, new MySqlConnection(ConfigurationManager.ConnectionStrings["duoe"].ConnectionString));
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
            return cmd;
        }
        /// <summary>
        /// 读取首行为模型，无记录返回 null；cache 为 true 时用一分钟缓存
        /// </summary>
        public static T GetModel<T>(bool cache, string sql, params object[] args) where T : class, new()
        {
            // Arguments are joined with |, so id 5 gives the SQL text followed by |5.
            string key = sql + "|" + string.Join("|", args);
            if (cache && HttpRuntime.Cache[key] != null) return (T)HttpRuntime.Cache[key];
            DataTable dt = new DataTable();
            using (MySqlCommand cmd = Command(sql, args)) new MySqlDataAdapter(cmd).Fill(dt);
            // Misses return before the insert, so they are never cached.
            if (dt.Rows.Count == 0) return null;
            T model = new T();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                // Unmatched columns and NULL values leave the property at its default.
                if (dt.Columns.Contains(p.Name) && dt.Rows[0][p.Name] != DBNull.Value)
                    p.SetValue(model, Convert.ChangeType(dt.Rows[0][p.Name], p.PropertyType), null);
            }
            if (cache) HttpRuntime.Cache.Insert(key, model, null, DateTime.Now.AddMinutes(1), Cache.NoSlidingExpiration);
            return model;
        }
        public static int Execute(string sql, params object[] args)
        {
            using (MySqlCommand cmd = Command(sql, args))
            {
                // Opened explicitly for ExecuteNonQuery; finally closes it even when the statement
                // throws.
                cmd.Connection.Open();
                try { return cmd.ExecuteNonQuery(); }
                finally { cmd.Connection.Close(); }
            }
        }
    }
}
