/*
 * Argument that DetachImageCommand passes to the command's Execute on a click. It is filled from
 * the button's FileInfoDataContract and ImageToDetach attached properties, and either one is null
 * if unset.
 */
using Pharmacy.DataContract.File;
using Pharmacy.Presentation.Helpers;
using System;

namespace Pharmacy.Presentation.Module.Scan.EventArgs
{
    public class DetachCommandEventArg
    {
        #region File Info

        /// <summary>File Info.</summary> 
        public FileInfo FileInfoDataContract { get; set; }

        #endregion File Info

        #region Image To Detach

        /// <summary>Image To Detach.</summary> 
        public FileLinkDataContract ImageToDetach { get; set; }

        #endregion Image To Detach
    }
}
