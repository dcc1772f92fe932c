/*
 * Wraps the laboratory-result queries behind a certificate-based credential. LoadKey turns a PIN
 * into a DisCredential through UserCertificateManager, which finds the user's certificate and
 * produces a signature key; the result lands in actualDisCredential, and IsBilbyCredentialOk gates
 * every query. LoadLaboAsync and LoadLaboCumulAsync record the professional, office, patient and
 * product, build a DsqContext that carries the signature key, replace the patient with registry
 * data plus consent, and then query. RefreshLaboAsync replays the last recorded arguments.
 * LoadLaboReportAsync reuses the DsqContext built by the most recent load, so a load call must
 * come first.
 */
using Syrafen.Shared.DSQ;
using Syrafen.Shared.DSQ.BusinessObjects;
using Syrafen.Shared.DSQ.Labs;
using Syrafen.Shared.DSQ.Usagers;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Bilby.Data.DSQ.Syrafen.Shared.DSQ.Enum;
using Bilby.Data.ExternalSystem;
using Bilby.ExternalSystem;
using DsqPatient = Syrafen.Shared.DSQ.BusinessObjects.DsqPatient;

namespace Bilby;
public class BilbyObject
{
  /// <summary>
  /// Last arguments given to LoadLaboAsync or LoadLaboCumulAsync; RefreshLaboAsync passes them back
  /// to LoadLaboAsync.
  /// </summary>
  private DsqProfessionnel ContextProfessionnel;
  private DsqBureau ContextBureau;
  private DsqPatient ContextPatient;
  private DsqProduit ContextProduit;

  /// <summary>
  /// Becomes true on the first load call and is never reset, so RefreshLaboAsync returns null only
  /// before any load.
  /// </summary>
  private bool ContextValuesSet = false;

  /// <summary>
  /// Null until LoadKey succeeds, and set back to null when the certificate lookup is cancelled or
  /// the certificate is invalid.
  /// </summary>
  private DisCredential? actualDisCredential = null;
  /// <summary>
  /// Context from the latest load call, including the registry patient; LoadLaboReportAsync queries
  /// with it.
  /// </summary>
  private DsqContext actualDsqContext = null;

  public Action<String, String>? AddConsoleMessage { get; set; }

  public BilbyObject(ConfigurationDataContract configuration)
  {
    DsqSettings.SetDsqSettings(new DsqSettingsFromConfigurationDataContract(configuration));
  }

  /// <summary>
  /// Every public query returns null while this is false.
  /// </summary>
  public Boolean IsBilbyCredentialOk => actualDisCredential != null && actualDisCredential.HasValidUserCredentials;

  public void LoadKey(string patientExternalId, string certificateSerialNumber, string certificateIssuer, string disPin , nint mainWindowHandle)
  {
    // The PIN becomes the password, and this same object is filled with the user name, certificate
    // info and signature key by the manager.
    DisCredential disCredential = new DisCredential { UserPassword = disPin };
    
    try
    {
      UserCertificateManager userCertificateManager = new UserCertificateManager(patientExternalId, certificateSerialNumber, certificateIssuer, disCredential, mainWindowHandle);
      // The manager's constructor has already run one validation; cancelled means no certificate
      // was found or the selection dialog was dismissed.
      if (userCertificateManager.WasActionCancelled)
      {
        actualDisCredential = null;
        return;
      }
      // A failed first validation gets a second attempt, which can open the selection dialog
      // again.
      if (!userCertificateManager.IsCertificateValid)
        userCertificateManager.ValidateCertificateInformation();

      if (userCertificateManager.WasActionCancelled)
      {
        actualDisCredential = null;
        return;
      }

      // ActiveDisCredential is the object passed in, so this checks the PIN; ExecuteSignatureKey
      // also clears IsCertificateValid when signing fails, which the next test catches.
      if (userCertificateManager.IsCertificateValid && userCertificateManager.ActiveDisCredential.UserPassword != null)
      {
        userCertificateManager.ExecuteSignatureKey(disCredential);
      }
      if (!userCertificateManager.IsCertificateValid)
        disCredential = null;
    }
    catch (Exception )
    {
      // The exception is rethrown before the assignment below, so actualDisCredential keeps its
      // previous value.
      throw;
    }
    actualDisCredential = disCredential;
  }
  /// <summary>
  /// Requires a loaded credential with certificate info, which callers ensure through
  /// IsBilbyCredentialOk. When the registry returns no patient, the caller's patient stays in the
  /// context.
  /// </summary>
  private DsqContext RetrievePatientAndContext(DsqProfessionnel professionnel, DsqBureau bureau, DsqPatient patient, DsqProduit produit)
  {
    var context = new DsqContext(professionnel, bureau, patient, produit) { SignatureKey = actualDisCredential.CertificateInformation.SignatureKey };
    var pat = RegistreDesUsagers.ObtenirInfoUsager(context).ToDsqPatient();

    if (pat != null)
    {
      pat.Consentement = RegistreDesRefus.ObtenirConsentement(context);
      context.Patient = pat;
    }

    return context;

  }

