/*
 * Stores, reads and deletes tenant images and text in an S3-compatible service reached through a
 * base URL. The abstract base loads that URL lazily through the container-resolved configuration
 * provider. It also builds hashed per-tenant bucket names and "type/key" object keys, which the S3
 * subclass uses for each request. Uploads go through a static circuit breaker shared by all
 * instances. An image upload is then polled for about thirty seconds until it reads back. Reads
 * and deletes log failures and return null or false instead of throwing.
 */
using System;
using System.IO;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Amazon.S3;
using Amazon.S3.Model;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Server.Interface;
using Unity;
using Pharmacy.Business.Helper;

namespace Infrastructure.Server.Helper
{
    /// <summary>
    /// Derived classes must call ReadConfigurationParam when StorageBaseUrl is empty, as each S3
    /// operation below does before its first request.
    /// </summary>
    public abstract class ExternalStorageHelper : IExternalStorageHelper
    {
        /// <summary>
        /// A URL set here skips the lazy configuration load, because operations load only when
        /// StorageBaseUrl is null or empty.
        /// </summary>
        public void SetConfigurations(string url)
        {
            StorageBaseUrl = url;
        }

        protected ExternalStorageHelper()
        {
        }

        protected string StorageBaseUrl;

        public enum FileType
        {
            Images = 0,           
            Data,
        }
        #region images
        public abstract Guid SendImage(short tenantId, MemoryStream image, Guid? keyId = null);
        public abstract MemoryStream ReadImage(short tenantId, Guid storageKey);
        public abstract bool DeleteImage(short tenantId, Guid storageKey);
        /// <summary>
        /// The S3 version reads the shared static breaker, so failures seen by one instance show
        /// for all.
        /// </summary>
        public abstract bool IsCircuitTriped { get; }

        /// <summary>
        /// Resolves the provider from the global container on each call and overwrites any URL set
        /// earlier.
        /// </summary>
        protected void ReadConfigurationParam()
        {
            var config = GlobalContainer.Unity.Resolve<IExternalStorageConfigurationProvider>();
            config.Load();
            StorageBaseUrl = config.BaseUrl;
        }

        /// <summary>
        /// The bucket name is the Cryptography.HashUsingSha256 hash of the tenant id's decimal
        /// text, so short 7 and long 7 give the same name.
        /// </summary>
        protected string GetHashedTenantId(short tenantId)
        {
            return Cryptography.HashUsingSha256(tenantId.ToString());
        }

        protected string GetHashedTenantId(long tenantId)
        {
            return Cryptography.HashUsingSha256(tenantId.ToString());
        }

        /// <summary>
        /// Uses the enum name, so an image key is "Images/" followed by the Guid.
        /// </summary>
        protected string GetTenantKey(FileType fileType, Guid key)
        {
            return string.Format("{0}/{1}", fileType, key);
        }

        /// <summary>
        /// With a system name the key gains the hashed tenant prefix, as in "&lt;hash&gt;/Data/42";
        /// without one it is "Data/42". This matches SendTextData's choice of bucket.
        /// </summary>
        protected string GetTenantKey(long tenantId, FileType type, long key, string system)
        {
            var hashTenantId = Cryptography.HashUsingSha256(tenantId.ToString());

            if (system != null)
            {
                return string.Format("{0}/{1}/{2}", hashTenantId, type, key);
            }
            
           return string.Format("{0}/{1}", type, key);
        }

        /// <summary>
        /// Only Images maps to a MIME type ("image/jpeg"); Data throws ArgumentOutOfRangeException.
        /// </summary>
        protected string GetFileType(FileType fileType)
        {
            switch (fileType)
            {
                case FileType.Images:
                    return "image/jpeg";
                default:
                    throw new ArgumentOutOfRangeException("fileType", fileType, null);
            }
        }
        #endregion
    }

    public class S3ExternalStorageHelper : ExternalStorageHelper
    {       
        /// <summary>
        /// Static, so every S3 helper instance shares one breaker and whichever URL was assigned to
        /// it last.
        /// </summary>
        private static readonly SendImageCircuitBreaker Breaker = new SendImageCircuitBreaker();

        #region overrides    
        public override bool IsCircuitTriped
        {
            get { return Breaker.IsFailing(); }
        }

        /// <summary>
        /// Returns the storage key, which is a new Guid when keyId is null. Returns Guid.Empty when
        /// the breaker gives an empty result. A successful return does not depend on the read-back
        /// check finding the file.
        /// </summary>
        public override Guid SendImage(short tenantId, MemoryStream image, Guid? keyId = null)
        {
            if (String.IsNullOrEmpty(StorageBaseUrl))
            {
                ReadConfigurationParam();
            }

            // Copies this instance's current URL into the shared breaker before it sends the
            // request.
            if (Breaker != null)
            {
                Breaker.StorageBaseUrl = this.StorageBaseUrl;
            }

            if (keyId == null)
            {
                keyId = Guid.NewGuid();
            }

            var request = new PutObjectRequest()
            {
                BucketName = GetHashedTenantId(tenantId),
                Key = GetTenantKey(FileType.Images, keyId.Value),
                ContentType = GetFileType(FileType.Images),
                InputStream = image,
                ServerSideEncryptionMethod = ServerSideEncryptionMethod.AES256
            };

            var result = Breaker.SendData(request);

            if (string.IsNullOrEmpty(result))
            {
                return Guid.Empty;
            }

            // Blocks the caller until the uploaded image reads back or about thirty seconds pass.
            WaitUntilImageExists(tenantId, keyId.Value);

            return keyId.Value;
        }

