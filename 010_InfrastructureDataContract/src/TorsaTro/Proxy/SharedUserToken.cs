/*
 * Wraps a raw byte-array user token in one type that converts implicitly to and from the UserToken
 * class of each of fifteen proxy service namespaces. This lets a token received from one service
 * be passed to another. Each inbound conversion builds a new instance, which stamps an expiry 18
 * minutes after that moment. Each outbound conversion passes only the byte array into the
 * service's token, so the expiry never travels with it. Null converts to null in both directions.
 */
using System;

namespace Infrastructure.DataContract.TorsaTro.Proxy
{
	public class SharedUserToken
	{
		/// <summary>
		/// Stores the array reference given to the constructor rather than a copy, so later changes
		/// to the caller's array show through here.
		/// </summary>
		private readonly byte[] _token;
		/// <summary>
		/// Set once at construction and never updated. A token cannot be refreshed in place; a new
		/// instance is needed.
		/// </summary>
		private readonly DateTime _expiration;

		public SharedUserToken(byte[] token)
		{
			// There is no null check. A null array is stored and handed on as-is by the outbound
			// conversions.
			_token = token;
			// Example: an instance built at 09:00:00 UTC expires at 09:18:00 UTC. The clock starts
			// when this object is made, not when the service issued the token, so a token
			// converted late still gets its full 18 minutes from conversion.
			_expiration = DateTime.UtcNow.AddMinutes(18);
		}

		public bool IsExpired
		{
			get
			{
				// Uses a strict greater-than, so at exactly 09:18:00 the token still counts as
				// valid and is expired from the next tick. Both sides use UtcNow, so a change of
				// local time zone does not shift the result.
				return DateTime.UtcNow > this._expiration;
			}
		}

		/// <summary>
		/// Outbound direction: only the token bytes reach the service token, and the expiry is
		/// dropped.
		/// </summary>
		public static implicit operator Session.UserToken(SharedUserToken value)
		{
			if (value != null)
			{
				return new Session.UserToken { Token = value._token };
			}

			return null;
		}

		public static implicit operator SharedUserToken(Session.UserToken value)
		{
			if (value != null)
			{
				// Inbound direction: converting a Session.UserToken out and back in gives a new
				// instance with a fresh 18-minute window. Round trips therefore push IsExpired's
				// deadline forward.
				return new SharedUserToken(value.Token);
			}

			return null;
		}

		public static implicit operator Request.UserToken(SharedUserToken value)
		{
			if (value != null)
			{
				return new Request.UserToken { Token = value._token };
			}

			return null;
		}

		public static implicit operator SharedUserToken(Request.UserToken value)
		{
			if (value != null)
			{
				return new SharedUserToken(value.Token);
			}

			return null;
		}

		public static implicit operator ReplicatorPatient.UserToken(SharedUserToken value)
		{
			if (value != null)
			{
				return new ReplicatorPatient.UserToken { Token = value._token };
			}

			return null;
		}

		public static implicit operator SharedUserToken(ReplicatorPatient.UserToken value)
		{
			if (value != null)
			{
				return new SharedUserToken(value.Token);
			}

			return null;
		}

		public static implicit operator ReplicatorPrescription.UserToken(SharedUserToken value)
		{
			if (value != null)
			{
				return new ReplicatorPrescription.UserToken { Token = value._token };
			}

			return null;
		}

		public static implicit operator SharedUserToken(ReplicatorPrescription.UserToken value)
		{
			if (value != null)
			{
				return new SharedUserToken(value.Token);
			}

			return null;
		}

		public static implicit operator Support.UserToken(SharedUserToken value)
		{
			if (value != null)
			{
				return new Support.UserToken { Token = value._token };
			}

			return null;
		}

		public static implicit operator SharedUserToken(Support.UserToken value)
		{
			if (value != null)
			{
				return new SharedUserToken(value.Token);
			}

			return null;
		}

