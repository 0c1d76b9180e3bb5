/*
 * Builds SQL Server and Excel connection strings by filling fixed templates with caller values, or
 * reads a ready-made string from application settings. The shorter overloads delegate to the full
 * ones with defaults: pool sizes 0 and 100, and the setting key "ConnectionString".
 */
namespace CommonLib
{
    public class ConnectionString
    {
        /// <summary>
        /// 获取SqlServer连接字符串
        /// </summary>
        public static string SqlServer(string server, string dbName, string uid, string pwd, int minpool, int maxpool)
        {
            string connstr = "data source={0};initial catalog={1};user id={2};password={3};min pool size={4};max pool size={5};";

            // Values are inserted as given, in order; e.g. server "db1" and catalog "Sales" with
            // pools 0 and 100 give "data source=db1;initial catalog=Sales;...;min pool size=0;max
            // pool size=100;".
            connstr = string.Format(connstr, server, dbName, uid, pwd, minpool, maxpool);
            return connstr;
        }

        public static string SqlServer(string server, string dbName, string uid, string pwd)
        {
            string connstr = SqlServer(server, dbName, uid, pwd, 0, 100);
            return connstr;
        }

        /// <summary>
        /// 从configure中获得sqlserver连接字符串
        /// </summary>
        public static string SqlServerFromConfig()
        {
            return SqlServerFromConfig("ConnectionString");
        }

        public static string SqlServerFromConfig(string appSettingKey)
        {
            // Yields null when the key is absent from appSettings; the value is returned without
            // any parsing.
            string str = System.Configuration.ConfigurationSettings.AppSettings[appSettingKey];
            return str;
        }

        /// <summary>
        /// 获取Access连接字符串
        /// </summary>
        public static string Access()
        {
            return "";
        }

        /// <summary>
        /// 获取Excel连接字符串
        /// </summary>
        public static string Excel(string physicalPath)
        {
            // The path is placed into Data Source as is; the Jet 4.0 provider with Excel 8.0 reads
            // .xls workbooks.
            string connstr = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=Excel 8.0;", physicalPath);
            return connstr;
        }
    }
}
