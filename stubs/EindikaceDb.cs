// Stand-in for the SQL Server that holds the database "eindikace", which does not run here:
// SQLite through Mono's own provider Mono.Data.Sqlite, with the database file attached as schema dbo.
using System;
using System.Data.Common;
using System.IO;

public static class EindikaceDb
{
    /// <summary>
    /// Returns an open connection with the file attached as dbo; a new file gets eindikace.sql's tables.
    /// BinaryGUID=False sends a Guid as lower-case text, as uniqueidentifier values are stored.
    /// </summary>
    public static DbConnection Open(string path)
    {
        bool isNew = !File.Exists(path);
        DbConnection connection = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection();
        connection.ConnectionString = "Data Source=:memory:;BinaryGUID=False";
        connection.Open();
        DbCommand attach = connection.CreateCommand();
        attach.CommandText = "ATTACH DATABASE @path AS dbo";
        DbParameter parameter = attach.CreateParameter();
        parameter.ParameterName = "@path";
        parameter.Value = path;
        attach.Parameters.Add(parameter);
        attach.ExecuteNonQuery();
        if (isNew)
        {
            DbCommand schema = connection.CreateCommand();
            schema.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eindikace.sql"));
            schema.ExecuteNonQuery();
        }
        return connection;
    }
}
