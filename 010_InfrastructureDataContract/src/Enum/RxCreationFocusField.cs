using Infrastructure.DataContract.Attributes;
using RxCreationFocusFieldRes = Infrastructure.DataContract.Resources.Enum.RxCreationFocusField;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents the choices regarding the default field that should got the focus when you're creating a new Rx.
    /// </summary>
    [EnumResource(typeof(RxCreationFocusFieldRes))]
    public enum RxCreationFocusField
    {
        /// <summary>
        /// The brand name field is receiving the focus by default.
        /// </summary>
        BrandName = 0,
        /// <summary>
        /// The product input group, is receiving the focus by default.
        /// </summary>
        RxNumber = 1,
        /// <summary>
        /// The Rx written date is receiving the focus by default.
        /// </summary>
        PrescriptionDate = 2
    }
}
