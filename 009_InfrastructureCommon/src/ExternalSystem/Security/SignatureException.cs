#region

using System;

#endregion

namespace Infrastructure.Common.ExternalSystem.Security
{

  ///<summary>
  ///Classe d'exception pour la signature.
  ///Cette classe hérite de la classe d'exception standard
  ///</summary>
  public sealed class SignatureException : System.Exception
  {
    /// <summary>
    /// Constructeur
    /// </summary>
    /// <param name="exception"> Exception </param>
    public SignatureException(string exception)
      : base(exception)
    {
    }
  }
}
