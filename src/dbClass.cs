using MySql.Data.MySqlClient;

namespace DAT_Control_System
{
    public class dbClass
    {
        // The program's database on this machine's MariaDB, made by db/schema.sql.
        public MySqlConnection connectDb = new MySqlConnection("server=localhost;database=dat_control_system;uid=dat;pwd=dat");
        public static bool SetNeededDb;

        public void DbOpen()
        {
            if (connectDb.State != System.Data.ConnectionState.Open)
                connectDb.Open();
        }

        public void DbClose()
        {
            connectDb.Close();
        }

        // Returns resultColumn of the first row where column = value, or "" when there is no row.
        public string DbSearch(string table, string column, string value, string resultColumn)
        {
            MySqlCommand cmd = new MySqlCommand("SELECT " + resultColumn + " FROM " + table + " WHERE " + column + " = @value LIMIT 1", connectDb);
            cmd.Parameters.AddWithValue("@value", value);
            object result;
            try
            {
                DbOpen();
                result = cmd.ExecuteScalar();
            }
            finally
            {
                DbClose();
            }
            return result == null ? "" : result.ToString();
        }
    }
}
