/*
 * Implements ICache over StackExchange.Redis with two shared static connections, a normal one and
 * an admin one, created lazily under one lock and disposed after ten consecutive connection
 * failures so the next access reconnects. Public methods run their Redis calls through
 * ExecuteWithoutRetry, which first waits while too many commands are outstanding and then tracks
 * successes and connection failures. Writes made through RedisDataAccess join a per-thread batch
 * opened by BeginBatch and are sent by ExecuteBatch, while reads and some writes go to the
 * database directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using Infrastructure.DataContract;
using StackExchange.Redis;

namespace Infrastructure.Cache.Redis
{
    public class RedisCache : ICache
    {
        /// <summary>
        /// Shared by all instances and threads; any successful operation resets it to zero, so only
        /// an unbroken run of failures reaches MaxAllowedConsecutiveConnectionFailure.
        /// </summary>
        private static int _consecutiveConnectionFailure = 0;
        private const int MaxAllowedConsecutiveConnectionFailure = 10;
        /// <summary>
        /// Guards creation and disposal of both connection fields and the counter reset that
        /// follows a disposal.
        /// </summary>
        private static readonly object RedisConnectionLock = new object();

        
        private static string _host = null;
        /// <summary>
        /// Get or set Redis.Host
        /// </summary>
        public static string Host
        {
            get
            {
                // Only a non-empty host is kept, so an empty configured value is re-read from
                // configuration on every access.
                if (String.IsNullOrEmpty(_host))
                {
                    _host = RedisConnectionHelper.LoadRedisConnectionString();
                }
                
                return _host;
            }
            set
            {
                // Changing the host disposes both connections so the next access connects to the
                // new host; assigning the same value leaves open connections untouched.
                if (value != _host)
                {
                    lock (RedisConnectionLock)
                    {
                        ResetRedisConnection(ref _redisconnection);
                        ResetRedisConnection(ref _adminRedisconnection);
                        _consecutiveConnectionFailure = 0;
                    }
                    _host = value;
                }
            }
        }
        
        private static ConnectionMultiplexer _redisconnection;
        
        protected static ConnectionMultiplexer RedisConnection
        {
            get
            {
                lock(RedisConnectionLock)
                {
                    // Connect is synchronous, so the first caller connects while holding the lock
                    // and concurrent callers then receive the same multiplexer.
                    if (_redisconnection == null)
                        _redisconnection = ConnectionMultiplexer.Connect(Host);

                    return _redisconnection;
                }
            }
            
        }

        private static ConnectionMultiplexer _adminRedisconnection;
        
        protected static ConnectionMultiplexer AdminRedisConnection
        {
            get
            {
                lock (RedisConnectionLock)
                {
                    if (_adminRedisconnection == null)
                        _adminRedisconnection = ConnectionMultiplexer.Connect(Host + ",AllowAdmin=true");

                    return _adminRedisconnection;
                }
            }
        }

        private static void ManageRedisConnectionSuccess()
        {
            _consecutiveConnectionFailure = 0;
        }

        private static void ManageRedisConnectionFailure()
        {
            _consecutiveConnectionFailure++;
            // The check outside the lock skips locking on most failures; it is repeated inside
            // because another thread may already have reset the connections and the counter.
            if (_consecutiveConnectionFailure >= MaxAllowedConsecutiveConnectionFailure)
            {
                lock (RedisConnectionLock)
                {
                    if (_consecutiveConnectionFailure >= MaxAllowedConsecutiveConnectionFailure)
                    {
                        // The non-short-circuit | runs both resets even when the first returns
                        // true; the counter returns to zero only if at least one connection
                        // existed to dispose.
                        if (ResetRedisConnection(ref _redisconnection) | ResetRedisConnection(ref _adminRedisconnection))
                        {
                            _consecutiveConnectionFailure = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether a connection was actually disposed; through ref it nulls the static
        /// field itself, so the property getters build a fresh multiplexer on next access.
        /// </summary>
        private static bool ResetRedisConnection(ref ConnectionMultiplexer connectionMultiplexer)
        {
            if (connectionMultiplexer != null)
            {
                connectionMultiplexer.Dispose();
                connectionMultiplexer = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Begin of a serie of operation executed under one batch. 
        /// </summary>
        public void BeginBatch()
        {
            // _batchAccess is ThreadStatic, so each thread must call ExecuteBatch or AbortBatch
            // before it can open another batch.
            if (_batchAccess != null)
                throw new InvalidOperationException("Repository already in batch operation");

            _batchAccess = RedisConnection
                .GetDatabase()
                .CreateBatch();
        }
        /// <summary>
        /// Each thread sees its own batch, so batched writes from one thread never mix with another
        /// thread's commands.
        /// </summary>
        [ThreadStatic]
        private static IBatch _batchAccess;

        /// <summary>
        /// Execute a batch of command on the Redis server
        /// </summary>
        public void ExecuteBatch()
        {
            try
            {
                // Execute sends the queued commands; the finally clears the field even when
                // sending throws, so the thread can begin a new batch.
                ExecuteWithoutRetry(() => _batchAccess.Execute());
            }
            finally
            {
                _batchAccess = null;
            }
        }

        /// <summary>
        /// Abort batch operation without committing any data
        /// </summary>
        public void AbortBatch()
        {
            // Dropping the reference means the queued commands are never sent.
            _batchAccess = null;
        }

        /// <summary>
        /// Obtain a lock a Key in Redis.
        /// Instead of using this primitive consider using CacheLock as locking 
        /// pattern wrapper for automatically releasing lock. 
        /// </summary>
        /// <param name="key">the key to be locked</param>
        /// <param name="maxRetry">nombre maximal de tentatives d'obtention du lock</param>
        /// <param name="lockTimeout">temps (sec) maximal de lock sur la key</param>
        /// <returns></returns>
        public Guid? Lock(string key, int maxRetry = 1000, int lockTimeout = 5)
        {
            // A fresh Guid per call is the owner token stored as the lock value; Unlock deletes
            // the key only while it still holds this token.
            var lockKey = Guid.NewGuid();
            var lockAquired = false;

            ExecuteWithoutRetry(() => { lockAquired = TryLock(key, lockKey, lockTimeout, maxRetry); });
            // Null when every attempt found the lock key already set.
            return lockAquired ? lockKey : (Guid?)null;
        }

        private bool TryLock(string key, Guid lockKey, int lockTimeout, int maxRetry)
        {
            var result = false;
            var database = RedisConnection.GetDatabase();
            
            // Stops on the first success or after maxRetry attempts. Each failed attempt sleeps 10
            // to 99 ms, so 1000 failed attempts wait about 55 seconds in total.
            for (var i = 0; i < maxRetry && !result; i++)
            {
                //If key doesn't exist:
                //Set lock. If it already exist our next lock request will just override the
                //previous one since lockkey is unique for each request
                //If key expireAt date is passed database remove the key asynchronously so if 
                //we reach this point it's mean that key doesn't exist eventhought redis say it.
                result = database.StringSet("lock:" + key, lockKey.ToString(), TimeSpan.FromSeconds(lockTimeout), When.NotExists);

                if (!result)
                {
                    // MaxAllowedConsecutiveConnectionFailure is 10, so the random delay lies
                    // between 10 and 99 ms and staggers the retries of competing callers.
                    Thread.Sleep(new Random().Next(MaxAllowedConsecutiveConnectionFailure, 100));

                    continue;
                }
            }

            return result;
        }

        /// <summary>
        /// Unlock a previously aquired lock of a Key in Redis
        /// </summary>
        /// <param name="key">Key in Redis</param>
        /// <param name="lockKey">Id of the acquired lock</param>
        public bool Unlock(string key, Guid lockKey)
        {
            var isUnlocked = false;

            // Comparing and deleting run in one Lua script, so no other client can change the key
            // between them. The script returns the DEL count, which is 1 when the key was removed,
            // or 0 when the key is missing or holds another token; the cast turns these into true
            // or false.
            ExecuteWithoutRetry(() =>
            {
                var database = RedisConnection.GetDatabase();

                // Make sure we only unlock the lock that's acquired by the lock method in case of lock expiration.
                isUnlocked = (bool)database.ScriptEvaluate(
                    @"if redis.call('get', KEYS[1]) == ARGV[1] then
				        return redis.call('del', KEYS[1])
			        else
				        return 0
			        end",
                    new RedisKey[] { "lock:" + key },
                    new[] { (RedisValue)lockKey.ToString() });
            });

            return isUnlocked;
        }

        /// <summary>
        /// Increment the value of a key with 1 and return it. Can be used to keep track of
        /// how many server are alive
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public long Increment(string key)
        {
            // INCR treats a missing key as 0, so the first call on a new key returns 1.
            long result = 0;
            ExecuteWithoutRetry(() =>
            {
                var database = RedisConnection.GetDatabase();
                result = database.StringIncrement(key);
            });
            return result;
        }

        /// <summary>
        /// Decrement the value of a key by 1 and return new value. Can be used to keep track of
        /// how many server are alive
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public long Decrement(string key)
        {
            // A missing key counts as 0, so the first decrement returns -1.
            long result = 0;
            ExecuteWithoutRetry(() =>
            {
                var database = RedisConnection.GetDatabase();
                result = database.StringDecrement(key);
            });
            return result;
        }

        /// <summary>
        /// Check if key exists in Redis
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool KeyExists(string key)
        {
            var keyExists = false;
            ExecuteWithoutRetry(() =>
            {
                var database = RedisConnection.GetDatabase();
                keyExists = database.KeyExists(key);
            });
            return keyExists;
        }

        /// <summary>
        /// SCan all keys available on the Redis database
        /// </summary>
        /// <returns></returns>
        public string[] ScanKeys()
        {
            var result = new List<string>();

            ExecuteWithoutRetry(() =>
            {
                var database = RedisConnection.GetDatabase();

                // Each SCAN reply has two elements: the next cursor and a page of keys. Cursor 0
                // both starts the iteration and marks its end.
                var cursor = 0;
                do
                {
                    var scanResult = (RedisResult[])database.Execute("SCAN", cursor);

                    cursor = scanResult != null && scanResult.Any()
                        ? (int)scanResult[0]
                        : 0;

                    foreach (string item in (RedisResult[])scanResult[1])
                        result.Add(item);

                    // Pauses 50 ms after every page, so a scan of n pages takes at least n times
                    // 50 ms.
                    Thread.Sleep(50);
                } while (cursor != 0);
            });
            // Sorted with the default string comparer.
            return result.OrderBy(i => i).ToArray();
        }

       
        /// <summary>
        /// Strings come back as stored and lists are joined with Environment.NewLine; any other
        /// type, or a missing key, gives null. timeToLive is null when the key has no expiry or
        /// does not exist.
        /// </summary>
        public string GetRawValue(string key, out TimeSpan? timeToLive)
        {
            TimeSpan? ttl = null;

            string value = null;

            ExecuteWithoutRetry(() =>
            {
                var database = RedisConnection.GetDatabase();

                var valueType = database.KeyType(key);
                ttl = database.KeyTimeToLive(key);
                switch (valueType)
                {
                    case RedisType.String:
                        var redisValue = database.StringGet(key);
                       value= redisValue;
                        break;
                    case RedisType.List:
                        var redisValues = database.ListRange(key);
                        value = string.Join(Environment.NewLine, redisValues.Select(r => (string)r).ToArray());
                        break;
                    default:
                        break;
                }

            });

            timeToLive = ttl;
            return value;
        }

        public string[] GetKeys(string keyFilter)
        {
            string[] keyStrings = null;
            ExecuteWithoutRetry(() =>
            {
                // Only the first endpoint of the admin connection is queried, with keyFilter
                // passed as the key pattern.
                var server = AdminRedisConnection.GetServer(AdminRedisConnection.GetEndPoints().First());
                var keys = server.Keys(pattern: keyFilter);
                keyStrings = keys.Select(k => k.ToString()).ToArray();
            });
            return keyStrings;
        }


        /// <summary>
        /// Per-thread override set by EnableCache and DisableCache; null means no override.
        /// </summary>
        [ThreadStatic]
        private static bool? _manualCacheActivation;

        /// <summary>
        /// Computed once from Host and then shared by all threads.
        /// </summary>
        private static bool? _isActive;

        public bool IsActive()
        {
            if (!_isActive.HasValue)
            {
               _isActive=    RedisConnectionHelper.IsUsingCache(Host);
            }
            // The override can only switch caching off: DisableCache always yields false, and
            // EnableCache still yields false when _isActive is false.
            if (_manualCacheActivation.HasValue)
            {
                return _manualCacheActivation.Value && _isActive.Value;
            }
            return _isActive.Value;
        }

        /// <summary>
        /// Enable datas caching - available for testing scenario
        /// </summary>
        public static void EnableCache()
        {
            _manualCacheActivation = true;
        }

        /// <summary>
        /// Disable datas caching - available for testing scenario
        /// </summary>
        public static void DisableCache()
        {
            _manualCacheActivation = false;
        }
        
        public void Initialize()
        {
            // Reading RedisConnection opens the connection if it is not open yet.
            if (RedisConnection == null)
            {
                throw new InvalidOperationException("Connection to redis cache Server could not be made");
            }
        }

        public void Shutdown()
        {
            
        }

        public Dictionary<string, string> GetInfos()
        {
            Dictionary<string, string> servers = null;
            
            ExecuteWithoutRetry(() =>
            {
                servers = DoGetInfos();
            });

            return servers;
        }

        /// <summary>
        /// Exports INFO output for each endpoint as a zip archive and keys it by host name. It
        /// returns selected fields of the master alone, plus Master and Slaves entries that hold
        /// host names.
        /// </summary>
        public Dictionary<string, string> DoGetInfos() 
        { 
            Dictionary<string, string> infos = new Dictionary<string, string>();

            using (var connectionInfos = new MemoryStream())
            {
                AdminRedisConnection.ExportConfiguration(connectionInfos, ExportOptions.Info);
                using (var ziparchive = new ZipArchive(connectionInfos))
                {
                    foreach (var entry in ziparchive.Entries)
                    {
                        // Takes the first path segment of the entry name, then the text before any
                        // colon, so a host:port folder is keyed by host alone. infos.Add throws if
                        // two entries yield the same host.
                        var entryName = entry.FullName.Split('/').FirstOrDefault();
                        if (!String.IsNullOrEmpty(entryName))
                        {
                            entryName = entryName.Split(':').First();
                            using (var reader = new StreamReader(entry.Open()))
                            {
                                infos.Add(entryName, reader.ReadToEnd());
                            }
                        }
                    }
                }
            }

            var infosDictionary = new Dictionary<string, string>();
            var masterName = "";
            var slaveNames = "";
            foreach (var innerInfos in infos)
            {
                var innerInfosDictionary = new Dictionary<string, string>();
                var innerInfosArray = innerInfos.Value.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                var master = false;
                foreach (var innerInfo in innerInfosArray)
                {
                    var innerInfoKeyValue = innerInfo.Split(':');
                    // Only field:value lines with exactly one colon are parsed, so section headers
                    // and values containing a colon are skipped.
                    if (innerInfoKeyValue.Length == 2)
                    {
                        switch (innerInfoKeyValue[0])
                        {
                            case "redis_version":
                            case "uptime_in_days":
                            case "used_memory_human":
                            case "used_memory_peak_human":
                            case "total_commands_processed":
                                innerInfosDictionary.Add(innerInfoKeyValue[0], innerInfoKeyValue[1]);
                                break;
                            case "role":
                                // The first host reporting role master becomes the master, and
                                // every other host, including a second master, is appended. For
                                // example, hosts a, b and c with roles master, slave and slave
                                // give Master a and Slaves "b, c".
                                if (innerInfoKeyValue[1] == "master" && string.IsNullOrEmpty(masterName))
                                {
                                    masterName = innerInfos.Key;
                                    master = true;
                                }
                                else
                                {
                                    if (slaveNames.Length > 0)
                                        slaveNames += ", ";
                                    slaveNames += innerInfos.Key;
                                }
                                break;
                            case "db0":
                                // A db0 value such as keys=12,expires=3,avg_ttl=0 contributes only
                                // keys and expires, here 12 and 3.
                                var dbInfos = innerInfoKeyValue[1].Split(',');
                                for (int dbInfo = 0; dbInfo < dbInfos.Length; dbInfo++)
                                {
                                    innerInfoKeyValue = dbInfos[dbInfo].Split('=');
                                    if (innerInfoKeyValue.Length == 2)
                                    {
                                        switch (innerInfoKeyValue[0])
                                        {
                                            case "keys":
                                            case "expires":
                                                innerInfosDictionary.Add(innerInfoKeyValue[0], innerInfoKeyValue[1]);
                                                break;
                                        }
                                    }
                                }
                                break;

                        }
                    }
                }
                // Fields gathered for non-master hosts are discarded, so statistics describe one
                // server only.
                if (master)
                {
                    foreach (var innerInfoDictionary in innerInfosDictionary)
                    {
                        infosDictionary.Add(innerInfoDictionary.Key, innerInfoDictionary.Value);
                    }
                }
            }
            // Always present; both are empty strings when no role line was parsed.
            infosDictionary.Add("Master", masterName);
            infosDictionary.Add("Slaves", slaveNames);

            return infosDictionary;
        }

        /// <summary>
        /// Add key value to cache with expiration set to 60 days
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddKeyValue<T1>(string key, T1 value)
        {
            // Days, hours, minutes, seconds: 60 days.
            AddKeyValue(key, value, new TimeSpan(60, 0, 0, 0));
        }

        /// <summary>
        /// Add key value to cache with provided expiration
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="expiration"></param>
        public void AddKeyValue<T1>(string key, T1 value, TimeSpan? expiration)
        {
            ExecuteWithoutRetry(() =>
            {
                // The task from StringSetAsync is not awaited, so the call returns once the
                // command is handed to the batch or connection; inside a batch nothing is sent
                // until ExecuteBatch.
                RedisDataAccess.StringSetAsync(key, DataContractJsonSerializerHelper.Serialize(value), expiration);
            });
        }


        /// <summary>
        /// Update value only if key exists with expiration set to 60 days
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void UpdateKeyValue<T1>(string key, T1 value)
        {
            UpdateKeyValue(key, value, new TimeSpan(60, 0, 0, 0));
        }

        /// <summary>
        /// Update value only if key exists
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void UpdateKeyValue<T1>(string key, T1 value, TimeSpan? expiration)
        {
            ExecuteWithoutRetry(() =>
            {
                // Uses the database directly even during a batch, so the existence check gets an
                // immediate reply and the write is applied at once rather than queued; nothing is
                // written when the key has no value.
                var database = RedisConnection.GetDatabase();

                var dbCacheValue = database.StringGet(key);
                if (dbCacheValue.HasValue)
                {
                    database.StringSet(key, DataContractJsonSerializerHelper.Serialize(value), expiration);
                }
            });
        }

        /// <summary>
        /// Obtain value attached to a given key
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public T1 GetKeyValue<T1>(string key)
        {
            var value = default(T1);
            ExecuteWithoutRetry(() =>
            {
                var redisValue = RedisConnection.GetDatabase().StringGet(key);

                if (redisValue.HasValue)
                    value = DataContractJsonSerializerHelper.Deserialize<T1>(redisValue);
            });
            return value;
        }

        /// <summary>
        /// Obtain value attached to a given key
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <param name="keys"></param>
        /// <returns></returns>
        public T1[] GetKeyValues<T1>(string[] keys)
        {
            var values = new T1[] { };
            ExecuteWithoutRetry(() =>
            {
                // Duplicate keys are removed and missing keys are skipped, so the result can be
                // shorter than keys and does not line up with them. For keys a, a, b with b
                // missing, one value comes back.
                var redisValues = RedisConnection.GetDatabase().StringGet(keys.Distinct().Select(k => (RedisKey)k).ToArray());

                if (redisValues != null && redisValues.Length > 0)
                    values = redisValues.Where(value => value.HasValue).Select(value => DataContractJsonSerializerHelper.Deserialize<T1>(value)).ToArray();
            });
            return values;
        }

        /// <summary>
        /// Obtain value attached to a given key
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public T1 GetKeyValue<T1>(string key, out TimeSpan? keyExpiration)
        {
            var value = default(T1);
            TimeSpan? expiration = null;
            ExecuteWithoutRetry(() =>
            {
                var redisValue = RedisConnection.GetDatabase().StringGetWithExpiry(key);

                // expiration stays null for a missing key or a key without TTL.
                if (redisValue.Value.HasValue)
                {
                    value = DataContractJsonSerializerHelper.Deserialize<T1>(redisValue.Value);
                    expiration = redisValue.Expiry;
                }
            });
            keyExpiration = expiration;
            return value;
        }

        /// <summary>
        /// Update key expiration date
        /// </summary>
        /// <param name="key"></param>
        /// <param name="expiration"></param>
        public void SetExpiration(string key, TimeSpan expiration)
        {
            ExecuteWithoutRetry(() =>
            {
                // Not awaited, like the other RedisDataAccess writes; inside a batch it waits for
                // ExecuteBatch.
                RedisDataAccess.KeyExpireAsync(key, expiration);
            });
        }

        /// <summary>
        /// Remove a Key and Value from the Cache.
        /// </summary>
        /// <param name="key"></param>
        public void DeleteKeyValue(string key)
        {
            ExecuteWithoutRetry(() =>
            {
                RedisDataAccess.KeyDeleteAsync(key);
            });
        }

        public void AddHashValue<T1>(string key, string attribute, T1 value)
        {
            // The value is serialized into a single hash field; GetHashValues returns such fields
            // as the raw serialized strings.
            var hashEntries = new[]
            {
                new HashEntry(attribute, DataContractJsonSerializerHelper.Serialize(value))
            };
            ExecuteWithoutRetry(() =>
            {
                RedisDataAccess.HashSetAsync(key, hashEntries);
            });
        }

        public void RemoveHashValue(string key, string attribute)
        {
            ExecuteWithoutRetry(() =>
            {
                RedisDataAccess.HashDeleteAsync(key, attribute);
            });
        }

        public Dictionary<string, string> GetHashValues(string key)
        {
            Dictionary<string, string> hashValues = null;
            ExecuteWithoutRetry(() =>
            {
                var entries = RedisConnection.GetDatabase().HashGetAll(key);

                // A missing key gives an empty dictionary.
                hashValues = entries.ToDictionary(attribute => (string)attribute.Name, attribute => (string)attribute.Value);
            });
            return hashValues;
        }

        /// <summary>
        /// Append values to a key list and set its expiration
        /// </summary>
        /// <param name="values"></param>
        /// <param name="key"></param>
        /// <param name="expiration"></param>
        public void AddKeyListValues(string key, string[] values, TimeSpan? expiration)
        {
            // Inside a caller's batch, the pushes and the expiry join that batch; otherwise a
            // private batch is built and executed so they are sent together.
            if (InBatchOperation)
            {
                foreach (var value in values)
                    RedisDataAccess.ListRightPushAsync(key, value);

                // A null expiration leaves any existing TTL of the list in place.
                if (expiration != null)
                    RedisDataAccess.KeyExpireAsync(key, expiration);
            }
            else
            {
                ExecuteWithoutRetry(() =>
                {
                    var batch = RedisConnection.GetDatabase().CreateBatch();
                    foreach (var value in values)
                        batch.ListRightPushAsync(key, value);
                    
                    if (expiration != null)
                        batch.KeyExpireAsync(key, expiration);

                    batch.Execute();
                });
            }
        }


        /// <summary>
        /// Remove an array of values from a key o the Redis Server
        /// </summary>
        /// <param name="values"></param>
        /// <param name="key"></param>
        public void RemoveKeyListValues(string key, string[] values)
        {
            if (InBatchOperation)
            {
                // ListRemoveAsync with its default count of 0 removes every occurrence of each
                // value.
                foreach (var value in values)
                    RedisDataAccess.ListRemoveAsync(key, value);
            }
            else
            {
                ExecuteWithoutRetry(() =>
                {
                    var batch = RedisConnection.GetDatabase().CreateBatch();
                    foreach (var value in values)
                        batch.ListRemoveAsync(key, value);

                    batch.Execute();
                });
            }
        }

        /// <summary>
        /// Obtain the content of a key list mapped ton the Redis Server
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string[] GetKeyListValues(string key)
        {
            var listValues = new string[] { };
            ExecuteWithoutRetry(() =>
            {
                var redisValues = RedisConnection.GetDatabase().ListRange(key);
                // A missing key yields an empty array.
                listValues = redisValues.Select(r => (string)r).ToArray();
            });
            return listValues;
        }

        /// <summary>
        /// Delete the content of a key in Redis (Or the whole key list)
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public void RemoveKeyListAllValues(string key)
        {
            ExecuteWithoutRetry(() =>
            {
                RedisDataAccess.KeyDeleteAsync(key);
            });
        }
        #region Implementation

        /// <summary>
        /// True on the current thread between BeginBatch and ExecuteBatch or AbortBatch.
        /// </summary>
        private bool InBatchOperation => _batchAccess != null;

        private IDatabaseAsync RedisDataAccess
        {
            // The batch is exposed as IDatabaseAsync, so the same async calls either queue on it
            // or go straight to the database.
            get { return InBatchOperation ? (IDatabaseAsync)_batchAccess : RedisConnection.GetDatabase(); }
        }


        /// <summary>
        /// try to set the operation if the operation failed retry it
        /// </summary>
        /// <param name="func"></param>
        /// <param name="retryCount"></param>
        /// <param name="retryDelay"> milliseconds</param>
        /// <returns></returns>
        public static TResult ExecuteWithRetry<TResult>(Func<TResult> func, int retryCount =3, int retryDelay = 10000)
        {
            // Makes retryCount attempts in total. With the defaults that is two tries, each
            // followed by a 10 second sleep on a timeout or connection error, then a final try
            // whose exception reaches the caller. Any other exception type propagates at once.
            for (var i = 1; i < retryCount; i++)
            {
                try
                {
                    return func();
                }
                catch (TimeoutException){}
                catch (RedisConnectionException){}

                Thread.Sleep(retryDelay);
            }

            // last try
            return func();
        }

        /// <summary>
        /// Same retry scheme as the generic overload, for calls without a result.
        /// </summary>
        public static void ExecuteWithRetry(Action func, int retryCount = 3, int retryDelay = 10000)
        {
            for (var i = 1; i < retryCount; i++)
            {
                try
                {
                    func();
                    return;
                }
                catch (TimeoutException){}
                catch (RedisConnectionException){}

                Thread.Sleep(retryDelay);
            }

            // last try
            func();
        }

        private void ExecuteWithoutRetry(Action action)
        {
            try
            {
                // Waiting first keeps the connection near or below 2000 outstanding commands
                // before more are added.
                WaitForSafeQueue();
                action();
                ManageRedisConnectionSuccess();
            }
            catch(RedisConnectionException)
            {
                ManageRedisConnectionFailure();
                throw;
            }
        }

        private void WaitForSafeQueue()
        {
            var counters = RedisConnection.GetCounters();
            // Polls every 500 ms with no upper bound, so a backlog that never drains blocks the
            // caller indefinitely.
            while (counters.Interactive.TotalOutstanding > 2000)
            {
                Thread.Sleep(500);
                counters = RedisConnection.GetCounters();
            }
        }

        #endregion
    }

    /// <summary>
    /// Opens a batch on construction and sends it on Dispose, so with a RedisCache a using block
    /// groups the batched writes the current thread makes inside it. Dispose sends them even when
    /// the block throws.
    /// </summary>
    public class RedisCacheBatch : Interface.ICacheBatch
    {
        private readonly ICache _cache;

        public RedisCacheBatch(ICache cache)
        {
            _cache = cache;

            cache.BeginBatch();
        }

        public void Dispose()
        {
            if(_cache != null) _cache.ExecuteBatch();
        }
    }

}
