using System;
using Pharmacy.Presentation.Module.Communications.ViewModels;

namespace Pharmacy.Presentation.Module.Communications.Models
{
    /// <summary>
    /// A dragged message (Item1) with the folder it is dragged from (Item2).
    /// </summary>
    public class MessageFolderDragDropData : Tuple<MessageAbstract, FolderViewModel>
    {
        public MessageFolderDragDropData(MessageAbstract message, FolderViewModel folder)
            : base(message, folder)
        {
        }
    }
}