        /// <summary>
        /// Polls GetObject with a fresh client on each try and never throws. A failed try records
        /// its message and sleeps one second, while a full successful read ends the loop at once.
        /// Elapsed time is checked after each failed try, so the last try may start just under 30
        /// seconds.
        /// </summary>
        private void WaitUntilImageExists(short tenantId, Guid keyId)
        {
            var tries = 0;
            var message = String.Empty;
            var start = DateTime.UtcNow;
            var fileFound = false;

            TimeSpan ts;
            do
            {
                tries++;

                try
                {
                    using (var client = GetS3Client(StorageBaseUrl))
                    {
                        var getObjectRequest = new GetObjectRequest()
                        {
                            BucketName = GetHashedTenantId(tenantId),
                            Key = GetTenantKey(FileType.Images, keyId)
                        };

                        var response = client.GetObject(getObjectRequest);
                        
                        using (var memoryStream = new MemoryStream())
                        {
                            response.ResponseStream.CopyTo(memoryStream);
                            memoryStream.Seek(0, SeekOrigin.Begin);
                            response.ResponseStream.Close();
                            fileFound = true;
                            break;
                        }
                    }
                }
                catch (Exception exception)
                {
                    message = message + exception.Message + Environment.NewLine;
                    Thread.Sleep(1000);
                }

                ts = DateTime.UtcNow - start;
            } 
            while (ts.TotalSeconds <= 30.0);

            // Logs whenever any try failed, even if a later try found the file; the message gives
            // the try count and whether the file was found.
            if (!String.IsNullOrEmpty(message))
            {
                message = String.Format("Error reading {0} times the file {1} to external storage url {2} directly after PutObject. File Found {3}.",
                    tries.ToString(), keyId.ToString(), StorageBaseUrl, fileFound.ToString()) + Environment.NewLine + message;
                var exception = new CommonJalsavanException(message);
                GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(exception, ErrorCode.ExternalStorageError);
            }
        }

        /// <summary>
        /// Returns true when the breaker gives a non-empty result. With system set, that name is
        /// the bucket and the key carries the hashed tenant; otherwise the hashed tenant is the
        /// bucket.
        /// </summary>
        public bool SendTextData(string data, FileType type, long tenantId, long key, string system = null)
        {
            if (String.IsNullOrEmpty(StorageBaseUrl))
            {
                ReadConfigurationParam();
            }

            if (Breaker != null)
            {
                Breaker.StorageBaseUrl = this.StorageBaseUrl;
            }

            var request = new PutObjectRequest()
            {
                BucketName = system == null ? GetHashedTenantId(tenantId) : system,
                Key = GetTenantKey(tenantId, type, key, system),
                ContentBody = data,
                ServerSideEncryptionMethod = ServerSideEncryptionMethod.AES256
            };

            var result = Breaker.SendData(request);

            return !String.IsNullOrEmpty(result);
        }

        /// <summary>
        /// The returned stream is positioned at 0 and belongs to the caller. On any failure the
        /// error is logged with the key and URL, and null is returned.
        /// </summary>
        public override MemoryStream ReadImage(short tenantId, Guid storageKey)
        {
            if (String.IsNullOrEmpty(StorageBaseUrl))
            {
                ReadConfigurationParam();
            }

            try
            {
                using (var client = GetS3Client(StorageBaseUrl))
                {
                    var getObjectRequest = new GetObjectRequest()
                    {
                        BucketName = GetHashedTenantId(tenantId),
                        Key = GetTenantKey(FileType.Images, storageKey),
                    };

                    var response = client.GetObject(getObjectRequest);

                    var memoryStream = new MemoryStream();
                    response.ResponseStream.CopyTo(memoryStream);
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    response.ResponseStream.Close();
                    return memoryStream;
                }
            }
            catch (Exception exception)
            {
                var exc = new CommonJalsavanException(String.Format("Error reading file {0} to external storage url {1}", storageKey, StorageBaseUrl), exception);
                GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(exc, ErrorCode.ExternalStorageError);
            }

            return null;
        }

        /// <summary>
        /// Returns true once DeleteObject completes without an exception; any failure is logged and
        /// gives false.
        /// </summary>
        public override bool DeleteImage(short tenantId, Guid storageKey)
        {
            if (String.IsNullOrEmpty(StorageBaseUrl))
            {
                ReadConfigurationParam();
            }

            try
            {
                using (var client = GetS3Client(StorageBaseUrl))
                {
                    var deleteObjectRequest = new DeleteObjectRequest()
                    {
                        BucketName = GetHashedTenantId(tenantId),
                        Key = GetTenantKey(FileType.Images, storageKey),
                    };

                    client.DeleteObject(deleteObjectRequest);

                    return true;
                }
            }
            catch (Exception exception)
            {
                var exc = new CommonJalsavanException(String.Format("Error reading file to external storage url {0}",
                    StorageBaseUrl), exception);
                GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(exc, ErrorCode.ExternalStorageError);
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Creates a new client for the given service URL on each call; callers here dispose it
        /// with using.
        /// </summary>
        public static AmazonS3Client GetS3Client(string storageUrl)
        {
            var config = new AmazonS3Config()
            {
                ServiceURL = storageUrl
            };

            return new AmazonS3Client(config);
        }
    }
}
