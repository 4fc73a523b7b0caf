/*
 * Runs SQL through MySqlConnector against the DBConnection connection string, and also reads
 * deployment settings and looks up a MAC address. A caller takes a DBConnect from VersionInfo.DBC,
 * calls SetCommand, adds parameters with AddParameterIn, then calls one Execute method. Each
 * execute opens and closes its own connection and empties the parameter list, so every command
 * needs its parameters added again. The settings-backed enums and the table prefix are read once,
 * in static initializers.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Net.NetworkInformation;
using MySqlConnector;

namespace Fenbevel.Data
{
    public enum DataBaseType
    {
        Oracle,
        Access
    }

    public enum QnaireVersion
    {
        Online,
        Single
    }

    /// <summary>
    /// 数据库连接：设置 DBConnection 的连接串，设置 DataBaseType 的库类型。
    /// SQL 中的 :name 参数在执行时换成客户端的 @name。
    /// </summary>
    public class DBConnect
    {
        /// <summary>
        /// Enum.Parse rejects a missing or unknown DataBaseType setting, and this surfaces as a
        /// type initialization error on the first use of DBConnect.
        /// </summary>
        private static readonly DataBaseType dataBaseType = (DataBaseType)Enum.Parse(typeof(DataBaseType), ConfigurationManager.AppSettings["DataBaseType"]);
        private readonly string connectionString;
        private string commandText;
        private readonly List<MySqlParameter> parameters = new List<MySqlParameter>();

        public DBConnect(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DataBaseType GetDataBaseType()
        {
            return dataBaseType;
        }

        public void SetCommand(string sql)
        {
            commandText = sql;
            // Starting a new command drops any parameters left from an earlier one.
            parameters.Clear();
        }

        public void AddParameterIn(string name, object value, SqlDbType type)
        {
            parameters.Add(new MySqlParameter("@" + name, value));
        }

        private MySqlCommand CreateCommand(MySqlConnection conn)
        {
            string sql = commandText;
            foreach (MySqlParameter p in parameters)
                sql = sql.Replace(":" + p.ParameterName.Substring(1), p.ParameterName);
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            cmd.Parameters.AddRange(parameters.ToArray());
            parameters.Clear();
            return cmd;
        }

        public DataTable ExecuteQuery()
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                DataTable table = new DataTable();
                new MySqlDataAdapter(CreateCommand(conn)).Fill(table);
                return table;
            }
        }

        public int ExecuteUpdate()
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                return CreateCommand(conn).ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// 部署信息：连接与表名前缀（设置 TablePrefix）
    /// </summary>
    public class VersionInfo
    {
        private static readonly string connectionString = ConfigurationManager.ConnectionStrings["DBConnection"].ConnectionString;
        private static readonly string tablePrefix = ConfigurationManager.AppSettings["TablePrefix"];

        public DBConnect DBC
        {
            // Each read builds a new DBConnect, so a command and its parameters must be set on one
            // kept instance.
            get { return new DBConnect(connectionString); }
        }

        public static string TablePrefix
        {
            get { return tablePrefix; }
        }
    }

    /// <summary>
    /// 问卷配置：版本由设置 QnaireVersion 给出
    /// </summary>
    public class ParamsConfQnaire
    {
        private static readonly QnaireVersion version = (QnaireVersion)Enum.Parse(typeof(QnaireVersion), ConfigurationManager.AppSettings["QnaireVersion"]);

        public QnaireVersion Version
        {
            get { return version; }
        }
    }

    public static class ComputerInfo
    {
        public static string GetMacAddress()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                // The first non-loopback interface with a hardware address wins.
                // PhysicalAddress.ToString gives its bytes as hex without separators, and '' is
                // returned when no interface qualifies.
                if (ni.NetworkInterfaceType != NetworkInterfaceType.Loopback && ni.GetPhysicalAddress().GetAddressBytes().Length > 0)
                    return ni.GetPhysicalAddress().ToString();
            }
            return "";
        }
    }
}
