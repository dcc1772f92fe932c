/*
 * Writes a session token cookie for a principal, or deletes that cookie, through the WIF session
 * authentication module.
 */
using System.IdentityModel.Services;
using System.Security.Claims;

namespace Infrastructure.Server.Services.Security
{
	public static class IdentityPersistance
	{
		public static void Persist(ClaimsPrincipal principal, bool byReference)
		{
			Persist(FederatedAuthentication.SessionAuthenticationModule, principal, byReference);
		}

		public static void Persist(SessionAuthenticationModule sessionAuthenticationModule, ClaimsPrincipal principal, bool byReference)
		{
			// A null principal falls back to the principal of the current context's session token;
			// byReference chooses reference mode instead of storing the full token in the cookie.
			var sessionSecurityToken = new System.IdentityModel.Tokens.SessionSecurityToken(principal ?? FederatedAuthentication.SessionAuthenticationModule.ContextSessionSecurityToken.ClaimsPrincipal)
											{
												IsReferenceMode = byReference
											};

			sessionAuthenticationModule.WriteSessionTokenToCookie(sessionSecurityToken);
		}

		public static void Delete()
		{
			FederatedAuthentication.SessionAuthenticationModule.DeleteSessionTokenCookie();
		}
	}
}
