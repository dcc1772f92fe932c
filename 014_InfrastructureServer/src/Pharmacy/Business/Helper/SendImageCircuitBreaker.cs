/*
 * Uploads objects to S3 external storage through a generic CircuitBreaker. The first SendData call
 * builds one ImageBreaker, bound to the current StorageBaseUrl, and wraps it in the breaker. Every
 * upload then goes through CircuitBreaker.Execute. ImageBreaker keeps the last request so that the
 * upload and the IsAlive error message can use it, and it probes the store with a fixed GetObject
 * read. Until the first send, IsOnline and IsFailing both return false.
 */
using Amazon.S3.Model;
using Infrastructure.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.Server.Common;
using Infrastructure.Server.Helper;
using Infrastructure.Server.Reliability;
using Unity;
using System;

namespace Pharmacy.Business.Helper
{
    public class SendImageCircuitBreaker
    {
        /// <summary>
        /// Context handed to the breaker. Execute uploads, Fail returns null as its result, and
        /// IsAlive probes the storage host.
        /// </summary>
        private class ImageBreaker : IBreakableContext<string, PutObjectRequest>
        {
            private string StorageBaseUrl;
            private PutObjectRequest _lastPutObject;

            public ImageBreaker(string storageBaseUrl)
            {
                StorageBaseUrl = storageBaseUrl;
            }

            public string Execute(PutObjectRequest param)
            {
                // Kept in a field because SendData takes no parameter and the IsAlive log message
                // reads this request's bucket name.
                _lastPutObject = param;
                return SendData();
            }

            public string Fail()
            {
                return null;
            }

            public string GetHost()
            {
                return StorageBaseUrl;
            }

            public bool IsAlive()
            {
                // Any exception from the probe is logged with ErrorCode.S3ExternalStorageError and
                // reported as false rather than rethrown.
                bool result = false;
                try
                {
                    GetData();
                    result = true;
                }
                catch (Exception e)
                {
                    result = false;
                    var appLogger = GlobalContainer.Unity.Resolve<IApplicationLogger>();
                    //Continue when errors occur
                    var exception = new Exception(String.Format("Error sending file to external storage url {0} and bucket {1}", StorageBaseUrl, _lastPutObject.BucketName), e);
                    appLogger.LogError(exception, ErrorCode.S3ExternalStorageError);
                }

                return result;
            }

            private string SendData()
            {

                using (var client = S3ExternalStorageHelper.GetS3Client(StorageBaseUrl))
                {
                    client.PutObject(_lastPutObject);
                }

                // The upload's result is the key of the stored object, taken from the request.
                return _lastPutObject.Key;
            }

            private void GetData()
            {
                using (var client = S3ExternalStorageHelper.GetS3Client(StorageBaseUrl))
                {
                    // The probe reads one fixed object. Any GetObject call that returns without
                    // throwing counts as alive, and the response is not inspected.
                    string key = @"68027406/DummyBucket/5fa67218-9761-4c0e-bb09-9d3a8bb7d5d2";
                    GetObjectRequest getObjectRequest = new GetObjectRequest
                    {
                        Key = key,
                        BucketName = "DummyBucket"
                    };
                    var v = client.GetObject(getObjectRequest);
                }
            }
        }
        private CircuitBreaker<string, PutObjectRequest> CircuitBreaker;

        /// <summary>
        /// Read only when the breaker is first created. Changing it after the first SendData does
        /// not rebind the existing ImageBreaker.
        /// </summary>
        public string StorageBaseUrl { get; set; }

        public SendImageCircuitBreaker()
        {
        }

        public string SendData(PutObjectRequest putObject)
        {
            // Lazy creation on the first send. Later calls reuse the same breaker and its failure
            // state.
            if (CircuitBreaker == null)
            {
                var breaker = new ImageBreaker(StorageBaseUrl);
                CircuitBreaker = new CircuitBreaker<string, PutObjectRequest>(breaker);
            }

            Exception e;
            // The out exception is not inspected here, so callers see only the returned string.
            return CircuitBreaker.Execute(putObject, out e);
        }

        public bool IsOnline()
        {
            // Both status methods return false while no breaker exists, so a fresh instance is
            // neither online nor failing.
            return CircuitBreaker != null && !CircuitBreaker.IsFailing;
        }

        public bool IsFailing()
        {
            return CircuitBreaker != null && CircuitBreaker.IsFailing;
        }
    }
}
