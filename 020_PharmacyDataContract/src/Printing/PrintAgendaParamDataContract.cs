using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Agenda;
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Agenda printing covers appointments from RangeFrom to RangeTo, optionally filtered by text
    /// and by appointment type. PdfDocument can carry an already rendered document.
    /// </summary>
    [DataContract]
    public class PrintAgendaParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// Gets or sets the range from.
        /// </summary>
        /// <value>
        /// The range from.
        /// </value>
        [DataMember]
        public DateTime RangeFrom { get; set; }

        /// <summary>
        /// Gets or sets the range to.
        /// </summary>
        /// <value>
        /// The range to.
        /// </value>
        [DataMember]
        public DateTime RangeTo { get; set; }

        /// <summary>
        /// Gets or sets the appointments filter.
        /// </summary>
        /// <value>
        /// The appointments filter.
        /// </value>
        [DataMember]
        public string AppointmentsFilter { get; set; }

        /// <summary>
        /// Gets or sets the appointments.
        /// </summary>
        /// <value>
        /// The appointments.
        /// </value>
        [DataMember]
        public AppointmentsCollectionDataContract Appointments { get; set; }

        /// <summary>
        /// Gets or sets the PDF document.
        /// </summary>
        /// <value>
        /// The PDF document.
        /// </value>
        [DataMember]
        public byte[] PdfDocument { get; set; }

        /// <summary>
        /// Culture used to format the agenda. It travels as a serialized CultureInfo.
        /// </summary>
        [DataMember]
        public CultureInfo Culture { get; set; }

        /// <summary>
        /// When true, the annotation section is included in the printout.
        /// </summary>
        [DataMember]
        public bool IsPrintingAnnotationSection { get; set; }

        /// <summary>
        /// Gets or sets the type of appointment to print
        /// </summary>
        /// <value>
        /// The selected appointment type.
        /// </value>
        [DataMember]
        public AppointmentTypeDataContract SelectedAppointmentType { get; set; }
    }
}