  public async Task<DsqLaboratoryTestListResponse?> LoadLaboAsync(DsqProfessionnel professionnel, DsqBureau bureau, DsqPatient patient, DsqProduit produit,
    DateTime dateFrom, DateTime dateTo)
  {
    if (!IsBilbyCredentialOk)
      return null;
    try
    {
      // Recorded before the query, so RefreshLaboAsync repeats these arguments even when this call
      // fails.
      ContextProfessionnel = professionnel;
      ContextBureau = bureau;
      ContextPatient = patient;
      ContextProduit = produit;

      ContextValuesSet = true;

      actualDsqContext = RetrievePatientAndContext(ContextProfessionnel, ContextBureau, ContextPatient, ContextProduit);
      var laboratoryTestResults = await LaboratoryTestList.GetLaboratoryTestResultsAsync(actualDsqContext, 250, dateFrom, dateTo);
      var response = new DsqLaboratoryTestListResponse();
      // Null results give an empty response with no items, patient or consent text.
      if (laboratoryTestResults != null)
      {
        response.Items = laboratoryTestResults.Item.ToDsqLaboratoryTestList();
        response.QueryId = laboratoryTestResults.QueryId;
        response.TotalQuantity = laboratoryTestResults.TotalQuantity;
        response.RemainingQuantity = laboratoryTestResults.RemainingQuantity;
        response.CurrentQuantity = laboratoryTestResults.CurrentQuantity;
        response.Patient = actualDsqContext.Patient;
        response.ConsentText = actualDsqContext.Patient.Consentement.ConsentText();
      }

      return response;
    }
    catch (DsqException e)
    {
      return new DsqLaboratoryTestListResponse { ConsentText = e.Message };
    }
    catch (Exception e)
    {
      return new DsqLaboratoryTestListResponse { Exception = e };
    }
  }

  /// <summary>
  /// Same context as the last load, with new dates; a preceding LoadLaboCumulAsync also sets that
  /// context.
  /// </summary>
  public async Task<DsqLaboratoryTestListResponse?> RefreshLaboAsync(
   DateTime dateFrom, DateTime dateTo)
  {
    if (!ContextValuesSet)
    {
      return null;
    }
    else
    {
      return await LoadLaboAsync(ContextProfessionnel, ContextBureau, ContextPatient, ContextProduit, dateFrom, dateTo);
    }
  }

  /// <summary>
  /// Code, RootIdRequete and IdRequete of the chosen list entry identify the report; the patient is
  /// taken from the last load's context.
  /// </summary>
  public async Task<DsqLaboratoryTestReportResponse?> LoadLaboReportAsync(DsqLaboratoryTestList dsqLaboratoryTestList)
  {
    if (!IsBilbyCredentialOk || dsqLaboratoryTestList == null)
      return null;

    // Unlike the load methods, this call has no try/catch, so exceptions reach the caller.
    var laboratoryTestReports = await LaboratoryTestReports.GetLaboratoryTestReportsAsync(actualDsqContext, dsqLaboratoryTestList.Code, dsqLaboratoryTestList.RootIdRequete,
      dsqLaboratoryTestList.IdRequete);
    var response = new DsqLaboratoryTestReportResponse
    {
      Patient = actualDsqContext.Patient,
      LabTest = dsqLaboratoryTestList
    };

    // Report stays unset when the service returns nothing.
    if (laboratoryTestReports != null)
      response.Report = laboratoryTestReports.ToDsqLaboratoryTestReport();

    return response;
  }
  /// <summary>
  /// Overwrites the same recorded context as LoadLaboAsync, so a later RefreshLaboAsync runs the
  /// plain list query with these arguments.
  /// </summary>
  public async Task<DsqLaboratoryTestResultCumulResponse?> LoadLaboCumulAsync(DsqProfessionnel professionnel, DsqBureau bureau, DsqPatient patient, DsqProduit produit, 
    String orderTestCode, OrderTestCodeType orderTestCodeType, DateTime dateFrom, DateTime dateTo)
  {
    if (!IsBilbyCredentialOk)
      return null;

    DsqLaboratoryTestResultCumulResponse response;
    try
    {
      ContextProfessionnel = professionnel;
      ContextBureau = bureau;
      ContextPatient = patient;
      ContextProduit = produit;

      ContextValuesSet = true;

      actualDsqContext = RetrievePatientAndContext(ContextProfessionnel, ContextBureau, ContextPatient, ContextProduit);
      var laboratoryTestResultsCumul = await LaboratoryTestResultsCumul.GetLaboratoryTestResultsCumulAsync(actualDsqContext, 250, orderTestCode, orderTestCodeType, dateFrom, dateTo);

      response = new DsqLaboratoryTestResultCumulResponse();

      if (laboratoryTestResultsCumul != null)
        response.Items = laboratoryTestResultsCumul.Item.ToDsqLaboratoryTestList();
    }
    catch (Exception e)
    {
      // Every exception, including DsqException, ends up in Exception here, unlike LoadLaboAsync.
      response = new DsqLaboratoryTestResultCumulResponse { Exception = e };
    }

    return response;
  }
}
