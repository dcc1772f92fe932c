/*
 * Gives a scanned-image browser access to stored files. Reading and updating file data goes to the
 * file service, and listing the images attached to a set of ids goes to the prescription service.
 * Each call invokes its client factory and returns the service response unchanged.
 */
using System;
using Pharmacy.DataContract.File;
using Infrastructure.Proxy;

namespace Pharmacy.Presentation.Controller
{
    public class ScannedImagesBrowserController : IScannedImagesBrowserController
    {
        private readonly Func<IFileServiceSimpleClient> _fileService;
        private readonly Func<IPrescriptionServiceSimpleClient> _prescriptionService;

        public ScannedImagesBrowserController(Func<IFileServiceSimpleClient> fileService,
                                            Func<IPrescriptionServiceSimpleClient> prescriptionService)
        {
            _fileService = fileService;
            _prescriptionService = prescriptionService;
        }

        public ReadFileDataMessageContractResponse ReadFileData(ReadFileDataMessageContract param)
        {
            return _fileService().ReadFileData(param);
        }

		public FileUpdateMessageContractResponse Update(FileUpdateMessageContract param)
		{
			return _fileService().UpdateFile(param);
		}

        public FileInfoDataContract[] ReadListAttachedImages(Guid[] param)
        {
            return _prescriptionService().ReadListAttachedImages(param);
        }
    }
}
