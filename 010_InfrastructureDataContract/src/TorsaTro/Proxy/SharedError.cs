/*
 * Converts the error objects of fifteen per-service proxy namespaces into one SharedError shape,
 * so calling code can handle an error from any service through a single type. Each implicit
 * operator copies the same four members: the user token, the error type, the internal error code
 * and the internal description. Every operator follows one pattern. It returns null for null input
 * and a new SharedError otherwise, and none of them keeps state. The token is held as
 * SharedUserToken, which is defined alongside in this namespace.
 */
using System;

namespace Infrastructure.DataContract.TorsaTro.Proxy
{
	public class SharedError
	{
		/// <summary>
		/// When the source token is null, SharedUserToken's conversions from the per-service token
		/// types yield null, so this can be null as well.
		/// </summary>
		public SharedUserToken UserToken { get; set; }
		/// <summary>
		/// Holds the service enum as its underlying int, so all services share one number space. A
		/// Type of 2 from Session.Error and a Type of 2 from Consent.Error look identical here,
		/// even though their enums may name them differently.
		/// </summary>
		public int Type { get; set; }
		public int InternalErrorCode { get; set; }
		public string InternalDescription { get; set; }

		/// <summary>
		/// Null in gives null out. After SharedError e = sessionError; with a null sessionError, e
		/// is null, so callers must check it before reading any member.
		/// </summary>
		public static implicit operator SharedError(Session.Error value)
		{
			if (value != null)
			{
				return new SharedError
				{
					UserToken = value.UserToken,
					Type = (int)value.Type,
					InternalErrorCode = value.InternalErrorCode,
					InternalDescription = value.InternalDescription
				};
			}

			// Reached only for null input. No empty SharedError is ever built here.
			return null;
		}

		public static implicit operator SharedError(Request.Error value)
		{
			if (value != null)
			{
				return new SharedError
				{
					UserToken = value.UserToken,
					Type = (int)value.Type,
					InternalErrorCode = value.InternalErrorCode,
					InternalDescription = value.InternalDescription
				};
			}

			return null;
		}

		/// <summary>
		/// Same four-member copy as the Session and Request operators. The compiler picks the
		/// operator by the static source type, so each Error class needs its own overload.
		/// </summary>
		public static implicit operator SharedError(ReplicatorPrescription.Error value)
		{
			if (value != null)
			{
				return new SharedError
				{
					UserToken = value.UserToken,
					Type = (int)value.Type,
					InternalErrorCode = value.InternalErrorCode,
					InternalDescription = value.InternalDescription
				};
			}

			return null;
		}

		public static implicit operator SharedError(ReplicatorPatient.Error value)
		{
			if (value != null)
			{
				return new SharedError
				{
					UserToken = value.UserToken,
					Type = (int)value.Type,
					InternalErrorCode = value.InternalErrorCode,
					InternalDescription = value.InternalDescription
				};
			}

			return null;
		}

		public static implicit operator SharedError(Support.Error value)
		{
			if (value != null)
			{
				return new SharedError
				{
					UserToken = value.UserToken,
					Type = (int)value.Type,
					InternalErrorCode = value.InternalErrorCode,
					InternalDescription = value.InternalDescription
				};
			}

			return null;
		}

		/// <summary>
		/// To add a new service, add another operator of this exact form. There is no common base
		/// type for the Error classes that a single operator could accept.
		/// </summary>
		public static implicit operator SharedError(ERenewalAuthorizationRequest.Error value)
		{
			if (value != null)
			{
				return new SharedError
				{
					UserToken = value.UserToken,
					Type = (int)value.Type,
					InternalErrorCode = value.InternalErrorCode,
					InternalDescription = value.InternalDescription
				};
			}

			return null;
		}

		public static implicit operator SharedError(Manager.Error value)
		{
			if (value != null)
			{
				return new SharedError
				{
					UserToken = value.UserToken,
					Type = (int)value.Type,
					InternalErrorCode = value.InternalErrorCode,
					InternalDescription = value.InternalDescription
				};
			}

			return null;
		}

		/// <summary>
		/// The internal description is copied as the same string reference. Strings are immutable,
		/// so sharing it cannot change the source error.
		/// </summary>
		public static implicit operator SharedError(Consent.Error value)
		{
			if (value != null)
			{
				return new SharedError
				{
					UserToken = value.UserToken,
					Type = (int)value.Type,
					InternalErrorCode = value.InternalErrorCode,
					InternalDescription = value.InternalDescription
				};
			}

			return null;
		}

		public static implicit operator SharedError(Communication.Error value)
		{
			if (value != null)
			{
				return new SharedError
				{
					UserToken = value.UserToken,
					Type = (int)value.Type,
					InternalErrorCode = value.InternalErrorCode,
					InternalDescription = value.InternalDescription
				};
			}

			return null;
		}

		public static implicit operator SharedError(FileStore.Error value)
		{
			if (value != null)
			{
				return new SharedError
				{
					UserToken = value.UserToken,
					Type = (int)value.Type,
					InternalErrorCode = value.InternalErrorCode,
					InternalDescription = value.InternalDescription
				};
			}

			return null;
		}

		public static implicit operator SharedError(GlobalAddressBook.Error value)
		{
			if (value != null)
			{
				return new SharedError
				{
					UserToken = value.UserToken,
					Type = (int)value.Type,
					InternalErrorCode = value.InternalErrorCode,
					InternalDescription = value.InternalDescription
				};
			}

			return null;
		}

		/// <summary>
		/// The internal error code is copied unchanged, with no mapping between services. The same
		/// code from two services may mean different things.
		/// </summary>
		public static implicit operator SharedError(Emar.Error value)
		{
			if (value != null)
			{
				return new SharedError
				{
					UserToken = value.UserToken,
					Type = (int)value.Type,
					InternalErrorCode = value.InternalErrorCode,
					InternalDescription = value.InternalDescription
				};
			}

			return null;
		}

		public static implicit operator SharedError(Operation.Error value)
		{
			if (value != null)
			{
				return new SharedError
				{
					UserToken = value.UserToken,
					Type = (int)value.Type,
					InternalErrorCode = value.InternalErrorCode,
					InternalDescription = value.InternalDescription
				};
			}

			return null;
		}

		public static implicit operator SharedError(Configuration.Error value)
		{
			if (value != null)
			{
				return new SharedError
				{
					UserToken = value.UserToken,
					Type = (int)value.Type,
					InternalErrorCode = value.InternalErrorCode,
					InternalDescription = value.InternalDescription
				};
			}

			return null;
		}

		/// <summary>
		/// If a property is added to SharedError, it must be copied in each of the fifteen bodies.
		/// Otherwise it stays at its default for errors from any service that was missed.
		/// </summary>
		public static implicit operator SharedError(Document.Error value)
		{
			if (value != null)
			{
				return new SharedError
				{
					UserToken = value.UserToken,
					Type = (int)value.Type,
					InternalErrorCode = value.InternalErrorCode,
					InternalDescription = value.InternalDescription
				};
			}

			return null;
		}
	}
}
