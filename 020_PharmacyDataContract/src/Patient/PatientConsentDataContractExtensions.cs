/*
 * Answers consent questions about a patient's consent records and builds new consent records. The
 * array overloads pick records by consent form type or by form id and return true if any chosen
 * record passes a single-record check. The active, refused and stopped checks for a single record
 * all go through one private test of deletion, status and optional start and end dates, compared
 * as local calendar dates against today. Separate helpers test expiry by status or by end date,
 * and whether an end or reminder date falls within a given number of days ahead. A factory builds
 * a new verbal consent that lasts one year unless it is refused.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient.Enum;
using System;
using System.Linq;

namespace Pharmacy.DataContract.Patient
{
public static class PatientConsentDataContractExtensions
{        
    /// <summary>
    /// Records whose Form is null never match, so matching by type needs the form loaded. Status,
    /// deletion and dates are not checked here.
    /// </summary>
    public static bool Contains(this PatientConsentDataContract[] patientConsents, string consentType)
    {
        if (patientConsents == null)
            return false;

        return patientConsents.Any(pc => pc.Form != null && pc.Form.Type == consentType);
    }

    public static bool IsActive(this PatientConsentDataContract[] patientConsents, string consentType, bool validateStartDate, bool validateExpiryDate)
    {
        if (patientConsents == null)
            return false;

        return patientConsents.Any(pc => pc.Form != null && pc.Form.Type == consentType && pc.IsActive(validateStartDate, validateExpiryDate)); 
    }

    /// <summary>
    /// Matches on ConsentFormUniqueId instead of Form.Type, so it works when Form is not loaded.
    /// </summary>
    public static bool IsActive(this PatientConsentDataContract[] patientConsents, Guid consentFormUniqueId, bool validateStartDate, bool validateExpiryDate)
    {
        if (patientConsents == null)
            return false;

        return patientConsents.Any(pc => pc.ConsentFormUniqueId == consentFormUniqueId && pc.IsActive(validateStartDate, validateExpiryDate)); 
    }

    public static bool IsActive(this PatientConsentDataContract patientConsent, bool validateStartDate, bool validateExpiryDate)
    {
        if (patientConsent == null)
            return false;
        
        return patientConsent.IsActiveForState(PatientConsentStatus.Active, validateStartDate, validateExpiryDate);
    }

    public static bool IsRefused(this PatientConsentDataContract[] patientConsents, string consentType, bool validateStartDate, bool validateExpiryDate)
    {
        if (patientConsents == null)
            return false;

        return patientConsents.Any(pc => pc.Form != null && pc.Form.Type == consentType && pc.IsRefused(validateStartDate, validateExpiryDate)); 
    }

    /// <summary>
    /// True if any record for the form id is active or refused under the same date rules. A stopped
    /// or deleted record does not count.
    /// </summary>
    public static bool IsActiveOrRefused(this PatientConsentDataContract[] patientConsents, Guid consentFormUniqueId, bool validateStartDate, bool validateExpiryDate)
    {
        if (patientConsents == null)
            return false;

        return patientConsents.Any(pc => pc.ConsentFormUniqueId == consentFormUniqueId && (pc.IsActive(validateStartDate, validateExpiryDate) || pc.IsRefused(validateStartDate, validateExpiryDate))); 
    }

    /// <summary>
    /// There is no null check here; a null record reaches IsActiveForState, which returns false.
    /// </summary>
    public static bool IsRefused(this PatientConsentDataContract patientConsent, bool validateStartDate, bool validateExpiryDate)
    {
        return patientConsent.IsActiveForState(PatientConsentStatus.Refused, validateStartDate, validateExpiryDate); 
    }

    public static bool IsStopped(this PatientConsentDataContract[] patientConsents, string consentType, bool validateStartDate, bool validateExpiryDate)
    {
        if (patientConsents == null)
            return false;

        return patientConsents.Any(pc => pc.Form != null && pc.Form.Type == consentType && pc.IsStopped(validateStartDate, validateExpiryDate)); 
    }

    public static bool IsStopped(this PatientConsentDataContract patientConsent, bool validateStartDate, bool validateExpiryDate)
    {
        if (patientConsent == null)
            return false;

        return patientConsent.IsActiveForState(PatientConsentStatus.Stop, validateStartDate, validateExpiryDate); 
    }

    /// <summary>
    /// The status must equal the requested one exactly and Deleted must be unset. Each date check
    /// applies only when its flag is true. Both dates are converted to local time and cut to the
    /// day, so a consent that ends today still counts, and one that starts today counts from
    /// midnight. A null EndDate means no expiry.
    /// </summary>
    private static bool IsActiveForState(this PatientConsentDataContract patientConsent, PatientConsentStatus patientConsentStatus, bool validateStartDate, bool validateExpiryDate)
    {
        if (patientConsent == null)
            return false;

        if (!patientConsent.Deleted.HasValue && patientConsent.Status == patientConsentStatus)
            if (!validateStartDate || DateTime.Today >= patientConsent.StartDate.ToLocalTime().Date)
                if (!validateExpiryDate || !patientConsent.EndDate.HasValue || patientConsent.EndDate.Value.ToLocalTime().Date >= DateTime.Today)
                    return true;
    
        return false;
    }

    /// <summary>
    /// Looks only at deletion and status, not at dates, so a record past its EndDate still passes
    /// until its status becomes Expired or Revoke.
    /// </summary>
    public static bool IsNotExpired(this PatientConsentDataContract patientConsent)
    {
        if (patientConsent == null)
            return false;

        return !patientConsent.Deleted.HasValue && patientConsent.Status != PatientConsentStatus.Expired && patientConsent.Status != PatientConsentStatus.Revoke;
    }

    /// <summary>
    /// True only when EndDate is set and its local date is strictly before today. A consent ending
    /// today is not yet expired, which agrees with the end-date rule in IsActiveForState.
    /// </summary>
    public static bool IsEndDateExpired(this PatientConsentDataContract patientConsent)
    {
        if (patientConsent == null)
            return false;

        if (patientConsent.EndDate.HasValue)
            return patientConsent.EndDate.Value.ToLocalTime().Date < DateTime.Today;

        return false;
    }

    /// <summary>
    /// Counts a record only if it is active with the end date enforced and its end date falls in
    /// the window. A null or non-positive days value always gives false.
    /// </summary>
    public static bool IsExpiringSoonEndDate(this PatientConsentDataContract[] patientConsents, string consentType, bool validateStartDate, int? days)
    {
        if (patientConsents == null)
            return false;

        return patientConsents.Any(pc => pc.Form != null && pc.Form.Type == consentType && pc.IsActive(validateStartDate, true) && IsExpiringSoonEndDate(pc, days));
    }

    public static bool IsExpiringSoonEndDate(this PatientConsentDataContract patientConsent, int? days)
    {
        if (patientConsent == null || !patientConsent.EndDate.HasValue)
            return false;

        return IsExpiringSoon(patientConsent.EndDate.Value.ToLocalTime(), days);
    }

    public static bool IsExpiringSoonReminderDate(this PatientConsentDataContract patientConsent, int? days)
    {
        if (patientConsent == null || !patientConsent.ReminderDate.HasValue)
            return false;

        return IsExpiringSoon(patientConsent.ReminderDate.Value.ToLocalTime(), days);
    }

    /// <summary>
    /// True when today lies in the inclusive window that starts the given number of days before
    /// date and ends on date itself. Example: a date on day 20 with days 5 gives true from day 15
    /// through day 20, and false on day 14 and day 21.
    /// </summary>
    private static bool IsExpiringSoon(DateTime date, int? days)
    {
        if (!days.HasValue || days <= 0)
            return false;

        var today = DateTime.Now.Date;
        return today >= date.Date.AddDays(-days.Value) && today <= date.Date;
    }

    /// <summary>
    /// consentForm is dereferenced without a check, so it must not be null; healthProfessional is
    /// optional.
    /// </summary>
    public static PatientConsentDataContract CreatePatientConsent(ConsentFormDataContract consentForm, HealthProfessionalDataContract healthProfessional,
                                                                    bool isRefused)
    {                                                   
        var patientConsent = new PatientConsentDataContract { UniqueId = Guid.NewGuid() };   
        
        patientConsent.Status = isRefused ? PatientConsentStatus.Refused : PatientConsentStatus.Active;
        patientConsent.StartDate = DateTime.UtcNow;
        // A refused consent gets no end date, so it never expires by date. Otherwise it runs one
        // year from now, in UTC.
        patientConsent.EndDate = !isRefused ? DateTime.UtcNow.AddYears(1) : (DateTime?)null;

        // The reminder falls one month before the one-year end date, and is unset for a refused
        // consent.
        patientConsent.ReminderDate = !isRefused ? DateTime.UtcNow.AddYears(1).AddMonths(-1) : (DateTime?)null;
            
        patientConsent.ConsentFormUniqueId = consentForm.UniqueId;
        patientConsent.Form = consentForm;

        patientConsent.Method = Infrastructure.DataContract.Enum.ConsentFormMethod.Verbal;
        if (healthProfessional != null)
        {
            patientConsent.HealthProfessionalUniqueId = healthProfessional.UniqueId;
            patientConsent.HealthProfessional = healthProfessional;
        }

        return patientConsent;
    }
}
}
