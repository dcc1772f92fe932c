/*
 * Holds bilingual English and French strings read through Current for the UI culture; the first
 * two title and prompt the certificate selection dialog, the rest are printing texts.
 */
namespace Bilby.Resources;

public static class Global
{
  public static ResourceStringDataContract CertificateSelection = new("Certificate Selection",
    "Sélection du certificat");

  public static ResourceStringDataContract SelectUserCertificate = new(
    "Select the user certificate for signing:", "Sélectionnez le certificat d'utilisateur pour la signature:");

  public static ResourceStringDataContract ImpressionConfidentiel = new(
    "This document is confidential and intended for the named user only.",
    "Ce document est confidentiel et ne peut être consulté que par l’utilisateur qui y est mentionné.");

  /// <summary>
  /// {0} and {1} are composite format placeholders.
  /// </summary>
  public static ResourceStringDataContract ImprimeLePar =
    new("Printed on {0} by {1}", "Imprimé le {0} par {1}");

  /// <summary>
  /// Custom date formats: English uses a 12-hour clock with AM/PM, French a 24-hour clock.
  /// </summary>
  public static ResourceStringDataContract FormatJourDateHeure =
    new("dddd, MMMM d, yyyy - h:mm tt", "dddd, d MMMM yyyy - HH:mm");
}
