using System;

namespace Infrastructure.Interface
{
  /// <summary>
  /// This is a plain interface, not a service contract, so it is called in process and carries no
  /// WCF fault contract.
  /// </summary>
  public interface ICyvivexClientStatsServiceProxy
  {
    /// <summary>
    /// The instance is keyed by the tenant name and workstation id pair, so unregistering must pass
    /// the same pair that was registered.
    /// </summary>
    void RegisterCyvivexInstance(string tenantName, Guid workstationId);
    /// <summary>
    /// Must be called with the same tenantName and workstationId that were passed to
    /// RegisterCyvivexInstance.
    /// </summary>
    void UnRegisterCyvivexInstance(string tenantName, Guid workstationId);
  }
}
