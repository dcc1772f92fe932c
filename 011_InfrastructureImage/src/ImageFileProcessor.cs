/*
 * Queues local files for upload to the file service and reports progress to a post-process object.
 * ProcessFile wraps each path in an UploadWorkUnit on an AsyncWorkQueue. When the queue runs a
 * unit, ProcessFileInternal reads the file info and chooses image or document upload by extension.
 * Images are re-encoded, shrunk to fit SizeImageMax and, if still over ImageMaxByte, recompressed
 * as JPEG before upload. Returned thumbnail and image ids go to the post-process, then
 * UploadCompleted fires. The queue's Idle event is relayed as this class's Idle, and RemoveFile
 * deletes stored files through IFileDelete.
 */
using Infrastructure.Common;
using Infrastructure.Common.AsyncTask;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.File;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Infrastructure.Image
{
    using Image = System.Drawing.Image;

    public class ImageFileProcessor : IImageFileProcessor
    {
       /// <summary>
       /// Entries are upper-case with a leading dot because lookups upper-case FileInfo-style
       /// extensions before matching: ".jpeg" becomes ".JPEG" and matches, while "jpeg" without the
       /// dot does not.
       /// </summary>
       public static readonly string[] SupportedImageExtensions = new string[] { ".JPG", 
                                                                          ".JPEG", 
                                                                          ".PNG", 
                                                                          ".BMP", 
                                                                          ".GIF", 
                                                                          ".TIF", 
                                                                          ".TIFF", 
                                                                          ".JFIF" 
                                                                         };

        /// <summary>
        /// Extensions uploaded as documents; their file bytes are sent as read, with no
        /// re-encoding.
        /// </summary>
        public static readonly string[] SupportedDocumentExtensions = new string[] { ".PDF" };

        public static readonly ImageFormat DefaultImageFormat = ImageFormat.Jpeg;

        public static readonly Size SizeThumbnail = new Size(128, 128);

        /// <summary>
        /// Bounding box that Resize fits oversized images into, keeping their aspect ratio.
        /// </summary>
        public static readonly Size SizeImageMax = new Size(1700, 2200);

        /// <summary>
        /// Size limit, in bytes, for the encoded image; NormalizeImage shrinks images above it
        /// first and then recompresses them if they are still too large.
        /// </summary>
        public const long ImageMaxByte = 262144L; //262144 = 256K

        /// <summary>
        /// JPEG encoder quality, on GDI+'s 0 to 100 scale, used by DowngradeImageQuality.
        /// </summary>
        public const long QualityLevelCompression = 50L;


        private readonly IUnityContainer _container;
        private readonly IFileUpload _fileUpload;
        private readonly IFileDelete _fileDelete;
        /// <summary>
        /// Runs the upload units; its Running flag drives IsIdle, and its Idle event is relayed
        /// through TriggerOurIdle.
        /// </summary>
        private readonly AsyncWorkQueue _queue = new AsyncWorkQueue();

        #region constructor
        public ImageFileProcessor(IUnityContainer container, IUserContext userContext)
        {
            _queue.Idle += TriggerOurIdle;

            _container = container;
            // Both collaborators come from the container; with no container they stay unset.
            if (_container != null)
            {
                _fileUpload = _container.Resolve<IFileUpload>();
                _fileDelete = _container.Resolve<IFileDelete>();
            }
        }
        #endregion

        #region Public Methods
        public bool IsIdle
        {
            // Reads as idle whenever the queue does not report Running.
            get { return !_queue.Running; }
        }

        private void TriggerOurIdle()
        {
            if (Idle != null)
                Idle();

        }
        public void Cancel(string filepath)
        {
            // Matches units by exact string equality of LocalPath, without the full-path
            // normalisation used by Matches, so the path must be passed exactly as it was queued.
            _queue.Cancel(u => ((UploadWorkUnit)u).LocalPath == filepath);
        }

        public event Action Idle;


        /// <summary>
        /// One queued file: it holds the path, format, post-process and callbacks, and runs the
        /// upload when the queue executes it.
        /// </summary>
        private class UploadWorkUnit : WorkUnit
        {
            private readonly ImageFileProcessor _processor;
            /// <summary>
            /// Null means UploadImage picks the format from the source image.
            /// </summary>
            public ImageFormat ImageFormat { private get; set; }

            public string LocalPath { get; set; }
            public IImageFilePostProcess PostProcess { get; set; }
            public Action<string> Callback { get; set; }
            public Action<string, Exception> ExceptionCallback { get; set; }

            public UploadWorkUnit(ImageFileProcessor processor)
            {
                _processor = processor;
            }

            /// <summary>
            /// Runs the upload, then calls Callback with the path on success; on failure it calls
            /// ExceptionCallback and rethrows so the queue sees the error.
            /// </summary>
            public override bool Execute()
            {
                try
                {
                    _processor.ProcessFileInternal(LocalPath, PostProcess, ImageFormat);
                    
                    if(Callback != null)
                        Callback(LocalPath);
                }
                catch (ArgumentException ex)
                {
                    // An ArgumentException, such as Image.FromStream raises for data it can't
                    // decode, reaches ExceptionCallback without being logged.
                    if(ExceptionCallback != null)
                        ExceptionCallback(LocalPath, ex);

                    throw; //bubble up
                }
                catch (Exception ex)
                {
                    // Any other exception is logged with this error code before it reaches
                    // ExceptionCallback.
                    GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(ex, ErrorCode.ProrrogaFileReadError); //unknown
                    if (ExceptionCallback != null)
                        ExceptionCallback(LocalPath, ex);

                    throw; //bubble up
                }

                return false; //not a delegate
            }

            /// <summary>
            /// Treats two units as the same when their paths resolve to the same full path,
            /// ignoring case; for example "scans\a.jpg" and "C:\work\SCANS\A.JPG" match when the
            /// current directory is C:\work.
            /// </summary>
            public override bool Matches(WorkUnit u)
            {
                var tested = LocalPath;
                var current = ((UploadWorkUnit)u).LocalPath;
                var equality = String.Equals(
                    Path.GetFullPath(tested),
                    Path.GetFullPath(current),
                    StringComparison.InvariantCultureIgnoreCase
                    );

                return equality;
            }
        }

        public void ProcessFile(string filepath, IImageFilePostProcess actualPostProcess, 
                                Action<string> callback, Action<string, Exception> exceptionCallback)
        {
            // No format given: the upload keeps the format chosen from the source image.
            ProcessFile(filepath, actualPostProcess, null, callback, exceptionCallback);
        }

        public void ProcessFile(string filepath, IImageFilePostProcess actualPostProcess, 
                                ImageFormat format, Action<string> callback, Action<string, Exception> exceptionCallback)
        {
            // NullPostProcess stands in for a null post-process so later steps can call it without
            // checks; the unit runs later on the queue, not inside this call.
            var unit = new UploadWorkUnit(this)
            {
                LocalPath = filepath,
                PostProcess = actualPostProcess ?? new NullPostProcess(),
                ImageFormat = format,
                Callback = callback,
                ExceptionCallback = exceptionCallback
            };

            _queue.Add(unit);
        }

        /// <summary>
        /// The result relies on Delete calling its callback before it returns, as FileDelete does
        /// when the service reports success; in every other case it stays false.
        /// </summary>
        public bool RemoveFile(Guid uniqueId)
        {
            bool deleted = false;
            _fileDelete.Delete(uniqueId, () => { deleted = true; });
            return deleted;
        }



        #endregion

        #region Protected Methods


        /// <summary>
        /// Resolves file info for the path, then uploads by type; a file whose extension is in
        /// neither list is not uploaded.
        /// </summary>
        protected void ProcessFileInternal(string filepath, IImageFilePostProcess postProcess, ImageFormat format)
        {
            // The string override feeds filepath to the resolved type's string parameter, such as
            // PartialFileInfo's injection constructor.
            var partialFileInfo = _container.Resolve<IPartialFileInfo>(new DependencyOverride<String>(filepath));
            if (IsImageFile(partialFileInfo))
                UploadImage(filepath, partialFileInfo, postProcess, format);
            else if (IsDocumentFile(partialFileInfo))
                UploadDocument(filepath, partialFileInfo);

            // Runs for image, document and unsupported files alike, so a tracking post-process
            // hears of completion whenever nothing threw first.
            postProcess.UploadCompleted(filepath);
        }

        private void UploadImage(string filepath, IPartialFileInfo partialFileInfo, 
                                 IImageFilePostProcess postProcess, ImageFormat format)
        {
            // The source stream outlives the image because GDI+ reads from it while the image is
            // in use; the nesting disposes the image first.
            using (var stream = new MemoryStream(File.ReadAllBytes(filepath)))
            using (Image image = Image.FromStream(stream))
            {
                // A format passed in takes precedence; otherwise
                // ImageProcessor.GetOptimizedImageFormat picks one from the source image.
                var imgBytes = NormalizeImage(image, format ?? ImageProcessor.GetOptimizedImageFormat(image)); 

                var response = _fileUpload.UploadImage(partialFileInfo, imgBytes);
                // Each id the response carries goes to the post-process, thumbnail first; a null
                // response or a missing id skips that notification.
                if (response != null)
                {
                    if (response.ThumbnailGuid.HasValue)
                        postProcess.ThumbnailUploaded(filepath, response.ThumbnailGuid.Value);
                    if (response.ImageGuid.HasValue)
                        postProcess.ImageUploaded(filepath, response.ImageGuid.Value);
                }
            }
        }


        /// <summary>
        /// Converts an image to a format that can be uploaded.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="format">The format the image is saved in.</param>
        /// <returns></returns> 
        private byte[] NormalizeImage(Image image, ImageFormat format)
        {            
            // Re-encodes in the chosen format first, so the size check measures the bytes that
            // would be uploaded rather than the file on disk.
            byte[] existingImgBytes = null;
            using (var inputMs = new MemoryStream())
            {
                image.Save(inputMs, format);
                existingImgBytes = inputMs.ToArray();    
            }
                        
            // Example: a 3400x2200 photo that encodes to 900,000 bytes exceeds 262,144, goes
            // through Resize and comes back at 1700x1100; if it is still over the limit, it is
            // recompressed.
            if (existingImgBytes.Length > ImageFileProcessor.ImageMaxByte)
            {                
                byte[] resizedImgBytes = Resize(image, format);

                if (resizedImgBytes.Length > ImageFileProcessor.ImageMaxByte)
                {
                    // if the resolution is lowered but still > 256K, downgrade image quality
                    using (MemoryStream msNewImage = new MemoryStream(resizedImgBytes))
                    {
                        // The resized bytes are decoded again because DowngradeImageQuality works
                        // on an Image; this stream stays open for newImage's lifetime.
                        using (Image newImage = Image.FromStream(msNewImage))
                        {
                            return DowngradeImageQuality(newImage);                            
                        }
                    }
                }
                else
                    return resizedImgBytes;
            }
            else
                return existingImgBytes;
        }

        /// <summary>
        /// Downgrades the image quality.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <returns></returns>
        private byte[] DowngradeImageQuality(Image image)
        {
            // A single encoder parameter sets quality to QualityLevelCompression; the output is
            // JPEG whatever format the caller chose.
            EncoderParameters encoderParameters = new EncoderParameters(1);
            encoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, ImageFileProcessor.QualityLevelCompression);

            var jpegCodecInfo = ImageCodecInfo.GetImageDecoders().FirstOrDefault(codec => codec.FormatID == ImageFormat.Jpeg.Guid);
            
            using (var outputMs = new MemoryStream())
            {
                image.Save(outputMs, jpegCodecInfo, encoderParameters);
                var byteArray = outputMs.ToArray();
                return byteArray;
            }
        }

        /// <summary>
        /// Rezises the specified image.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="format">The format the resized image is saved in.</param>
        /// <returns></returns>
        private byte[] Resize(Image image, ImageFormat format)
        {
            // Initialize the size
            Size size = new Size(Math.Min(ImageFileProcessor.SizeImageMax.Width, image.Width), Math.Min(ImageFileProcessor.SizeImageMax.Height, image.Height));
            
            int sourceWidth = image.Width;
            int sourceHeight = image.Height;
                          
            // Each axis gets its own scale factor, and the smaller one is used so both sides fit
            // and the aspect ratio holds. Example: 3400x2200 gives a box of 1700x2200, factors 0.5
            // and 1.0, so the scale is 0.5 and the output is 1700x1100. An 800x600 image gets
            // factor 1, keeps its size and is still re-encoded.
            float nPercentW = ((float)size.Width / (float)sourceWidth);
            float nPercentH = ((float)size.Height / (float)sourceHeight);

            float nPercent = (nPercentH < nPercentW) ? nPercentH : nPercentW;
                      
            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);
            
            using (Bitmap b = new Bitmap(destWidth, destHeight))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic; //Best Quality

                    g.DrawImage(image, 0, 0, destWidth, destHeight);
                }
               
                using (MemoryStream ms = new MemoryStream())
                {
                    // The output format is the one asked for, or else the one chosen from the source
                    // image, since the new bitmap has no source format of its own.
                    b.Save(ms, format);
                    return ms.ToArray();
                }
            }
        }

        
        protected virtual void AfterUpload(string filepath)
        {
        }

        /// <summary>
        /// Null info or a null extension counts as not an image; matching ignores case by
        /// upper-casing the extension.
        /// </summary>
        public static bool IsImageFile(IPartialFileInfo partialFileInfo)
        {
            if (partialFileInfo == null || partialFileInfo.Extension == null)
                return false;

            string extension = partialFileInfo.Extension.ToUpper();

            return SupportedImageExtensions.Contains(extension);
        }

        /// <summary>
        /// Same check applied to a bare extension string, which must include its dot.
        /// </summary>
        public static bool IsSupportedImageExtension(string extension)
        {
            if (extension == null)
                return false;
            return SupportedImageExtensions.Contains(extension.ToUpper());
        }

        public static bool IsDocumentFile(IPartialFileInfo partialFileInfo)
        {
            if (partialFileInfo == null || partialFileInfo.Extension == null)
                return false;

            string extension = partialFileInfo.Extension.ToUpper();

            return SupportedDocumentExtensions.Contains(extension);
        }

        public static bool IsSupportedDocumentExtension(string extension)
        {
            if (extension == null)
                return false;
            return SupportedDocumentExtensions.Contains(extension.ToUpper());
        }

        /// <summary>
        /// True for an extension in either list, for example ".pdf" or ".Png"; ".docx" gives false.
        /// </summary>
        public static bool IsSupportedExtension(string extension)
        {
            return IsSupportedImageExtension(extension) || IsSupportedDocumentExtension(extension);
        }

        /// <summary>
        /// Documents go through the same UploadImage call, carrying the raw file bytes; FileUpload
        /// marks them as documents by extension, and the response is not read here.
        /// </summary>
        private void UploadDocument(string filepath, IPartialFileInfo partialFileInfo)
        {
            var fileContent = File.ReadAllBytes(filepath);
            _fileUpload.UploadImage(partialFileInfo, fileContent);
        }

        /// <summary>
        /// No-op post-process used when ProcessFile is given none.
        /// </summary>
        private class NullPostProcess : IImageFilePostProcess
        {
            public void ThumbnailUploaded(string filepath, Guid thumbnailId)
            {
            }

            public void ImageUploaded(string filepath, Guid imageId)
            {
            }

            public void UploadCompleted(string filepath)
            {
            }
        }
        #endregion
    }
}
