/*
 * Keeps one text per culture, keyed by culture name, where English and French write the en-CA and
 * fr-CA entries. Current maps the UI culture to French or English by its language prefix; any
 * other culture maps to the invariant culture and gets no entry. Reading gives the matching text
 * when present, otherwise the English or French text wrapped in braces to mark a fallback,
 * otherwise null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Bilby.Resources;

public class ResourceStringDataContract
{
  public const string EnglishCultureName = "en-CA";
  public const string FrenchCultureName = "fr-CA";

  /// <summary>
  /// Forces '/' as the date separator for English formatting.
  /// </summary>
  public static readonly CultureInfo CiEn = new("en-CA")
  {
    DateTimeFormat =
    {
      DateSeparator = "/"
    }
  };

  public static readonly CultureInfo CiFr = new("fr-CA");
  private Dictionary<string, string> _languages = new();

  /// <summary>
  /// Mutable and public; the English, French and culture-matching code reads these, so reassigning
  /// them changes the dictionary keys used.
  /// </summary>
  public static CultureInfo FrenchCultureInfo = CiFr;
  public static CultureInfo EnglishCultureInfo = CiEn;

  public ResourceStringDataContract()
  {
  }

  public ResourceStringDataContract(string english, string french)
  {
    English = english;
    French = french;
  }

  /// <summary>
  /// _languages is set at declaration, so this only matters if it became null.
  /// </summary>
  protected void CreateLanguagesArray()
  {
    if (_languages == null)
    {
      _languages = new Dictionary<string, string>();
    }
  }

  protected void SetLanguage(CultureInfo cultureInfo, string text)
  {
    CreateLanguagesArray();
    if (_languages.ContainsKey(cultureInfo.Name))
    {
      _languages[cultureInfo.Name] = text;
    }
    else
    {
      _languages.Add(cultureInfo.Name, text);
    }
  }

  public string? GetLanguage(CultureInfo cultureInfo)
  {
    CreateLanguagesArray();
    return _languages.ContainsKey(cultureInfo.Name) ? _languages[cultureInfo.Name] : null;
  }

  /// <summary>
  /// Values for cultures other than French or English are ignored.
  /// </summary>
  public void SetCurrentString(CultureInfo cultureInfo, string value)
  {
    CultureInfo currentCulture = GetCurrentCultureRegardlessCountry(cultureInfo, CultureInfo.InvariantCulture);
    if (!ReferenceEquals(currentCulture, CultureInfo.InvariantCulture))
    {
      SetLanguage(currentCulture, value);
    }
  }

  public string? GetCurrentString(CultureInfo cultureInfo)
  {
    CultureInfo currentCulture = GetCurrentCultureRegardlessCountry(cultureInfo, CultureInfo.InvariantCulture);
    if (!ReferenceEquals(currentCulture, CultureInfo.InvariantCulture))
    {
      String? currentLanguage = GetLanguage(currentCulture);
      if (!string.IsNullOrEmpty(currentLanguage))
      {
        return currentLanguage;
      }
    }

    // With UI culture de-DE, the invariant fallback gives "{ Certificate Selection }"; a French
    // culture with no French text gives the English text in braces.
    if (!string.IsNullOrEmpty(English))
    {
      return "{ " + English + " }";
    }

    if (!string.IsNullOrEmpty(French))
    {
      return "{ " + French + " }";
    }

    return null;
  }

  protected CultureInfo GetCurrentCultureRegardlessCountry(CultureInfo currentCultureInfo, CultureInfo fallBackCultureInfo)
  {
    // "fr-FR" starts with "fr" and maps to fr-CA, "en-US" maps to en-CA, and the invariant
    // culture's empty name matches neither.
    if (currentCultureInfo.Name.ToLower().StartsWith(FrenchCultureInfo.TwoLetterISOLanguageName))
    {
      return FrenchCultureInfo;
    }

    if (currentCultureInfo.Name.ToLower().StartsWith(EnglishCultureInfo.TwoLetterISOLanguageName))
    {
      return EnglishCultureInfo;
    }

    return fallBackCultureInfo;
  }

  public string? Current
  {
    get => GetCurrentString(CultureInfo.CurrentUICulture);
    set => SetCurrentString(CultureInfo.CurrentUICulture, value);
  }

  public string? French
  {
    get => GetLanguage(FrenchCultureInfo);
    set => SetLanguage(FrenchCultureInfo, value);
  }

  public string? English
  {
    get => GetLanguage(EnglishCultureInfo);
    set => SetLanguage(EnglishCultureInfo, value);
  }

  /// <summary>
  /// May return null or a braced fallback, as Current does.
  /// </summary>
  public override string ToString()
  {
    return Current;
  }
}
