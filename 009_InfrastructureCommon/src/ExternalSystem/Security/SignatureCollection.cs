#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

#endregion

namespace Infrastructure.Common.ExternalSystem.Security
{
  ///<summary>
  ///Collection de signature
  ///</summary>
  public sealed class SignatureCollection
  {
    private readonly Collection<ISignature> _multiSignature = new Collection<ISignature>();
    private ISignature _currentSignature;
    private ISignature _originalSignature;

    /// <summary>
    /// Signature du document a signé
    /// </summary>
    public ISignature CurrentSignature
    {
      get { return _currentSignature; }
    }

    /// <summary>
    /// Signature du document original
    /// </summary>
    public ISignature OriginalSignature
    {
      get { return _originalSignature; }
    }

    /// <summary>
    /// Collection des signatures
    /// </summary>
    public ICollection<ISignature> MultiSignature
    {
      // This returns the internal collection itself, so items added through it bypass Add.
      get { return _multiSignature; }
    }

    /// <summary>
    /// Ajout d'une signature
    /// </summary>
    /// <param name="segment">Type de segement de la signature </param>
    /// <param name="signature">Signature</param>
    public void Add(SignatureSegment segment, ISignature signature)
    {
      // Current and Original hold one signature each, and adding again replaces the previous one,
      // null included. Multi accumulates in insertion order and keeps duplicates.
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
          // Only values outside the three handled cases reach this, e.g. an integer cast to
          // SignatureSegment.
          throw new System.Exception("Unknown segment signature type");
      }
    }
  }
}
