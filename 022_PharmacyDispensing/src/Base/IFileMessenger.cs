/*
 * Contract for file-based dispenser messengers typed by request T. Send takes target and copy
 * folders, the output-file parameters that TransmitViaFtp reads, the request and network
 * credentials, plus callback setters.
 */
using System;
using Pharmacy.DataContract.Dispenser;

namespace Pharmacy.Dispensing.Base
{
    /// <summary>
    /// IFileMessenger interface.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IFileMessenger<T> where T : DispenserRequestDataContract
    {
        void Send(string folderPath, string copyFolderPath, DispenserOutputFileParamDataContract dispenserOutputFileParam, T request, string networkPathUser, string networkPathPassword);
        void SetExceptionHandler(Action<Exception> handler); 
        void SetDispenserMessageCallback(Action<DispenserMessageDataContract> callback);  
    }
}
