using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using Pharmacy.DataContract.File;
using Unity;
using Xunit;

namespace Infrastructure.Image.Tests
{
    public class ImageFileProcessorTests
    {
        /// <summary>
        /// Keeps the bytes that would be sent to the file service.
        /// </summary>
        private class RecordingFileUpload : IFileUpload
        {
            public byte[] Uploaded { get; private set; }

            public FileUploadMessageContractResponse UploadImage(IPartialFileInfo partialFileInfo, byte[] imgBytes)
            {
                Uploaded = imgBytes;
                return null;
            }
        }

        private class NoFileDelete : IFileDelete
        {
            public void Delete(Guid uniqueId, Action act)
            {
            }
        }

        [Fact]
        public void ProcessFile_LargeScan_IsUploadedAsJpegWithinTheSizeLimits()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (var scan = new Bitmap(3400, 4400, PixelFormat.Format24bppRgb))
            {
                using (var graphics = Graphics.FromImage(scan))
                {
                    graphics.Clear(Color.White);
                    for (int y = 0; y < scan.Height; y += 100)
                        for (int x = 0; x < scan.Width; x += 100)
                            using (var brush = new SolidBrush(Color.FromArgb((x * 7) % 256, (y * 3) % 256, ((x + y) * 5) % 256)))
                                graphics.FillRectangle(brush, x, y, 20 + (x * y) % 13, 20);
                }
                scan.Save(path, ImageFormat.Png);
            }
            var upload = new RecordingFileUpload();
            var container = new UnityContainer();
            container.RegisterInstance<IFileUpload>(upload);
            container.RegisterInstance<IFileDelete>(new NoFileDelete());
            container.RegisterType<IPartialFileInfo, PartialFileInfo>();
            var done = new ManualResetEventSlim();
            Exception failure = null;

            try
            {
                new ImageFileProcessor(container, null).ProcessFile(path, null, p => done.Set(), (p, e) => { failure = e; done.Set(); });

                Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
                Assert.Null(failure);
                Assert.True(upload.Uploaded.Length <= ImageFileProcessor.ImageMaxByte);
                using (var uploaded = System.Drawing.Image.FromStream(new MemoryStream(upload.Uploaded)))
                {
                    Assert.Equal(ImageFormat.Jpeg.Guid, uploaded.RawFormat.Guid);
                    Assert.True(uploaded.Width <= 1700 && uploaded.Height <= 2200);
                    Assert.Equal(1700, uploaded.Width);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
