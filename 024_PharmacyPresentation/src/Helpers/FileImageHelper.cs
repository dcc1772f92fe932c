/*
 * Copies a downloaded file's data stream into memory, checks it against the checksum sent with the
 * file, and can turn the checked bytes into a bitmap image.
 */
using System;
using System.IO;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File;
using Pharmacy.Presentation.Helpers.Interface;
using Infrastructure.Common;

namespace Pharmacy.Presentation.Helpers
{
   public class  FileImageHelper : IFileImageHelper
   {
       public System.Windows.Media.Imaging.BitmapImage LoadImageDetail(ReadFileDataMessageContractResponse readFileDataMessageContractResponse)
       {
           // The as-cast yields null for a null result, so this returns null when there is no data
           // or no expected checksum; the memory stream is disposed after ToArray copies its
           // bytes.
           using (var convertStream = LoadImageDetailStream(readFileDataMessageContractResponse) as MemoryStream)
           {
               return convertStream?.ToArray().GetBitmapImage();
           }
       }

       public Stream LoadImageDetailStream(ReadFileDataMessageContractResponse readFileDataMessageContractResponse)
        {
            // Without an expected checksum the data could not be compared, so nothing is read.
            if (readFileDataMessageContractResponse?.FileData == null || string.IsNullOrEmpty(readFileDataMessageContractResponse.FileTransfertInfoDataContract.Checksum))
                return null;

            var convertByte = new byte[4096];
            var memStream = new MemoryStream();
            try
            {
                int length; 
                //Stream read data and convert to byte
                while ((length = readFileDataMessageContractResponse.FileData.Read(convertByte, 0, convertByte.Length)) !=0 )
                {
                    //Store bye to memory stream
                    memStream.Write(convertByte, 0, length);
                    //get new byte to reset the buffer
                    convertByte = new byte[4096];
                }

                //Checking corruption file
                var checksum = Utility.GetChecksum(memStream);

                // This exception is caught just below, so a mismatch also surfaces as "could not
                // be read", with the mismatch as the inner exception.
                if (checksum == null || readFileDataMessageContractResponse.FileTransfertInfoDataContract.Checksum == null ||
                    checksum != readFileDataMessageContractResponse.FileTransfertInfoDataContract.Checksum)
                    throw new InvalidDataException("The file checksum does not match.");
            }
            catch (Exception exception)
            {
                throw new InvalidDataException("The file data could not be read.", exception);
            }
            //Close stream to free resources
            finally
            {
                // Runs on success and on failure alike, so the source stream is closed before the
                // method returns or throws.
                readFileDataMessageContractResponse.FileData.Close();
            }

            return memStream;
        }
   }
}
