/*
 * Shows a preview of the files attached to one prescription: a controller fetches them and they
 * are displayed as thumbnails. GetPrescriptionFiles sets IsLoading and remembers the requested Rx
 * number. Its success callback attaches results only when their RxNumber matches the stored
 * number, so an answer for a request that has since been reset or replaced is dropped.
 * AttachedImages is the shared state, and CurrentBinding and HasAttachedImages are computed from
 * it. OkCommand, which also runs when the application becomes inactive, resets this state and
 * hides the preview on the parent view model. Full-size images are built only when a thumbnail
 * tooltip opens, and ViewCommand opens one file in a scanned-image window where it cannot be
 * modified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Input;
using Pharmacy.Common.Converter;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Error;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.USS;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewportManager;
using Microsoft.Practices.Prism.Commands;
using Bitmap = System.Drawing.Bitmap;
using FileInfo = Pharmacy.Presentation.Helpers.FileInfo;
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
	[TypeConverter( typeof (ViewModelConverter<PatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel,
	                	IPatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel>) )]
	public class PatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel :
		ContainerViewModel, IPatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel
	{
		/// <summary>
		/// The injected factories are not called until Controller or ScannedImagesWindowManager is
		/// first read, and the created instance is then reused.
		/// </summary>
		private readonly Lazy<IPatientSearchLinkedPharmaciesController> _controller;
		private readonly Lazy<IScannedImagesWindowManager> _scannedImagesWindowManager;
		private readonly ICommand _viewCommand;

		public PatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel(
			Func<IPatientSearchLinkedPharmaciesController> controller,
			Func<IScannedImagesWindowManager> scannedImagesWindowManager)
			: base( typeof (PatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel).Name )
		{
			_controller = new Lazy<IPatientSearchLinkedPharmaciesController>( controller );
			_scannedImagesWindowManager = new Lazy<IScannedImagesWindowManager>( scannedImagesWindowManager );
			OkCommand = new DelegateCommand( OkCommandExecute );
			ThumbnailToolTipOpeningCommand = new DelegateCommand<ImageInfo>( ThumbnailToolTipOpeningExecute );
			_viewCommand = new DelegateCommand<ImageInfo>( DoViewCommand );
			// When the application becomes inactive, the preview is closed exactly as if OK had
			// been pressed.
			EventManager.Subscribe<ApplicationInactiveEvent>( delegate
			{
				OkCommandExecute();
			} );
			EventManager.Subscribe<AttachedImagesClosingViewEvent>(e => AttachedImagesClosingExecute());
		}

		private IPatientSearchLinkedPharmaciesController Controller
		{
			get { return _controller.Value; }
		}

		private IScannedImagesWindowManager ScannedImagesWindowManager
		{
			get { return _scannedImagesWindowManager.Value; }
		}

		public IPatientSearchLinkedPharmaciesViewModel ParentViewModel { get; set; }
		public DelegateCommand OkCommand { get; private set; }

		private void OkCommandExecute()
		{
            // Without a parent there is nothing to hide, so no state is reset either, even if an
            // inactive event arrives before ParentViewModel is set.
            if( ParentViewModel != null )
            {
                // Zeroing the stored number makes a callback still in flight fail the RxNumber
                // match, so it clears the list instead of attaching files.
                _rxNumber = 0;
                CommunicationErrorMessage = string.Empty;
                CommunicationErrorType = MessageType.None;
                ParentViewModel.IsPrescriptionFilesPreviewVisible = false;
                IsLoading = false;
                if (AttachedImages != null) AttachedImages.Clear();
            }
        }

		private void AttachedImagesClosingExecute()
		{
			// Focus is handed back to OK only while the preview is still showing, so subscribers
			// to FocusOk can move focus to the button.
			if(ParentViewModel != null && ParentViewModel.IsPrescriptionFilesPreviewVisible)
			{
				FocusOk();
			}
		}

		public event Action FocusOk;

		public ICommand ViewCommand
		{
			get { return _viewCommand; }
		}

		private void DoViewCommand( ImageInfo imageInfo )
		{
			// A missing item or a missing file contract opens nothing.
			if( imageInfo == null || imageInfo.FileInfoDataContract == null )
				return;
			var viewportViews = ViewportViews.ScannedImageView;
			// The window receives a list holding only the selected file under "SelectionChanged",
			// with "CanModifyImage" set to false.
			var viewParameters = new ViewParameterCollection
								 {
									 {
										 "SelectionChanged", new List<FileInfo>
															 {
																 new FileInfo {FileInfoDataContract = imageInfo.FileInfoDataContract}
															 }
										 },
									 {"CanModifyImage", false}
								 };
			this.ScannedImagesWindowManager.OpenWindow( viewportViews, viewParameters,
			                                                     imageInfo.FileInfoDataContract.UniqueId);
		}

		private bool _isLoading;

		public bool IsLoading
		{
			get { return _isLoading; }
			set
			{
				_isLoading = value;
				RaisePropertyChanged( () => IsLoading );
			}
		}

		/// <summary>
		/// Rx number of the current request; 0 means no request is current.
		/// </summary>
		private long _rxNumber { get; set; }

		public void GetPrescriptionFiles( long rxNumber, string targetId )
		{
			IsLoading = true;
			// The number is stored before the call so that GetPrescriptionFilesCallBack can
			// compare the result against it.
			_rxNumber = rxNumber;
			Controller.GetPrescriptionFiles( new GetPrescriptionFilesParamDataContract
			                                 {
			                                 	RxNumber = rxNumber,
			                                 	TargetId = targetId
			                                 }, GetPrescriptionFilesCallBack, CommunicationErrorCallback );
		}

		private void GetPrescriptionFilesCallBack( GetPrescriptionFilesResultDataContract result )
		{
			IsLoading = false;
			// A matching result is appended to the existing items rather than replacing them. For
			// example, with 1234 stored, a result for 1234 holding three files adds three
			// thumbnails, while a null result, a null list or a result for 5678 zeroes the stored
			// number and empties the list.
			if( result != null && result.FileInfos != null && _rxNumber == result.RxNumber )
			{
				AttachImages( result.FileInfos );
			}
			else
			{
				_rxNumber = 0;
				if( AttachedImages != null ) AttachedImages.Clear();
			}
		}

		private ObservableConcurrentCollection<ImageInfo> _attachedImages;

		public ObservableConcurrentCollection<ImageInfo> AttachedImages
		{
			get { return _attachedImages; }
			set
			{
				// Assigning the same instance again raises no notifications and does not rewire
				// the handler.
				if( value == _attachedImages ) return;

				// The old collection is unhooked so its later changes no longer raise
				// notifications on this view model.
				if( _attachedImages != null )
				{
					_attachedImages.CollectionChanged -= AttachedImages_CollectionChanged;
				}

				_attachedImages = value;

				if( _attachedImages != null )
				{
					_attachedImages.CollectionChanged += AttachedImages_CollectionChanged;
				}
				RaisePropertyChanged( () => AttachedImages );
				RaisePropertyChanged( () => HasAttachedImages );
				RaisePropertyChanged( () => CurrentBinding );
			}
		}

		/// <summary>
		/// Any add or clear on the current collection re-raises all three properties, because
		/// HasAttachedImages and CurrentBinding are derived from it.
		/// </summary>
		private void AttachedImages_CollectionChanged( object sender, EventArgs e )
		{
			RaisePropertyChanged( () => AttachedImages );
			RaisePropertyChanged( () => HasAttachedImages );
			RaisePropertyChanged( () => CurrentBinding );
		}

		public bool HasAttachedImages
		{
			get { return ( AttachedImages != null && AttachedImages.Count > 0 ); }
		}

		/// <summary>
		/// Builds a new array of the file contracts on each read, in collection order, or returns
		/// null when no collection exists yet.
		/// </summary>
		public FileInfoDataContract[] CurrentBinding
		{
			get
			{
				if( AttachedImages == null )
				{
					return null;
				}
				return AttachedImages.Select( i => i.FileInfoDataContract ).ToArray();
			}
			set
			{
				// Setting replaces the contents: existing items are cleared, then the given files
				// are attached, and null simply leaves the list empty.
				AssignedCollection( value );
				RaisePropertyChanged( () => CurrentBinding );
			}
		}

		private void AssignedCollection( IEnumerable<FileInfoDataContract> fileInfoCollection )
		{
			if( AttachedImages != null )
			{
				AttachedImages.Clear();
			}
			if( fileInfoCollection != null )
			{
				AttachImages( fileInfoCollection.ToList() );
			}
		}

		public void AttachImages( List<FileInfoDataContract> fileInfoDataContracts )
		{
			// The collection is created through the property setter so that its change handler is
			// hooked up before any items are added.
			if( AttachedImages == null )
			{
				AttachedImages = new ObservableConcurrentCollection<ImageInfo>();
			}
			foreach( var fileInfo in fileInfoDataContracts )
			{
				// A document with no thumbnail data gets the shared DocumentThumbnail placeholder,
				// and every other file has its thumbnail bytes converted to an image.
				var imageInfo = new ImageInfo
				                {
				                	FileInfoDataContract = fileInfo,
				                	ThumbnailBitmapImage = fileInfo.Type == FileType.Document &&
				                	                       (fileInfo.Thumbnail == null || fileInfo.Thumbnail.Data == null)
				                	                       	? ImageInfo.DocumentThumbnail
				                	                       	: fileInfo.Thumbnail.Data.GetBitmapImage()
				                };
				AttachedImages.Add( imageInfo );
			}
		}

		public DelegateCommand<ImageInfo> ThumbnailToolTipOpeningCommand { get; }

		/// <summary>
		/// Builds the full-size picture once per item, when its tooltip first opens; later openings
		/// find the bitmap already set and do nothing.
		/// </summary>
		private void ThumbnailToolTipOpeningExecute( ImageInfo imageInfo )
		{
			// Only the bitmap that matches the file's type is checked: BitmapImage for images,
			// BitmapImagePDF for documents.
			if( ( imageInfo.BitmapImage == null && imageInfo.FileInfoDataContract.Type == FileType.Image )
				|| ( imageInfo.BitmapImagePDF == null && imageInfo.FileInfoDataContract.Type == FileType.Document ) )
			{
				if( imageInfo.FileInfoDataContract.Type == FileType.Image &&
				     imageInfo.FileInfoDataContract.FileData != null &&
				     imageInfo.FileInfoDataContract.FileData.Data != null )
				{
					imageInfo.BitmapImage = imageInfo.FileInfoDataContract.FileData.Data.GetBitmapImage();
				}
				else if( imageInfo.FileInfoDataContract.Type == FileType.Document )
				{
					// The document bytes are read as a PDF, and the first page is rendered as the
					// preview.
					imageInfo.BitmapImagePDF = PDFConverter.GetFirstPageBitmap(
						new MemoryStream( imageInfo.FileInfoDataContract.FileData.Data ) ).GetBitmapImage();
				}
			}
		}

		private MessageType _communicationErrorType;

		public MessageType CommunicationErrorType
		{
			get { return _communicationErrorType; }
			set
			{
				_communicationErrorType = value;
				RaisePropertyChanged( () => CommunicationErrorType );
			}
		}

		private string _communicationErrorMessage;

		public string CommunicationErrorMessage
		{
			get { return _communicationErrorMessage; }
			set
			{
				// Unlike the other setters, this one skips the notification when the text is
				// unchanged.
				if( _communicationErrorMessage == value ) return;
				_communicationErrorMessage = value;
				RaisePropertyChanged( () => CommunicationErrorMessage );
			}
		}

		private bool _hasCommunicationError;

		public bool HasCommunicationError
		{
			get { return _hasCommunicationError; }
			set
			{
				_hasCommunicationError = value;
				RaisePropertyChanged( () => HasCommunicationError );
			}
		}

		private void CommunicationErrorCallback( FaultException<UssJalsavanError> obj )
		{
			// Only a fault whose detail carries a non-empty ErrorMessage counts as an error, and
			// the text shown is the localized resource message, not the fault's own text.
			HasCommunicationError = obj != null && obj.Detail != null && !string.IsNullOrEmpty( obj.Detail.ErrorMessage );
            if (HasCommunicationError)
            {
                DisplayCommunicationError(Resources.PatientSearchLinkedPharmaciesViewModel.CommunicationErrorMessage, MessageType.Alert);
            }
        }

		private void DisplayCommunicationError(string communicationErrorMessage, MessageType communicationErrorType)
		{
			// An Alert always overwrites what is shown, and any other type is shown only while no
			// Alert is displayed. For example, with an Alert up, a later Info message leaves the
			// Alert in place.
			if ((communicationErrorType == MessageType.Alert) || (CommunicationErrorType != MessageType.Alert))
			{
				CommunicationErrorMessage = communicationErrorMessage;
				CommunicationErrorType = communicationErrorType;
			}
		}
	}
}
