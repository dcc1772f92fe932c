namespace Syrafen.Shared.DSQ
{
    /// <summary>
    /// Délégué appelé lors d'une erreur
    /// </summary>
    /// <param name="args">Informations sur l'erreur</param>
    public delegate void OnErrorDelegate(OnErrorEventArgs args);

    /// <summary>
    /// Délégué demandant la signature d'une valeur
    /// </summary>
    /// <param name="valueToSign">Valeur à signer</param>
    /// <returns>Valeur signée</returns>
    public delegate string RequestSignatureDelegate(string valueToSign);
}
