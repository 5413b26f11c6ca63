// 示例宿主：代替 ERP 程序载入打印插件。用法：PluginHost <数据库文件> <命令> [TransString1] [TransString2] [TransString3]
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ERP.Plugins;
using Mono.Data.Sqlite;
using PrintPlugins;

namespace PluginHost
{
    //Access 的两参数 iif(条件, 值)：条件不成立时为 NULL
    [SqliteFunction(Name = "iif", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class AccessIif : SqliteFunction
    {
        /// <summary>
        /// SQLite calls this for each two-argument iif in a query, with args[0] as the condition. A
        /// null or DBNull condition, or one whose Int64 value is 0, gives null (SQL NULL); any
        /// other number gives the second argument. For example, iif(3 &gt; 2, 'a') gives 'a' and
        /// iif(0, 'a') gives NULL. A condition that Convert.ToInt64 cannot convert, such as
        /// non-numeric text, throws.
        /// </summary>
        public override object Invoke(object[] args)
        {
            return args[0] != null && args[0] != DBNull.Value && Convert.ToInt64(args[0]) != 0 ? args[1] : null;
        }
    }

    //宿主交给插件的上下文和数据库
    public class HostContext : IPluginContext, IDataBase
    {
        /// <summary>
        /// Main owns this connection and opens and closes it. Every HostContext, including ones
        /// made for nested plugin calls, shares it.
        /// </summary>
        private readonly SqliteConnection m_connection;
        private readonly PrintPlugin m_plugin;

        public HostContext(SqliteConnection connection, PrintPlugin plugin, string strTrans1, string strTrans2, string strTrans3)
        {
            m_connection = connection;
            m_plugin = plugin;
            TransString1 = strTrans1;
            TransString2 = strTrans2;
            TransString3 = strTrans3;
        }

        public string TransString1 { get; private set; }
        public string TransString2 { get; private set; }
        public string TransString3 { get; private set; }
        /// <summary>
        /// Always true, although the data sits in SQLite; AccessIif supplies the Access-style iif
        /// on this connection.
        /// </summary>
        public bool IsAccessDatabase { get { return true; } }
        /// <summary>
        /// Returns the context itself, so the plugin's database calls run through the methods below
        /// on the shared connection.
        /// </summary>
        public IDataBase m_IDataBase { get { return this; } }

        public DialogResult MessageBoxEx(string text, string caption, string type)
        {
            // A type of "2" maps to Yes/No buttons; any other value, including null, shows only
            // OK.
            return MessageBox.Show(text, caption, type == "2" ? MessageBoxButtons.YesNo : MessageBoxButtons.OK);
        }

        public void evExcutePluginEx(string strPlugin, string strCommand, int iParam, string strTrans1, string strTrans2, string strTrans3,
            string strTrans4, string strTrans5, string strTrans6, string strTrans7, string strTrans8)
        {
            // strPlugin, iParam and strTrans4 to strTrans8 are ignored. The same PrintPlugin runs
            // again with a fresh context that carries the first three strings and the shared
            // connection.
            m_plugin.Execute(new HostContext(m_connection, m_plugin, strTrans1, strTrans2, strTrans3), strCommand);
        }

        public IDataReader GetDataReader(string strSql)
        {
            // The reader is returned open; the caller reads it and closes it.
            return new SqliteCommand(strSql, m_connection).ExecuteReader();
        }

        public DataSet GetDataSet(string strSql)
        {
            DataSet ds = new DataSet();
            new SqliteDataAdapter(strSql, m_connection).Fill(ds);
            return ds;
        }

        public int ExecuteNonquery(string strSql)
        {
            return new SqliteCommand(strSql, m_connection).ExecuteNonQuery();
        }
    }

    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // The database path and the command are required; the three TransString arguments are
            // optional.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("PluginHost <database file> <command> [TransString1] [TransString2] [TransString3]");
                return 1;
            }
            // Checked before Open, because opening a missing SQLite file creates it, and
            // afterwards a new database could no longer be told apart.
            bool bNew = !File.Exists(args[0]);
            // Registered before Open, which is when registered functions are bound to the
            // connection.
            SqliteFunction.RegisterFunction(typeof(AccessIif));
            SqliteConnection connection = new SqliteConnection("Data Source=" + args[0]);
            connection.Open();
            if (bNew)   //新数据库：按 schema.sql 建表
            {
                // schema.sql is read from the executable's directory, not the working directory,
                // and runs as one command.
                string strSchema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
                new SqliteCommand(strSchema, connection).ExecuteNonQuery();
            }
            PrintPlugin plugin = new PrintPlugin();
            // Missing TransString arguments become empty strings. For example, "PluginHost
            // db.sqlite print 42" gives TransString1 "42" and the other two "".
            plugin.Execute(new HostContext(connection, plugin, args.Length > 2 ? args[2] : "", args.Length > 3 ? args[3] : "", args.Length > 4 ? args[4] : ""), args[1]);
            connection.Close();
            // Returns 0 whatever the plugin did; an exception from the plugin escapes before
            // Close.
            return 0;
        }
    }
}
