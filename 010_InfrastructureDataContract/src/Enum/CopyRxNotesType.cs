using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// CopyRxNotesType
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CopyRxNotesType))]
    public enum CopyRxNotesType
    {
        /// <summary>
        /// l'utilisateur a le choix d'agir ou non
        /// </summary>
        DisplayNotification = 0,

        /// <summary>
        /// s'execute sans demande de confirmation
        /// </summary>
        AlwaysCopy = 1,

        /// <summary>
        /// ne fait rien
        /// </summary>
        NeverCopy = 2
    }
}
