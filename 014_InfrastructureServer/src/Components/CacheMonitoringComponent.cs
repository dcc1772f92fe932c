/*
 * Reports the health of the cache service. Its extended report does not call the base version, so
 * it contains no process metrics. It asks a new RedisCache for its info map and copies selected
 * Redis fields into the report under MonitoringKey names. A field is copied only when the map
 * contains it, so a field that is missing is left out rather than causing an error.
 */
using System.Collections.Generic;
using Infrastructure.Cache.Redis;
using Infrastructure.Server.Repository.Interfaces;
using Monitoring.DataContract;

namespace Infrastructure.Server.Components
{
    public class CacheMonitoringComponent : MonitoringComponent
    {
        public CacheMonitoringComponent(IVersionRepository versionRepository)
            : base("Cache.Service", versionRepository)
        {

        }

        public override MonitoringExtendedDataContract GetExtendedInfo()
        {
            var extendedInfo = new MonitoringExtendedDataContract { Name = ComponentName, Host = Host, Values = new Dictionary<string, string>() };

            // A new RedisCache is created on each call, so every report holds values read at the
            // time of the request.
            var infos = new RedisCache().GetInfos();

            AddSafeValue(extendedInfo, infos, MonitoringKey.RedisMasterAddress, "Master");
            AddSafeValue(extendedInfo, infos, MonitoringKey.RedisSlaveAddress, "Slaves");

            AddSafeValue(extendedInfo, infos, MonitoringKey.RedisVersion, "redis_version");
            AddSafeValue(extendedInfo, infos, MonitoringKey.RedisUptimeDays, "uptime_in_days");
            AddSafeValue(extendedInfo, infos, MonitoringKey.RedisUsedMemory, "used_memory_human");
            AddSafeValue(extendedInfo, infos, MonitoringKey.RedisUsedMemoryPeak, "used_memory_peak_human");
            AddSafeValue(extendedInfo, infos, MonitoringKey.RedisKeys, "keys");
            AddSafeValue(extendedInfo, infos, MonitoringKey.RedisExpires, "expires");
            AddSafeValue(extendedInfo, infos, MonitoringKey.RedisTotalCommands, "total_commands_processed");

            return extendedInfo;
        }
        /// <summary>
        /// Copies one Redis field under the MonitoringKey's enum name, for example "redis_version"
        /// becomes "RedisVersion". Info.Values.Add throws if the same MonitoringKey is added twice.
        /// </summary>
        private void AddSafeValue(MonitoringExtendedDataContract info, Dictionary<string, string> cacheInfos, MonitoringKey monitoringKey, string keyName)
        {
            string value;
            if (cacheInfos.TryGetValue(keyName, out value))
                info.Values.Add(monitoringKey.ToString(), value);
        }

    }
}
