namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using

    using Infrastructure.DataContract.Enum;
    using System;

    #endregion using

    /// <summary>
    /// Defines the contract of the Agenda <see cref="StatusItem"/>
    /// </summary>
    public interface IStatus : IEquatable<IStatus>
    {
        #region Properties

        /// <summary>
        /// Gets or sets the image source that represent the status of the appointment.
        /// </summary>
        /// <value>
        /// The image source.
        /// </value>
        string ImageSource { get; set; }

        /// <summary>
        /// Gets the appointment status.
        /// </summary>
        /// <value>
        /// The appointment status.
        /// </value>
        AppointmentStatus AppointmentStatus { get; }

        /// <summary>
        /// Gets or sets the description of the status of the appointment.
        /// </summary>
        /// <value>
        /// The status description.
        /// </value>
        string StatusDescription { get; set; }

        #endregion Properties
    }
}
