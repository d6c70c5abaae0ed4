/*
 * Builds SQL Server and Entity Framework connection strings from discrete settings. Each Entity
 * Framework overload wraps the output of the matching SQL Server overload as its provider string,
 * adding the RecordingDataModel metadata and the SqlClient provider.
 */
using Landmark.Infrastructure.CrossCutting.Utility;
using System;
using System.Data.SqlClient;
using System.Data.Entity.Core.EntityClient;

namespace Landmark.Infrastructure.Data.MainModule.UnitOfWork
{
    public class ConnectionGenerator
    {
        /// <summary>
        /// Fixes MultipleActiveResultSets on and a set application name; the other overload takes
        /// both from the caller.
        /// </summary>
        public static string GenerateSQLServerConnectionString(string server, string database, string user, string pass, bool inegratedsecurity, int maxPoolSize, string extraConnectionParams)
        {
            var builder = new SqlConnectionStringBuilder();

            builder.DataSource = server;

            builder.InitialCatalog = database;
            builder.IntegratedSecurity = inegratedsecurity;
            builder.UserID = user;
            builder.Password = pass;

            builder.MultipleActiveResultSets = true;
            builder.ApplicationName = "Landmark Entity Framework";

            // Pool size can only be raised above the builder's default of 100: passing 50 keeps
            // 100, passing 200 yields 200.
            if (maxPoolSize > builder.MaxPoolSize)
            {
                builder.MaxPoolSize = maxPoolSize;
            }

            string connectionString = builder.ConnectionString;

            // Extra parameters are appended verbatim after a semicolon and are not checked or
            // escaped by the builder; null, empty or whitespace-only input adds nothing.
            if ((extraConnectionParams ?? "").Trim() != "")
                connectionString = connectionString + ";" + extraConnectionParams;

            return connectionString;
        }

        /// <summary>
        /// Same steps as the overload above, with MultipleActiveResultSets and ApplicationName
        /// supplied by the caller.
        /// </summary>
        public static string GenerateSQLServerConnectionString(string server, string database, string user, string pass, bool inegratedsecurity, bool multiresultsets, string appname, int maxPoolSize, string extraConnectionParams)
        {
            var builder = new SqlConnectionStringBuilder();

            builder.DataSource = server;

            builder.InitialCatalog = database;
            builder.IntegratedSecurity = inegratedsecurity;
            builder.UserID = user;
            builder.Password = pass;

            builder.MultipleActiveResultSets = multiresultsets;
            builder.ApplicationName = appname;

            if (maxPoolSize > builder.MaxPoolSize)
            {
                builder.MaxPoolSize = maxPoolSize;
            }

            string connectionString = builder.ConnectionString;

            if ((extraConnectionParams ?? "").Trim() != "")
                connectionString = connectionString + ";" + extraConnectionParams;

            return connectionString;
        }

        public static string GenerateConnectionString(string server, string database, string user, string pass, bool inegratedsecurity, int maxPoolSize, string extraConnectionParams)
        {
            var entityConnectionString = new EntityConnectionStringBuilder();

            entityConnectionString.Metadata = "res://*/Model.RecordingDataModel.csdl|res://*/Model.RecordingDataModel.ssdl|res://*/Model.RecordingDataModel.msl";

            // Set the provider-specific connection string.
            entityConnectionString.Provider = "System.Data.SqlClient";
            // Assigning the finished SQL string here lets the builder quote it as one nested value
            // inside the entity connection string.
            entityConnectionString.ProviderConnectionString = GenerateSQLServerConnectionString(server, database, user, pass, inegratedsecurity, maxPoolSize, extraConnectionParams);

            return entityConnectionString.ConnectionString;
        }

        public static string GenerateConnectionString(string server, string database, string user, string pass, bool inegratedsecurity, bool multiresultsets, string appname, int maxPoolSize, string extraConnectionParams)
        {
            var entityConnectionString = new EntityConnectionStringBuilder();

            entityConnectionString.Metadata = "res://*/Model.RecordingDataModel.csdl|res://*/Model.RecordingDataModel.ssdl|res://*/Model.RecordingDataModel.msl";

            // Set the provider-specific connection string.
            entityConnectionString.Provider = "System.Data.SqlClient";
            // Delegates to the caller-configurable SQL overload, so results differ from the
            // overload above only in MARS and application name.
            entityConnectionString.ProviderConnectionString = GenerateSQLServerConnectionString(server, database, user, pass, inegratedsecurity, multiresultsets, appname, maxPoolSize, extraConnectionParams);

            return entityConnectionString.ConnectionString;
        }

    }
}
