/*
 * A WCF authorization policy that completes the hand-off from PharmacyAuthenticationManager. It
 * reads the principal and security context from the incoming message properties, then publishes
 * them to the evaluation context and to the context provider.
 */
using System.Collections.Generic;
using System.IdentityModel.Policy;
using System.Security.Principal;
using System.ServiceModel;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Server.Services.Security
{
	public class PharmacyAuthorizationPolicy : IAuthorizationPolicy
	{
		#region Fields

		public string Id
		{
			get
			{
				// The type name serves as a fixed identifier.
				return typeof(PharmacyAuthorizationPolicy).Name;
			}
		}
		#endregion

		#region Methods

		public bool Evaluate(EvaluationContext evaluationContext, ref object state)
		{
			var principal = OperationContext.Current.IncomingMessageProperties["Principal"] as IPrincipal;

			var context = OperationContext.Current.IncomingMessageProperties[typeof(SecurityContextInstance).Name] as SecurityContextInstance;

			evaluationContext.Properties["Principal"] = principal;
			// Returning true below tells WCF that this policy needs no further evaluation passes.
			evaluationContext.Properties["Identities"] = new List<IIdentity>() { principal.Identity };

			SecurityContextProviderSection.Instance.GetProviderInstance().SetSecurityContextItem(context);
			return true;
		}
		#endregion

		#region Properties

		/// <summary>
		/// == System.IdentityModel.Claims.ClaimSet.System
		/// </summary>
		public System.IdentityModel.Claims.ClaimSet Issuer
		{
			get
			{
				// Claims are reported as issued by the system claim set.
				return System.IdentityModel.Claims.ClaimSet.System;
			}
		}
		#endregion
	}
}
