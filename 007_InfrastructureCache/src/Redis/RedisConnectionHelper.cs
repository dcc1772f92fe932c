/*
 * Reads the RedisServer connection string from application configuration and decides from it
 * whether Redis caching is in use.
 */
using System;
using System.Configuration;

namespace Infrastructure.Cache.Redis
{
    public static class RedisConnectionHelper
    {
        public static string LoadRedisConnectionString()
        {
            // Stays empty when no RedisServer entry is configured.
            string redisConnectionString = string.Empty;

            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["RedisServer"];

            if (settings != null)
            {
                redisConnectionString = settings.ConnectionString;
            }
            return redisConnectionString;
        }

        public static bool IsUsingCache()
        {
            return IsUsingCache(LoadRedisConnectionString());
        }
        public static bool IsUsingCache(string connectionString)
        {
            // Null, empty, or exactly localhost in any letter case means no Redis; a value such as
            // localhost:6379 still counts as using it.
            return !String.IsNullOrEmpty(connectionString) && !String.Equals(connectionString, "localhost", StringComparison.OrdinalIgnoreCase);
        }

        
    }
}