		public static implicit operator ERenewalAuthorizationRequest.UserToken(SharedUserToken value)
		{
			if (value != null)
			{
				return new ERenewalAuthorizationRequest.UserToken { Token = value._token };
			}

			return null;
		}

		public static implicit operator SharedUserToken(ERenewalAuthorizationRequest.UserToken value)
		{
			if (value != null)
			{
				return new SharedUserToken(value.Token);
			}

			return null;
		}

		/// <summary>
		/// Follows the same pattern as every pair here: the outbound conversion assigns Token, and
		/// the inbound conversion calls the constructor.
		/// </summary>
		public static implicit operator Manager.UserToken(SharedUserToken value)
		{
			if (value != null)
			{
				return new Manager.UserToken { Token = value._token };
			}

			return null;
		}

		public static implicit operator SharedUserToken(Manager.UserToken value)
		{
			if (value != null)
			{
				return new SharedUserToken(value.Token);
			}

			return null;
		}

		public static implicit operator Consent.UserToken(SharedUserToken value)
		{
			if (value != null)
			{
				return new Consent.UserToken { Token = value._token };
			}

			return null;
		}

		public static implicit operator SharedUserToken(Consent.UserToken value)
		{
			if (value != null)
			{
				return new SharedUserToken(value.Token);
			}

			return null;
		}

		public static implicit operator Communication.UserToken(SharedUserToken value)
		{
			if (value != null)
			{
				return new Communication.UserToken { Token = value._token };
			}

			return null;
		}

		public static implicit operator SharedUserToken(Communication.UserToken value)
		{
			if (value != null)
			{
				return new SharedUserToken(value.Token);
			}

			return null;
		}

		public static implicit operator FileStore.UserToken(SharedUserToken value)
		{
			if (value != null)
			{
				return new FileStore.UserToken { Token = value._token };
			}

			return null;
		}

		public static implicit operator SharedUserToken(FileStore.UserToken value)
		{
			if (value != null)
			{
				return new SharedUserToken(value.Token);
			}

			return null;
		}

		public static implicit operator GlobalAddressBook.UserToken(SharedUserToken value)
		{
			if (value != null)
			{
				return new GlobalAddressBook.UserToken { Token = value._token };
			}

			return null;
		}

		public static implicit operator SharedUserToken(GlobalAddressBook.UserToken value)
		{
			if (value != null)
			{
				return new SharedUserToken(value.Token);
			}

			return null;
		}

		public static implicit operator Emar.UserToken(SharedUserToken value)
		{
			if (value != null)
			{
				return new Emar.UserToken { Token = value._token };
			}

			return null;
		}

		public static implicit operator SharedUserToken(Emar.UserToken value)
		{
			if (value != null)
			{
				return new SharedUserToken(value.Token);
			}

			return null;
		}

		public static implicit operator Operation.UserToken(SharedUserToken value)
		{
			if (value != null)
			{
				return new Operation.UserToken { Token = value._token };
			}

			return null;
		}

		public static implicit operator SharedUserToken(Operation.UserToken value)
		{
			if (value != null)
			{
				return new SharedUserToken(value.Token);
			}

			return null;
		}

		public static implicit operator Configuration.UserToken(SharedUserToken value)
		{
			if (value != null)
			{
				return new Configuration.UserToken { Token = value._token };
			}

			return null;
		}

		public static implicit operator SharedUserToken(Configuration.UserToken value)
		{
			if (value != null)
			{
				return new SharedUserToken(value.Token);
			}

			return null;
		}

		public static implicit operator Document.UserToken(SharedUserToken value)
		{
			if (value != null)
			{
				return new Document.UserToken { Token = value._token };
			}

			return null;
		}

		/// <summary>
		/// A new service needs both an outbound and an inbound operator. No operator is shared
		/// across the namespaces, because each UserToken class is a distinct type.
		/// </summary>
		public static implicit operator SharedUserToken(Document.UserToken value)
		{
			if (value != null)
			{
				return new SharedUserToken(value.Token);
			}

			return null;
		}
	}
}
