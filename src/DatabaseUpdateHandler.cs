using MySql.Data.MySqlClient;

namespace SyroFen.CytaVik
{
    /// <summary>
    /// One database update step, run on an open connection.
    /// </summary>
    public delegate void DatabaseUpdateHandler(MySqlConnection conn);
}
