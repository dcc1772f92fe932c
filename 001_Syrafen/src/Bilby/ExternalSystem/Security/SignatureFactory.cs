/*
 * Defines a message-only exception for signature failures and a holder that keeps one current
 * signature, one original signature and any number of multi signatures, chosen by
 * SignatureSegment.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography.Pkcs;

namespace Bilby.ExternalSystem.Security;

public sealed class SignatureException : Exception
{
  public SignatureException(string exception) : base(exception)
  {
  }
}

public sealed class SignatureCollection
{
  private ISignature? _currentSignature;
  private ISignature? _originalSignature;

  public ISignature? CurrentSignature => _currentSignature;

  public ISignature? OriginalSignature => _originalSignature;

  public System.Collections.Generic.ICollection<ISignature> MultiSignature => _multiSignature;

  /// <summary>
  /// Current and Original replace any earlier value; Multi appends, keeping duplicates. An unknown
  /// segment value throws a plain Exception.
  /// </summary>
  public void Add(SignatureSegment segment, ISignature signature)
  {
    switch (segment)
    {
      case SignatureSegment.Current:
        _currentSignature = signature;
        break;
      case SignatureSegment.Original:
        _originalSignature = signature;
        break;
      case SignatureSegment.Multi:
        _multiSignature.Add(signature);
        break;
      default:
        throw new Exception("Unknown segment signature type");
    }
  }

  /// <summary>
  /// Exposed by MultiSignature as an ICollection, so callers can add or remove entries directly.
  /// </summary>
  private readonly System.Collections.ObjectModel.Collection<ISignature> _multiSignature = new();
}
