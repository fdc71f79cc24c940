/*
 * Kinds of database server, with Unknown as the zero default value.
 */
namespace MivoLix.Models.DatabaseUtilities
{
    public enum DatabaseType
    {
        Unknown,
        MSSQLServer,
        MySQLServer,
        Oracle
    }
}
