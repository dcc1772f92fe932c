/*
 * FTP transmission settings: an on/off flag, protocol, host, port, user, password, folder and an
 * encoding choice. Encoding turns that choice into a .NET text encoding.
 */
using System.Runtime.Serialization;
using System.Text;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class DispenserOutputFileParamDataContract
	{
		[DataMember]
		public bool IsFtpTransmissionActive { get; set; }

		[DataMember]
		public FtpProtocol FtpProtocol { get; set; }

		[DataMember]
		public string FtpHost { get; set; }

		[DataMember]
		public string FtpPort { get; set; }

		[DataMember]
		public string FtpUser { get; set; }

		[DataMember]
		public string FtpPassword { get; set; }

		[DataMember]
		public string FtpFolder { get; set; }

		[DataMember]
		public FtpEncoding FtpEncoding { get; set; }

		/// <summary>
		/// Computed on each read and not a DataMember, so it is never serialized.
		/// </summary>
		public Encoding Encoding
		{
			get
			{
				// FtpEncoding.UTF8 gives UTF-8 and FtpEncoding.Ansi gives ISO-8859-1. Any other
				// value gives null, which callers writing text must handle.
				switch (FtpEncoding)
				{
					case FtpEncoding.UTF8:
						return Encoding.UTF8;
					case FtpEncoding.Ansi:
						return Encoding.GetEncoding("ISO-8859-1");
					default:
						return null;
				}
			}
		}
	}
}
