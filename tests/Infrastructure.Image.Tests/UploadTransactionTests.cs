using System;
using System.Drawing.Imaging;
using Xunit;

namespace Infrastructure.Image.Tests
{
    public class UploadTransactionTests
    {
        /// <summary>A processor whose uploads finish as soon as they are queued.</summary>
        private sealed class InstantProcessor : IImageFileProcessor
        {
            public void ProcessFile(string filepath, IImageFilePostProcess postProcess, Action<string> callback, Action<string, Exception> exceptionCallback)
            {
                postProcess.ImageUploaded(filepath, Guid.NewGuid());
                postProcess.UploadCompleted(filepath);
            }

            public void ProcessFile(string filepath, IImageFilePostProcess postProcess, ImageFormat format, Action<string> callback, Action<string, Exception> exceptionCallback)
            {
                ProcessFile(filepath, postProcess, callback, exceptionCallback);
            }

            public bool RemoveFile(Guid uniqueId) => true;

            public void Cancel(string filepath)
            {
            }

            public bool IsIdle => true;

            public event Action Idle { add { } remove { } }
        }

        [Fact]
        public void Close_AfterEveryUploadHasFinished_RaisesCompleted()
        {
            var transaction = new UploadTransaction(new InstantProcessor(), null);
            var completed = 0;
            transaction.Completed += () => completed++;

            transaction.ProcessFile("/scans/page1.png");
            transaction.ProcessFile("/scans/page2.png");
            Assert.Equal(0, completed);

            transaction.Close();

            Assert.Equal(1, completed);
            Assert.True(transaction.Complete);
        }
    }
}
