/*
 * Provides extension and helper methods for dates and times: culture-dependent display formatting,
 * ISO and JavaScript output, parsing of times, timestamps and long formatted dates, day
 * arithmetic, rounding, and age calculations. Display patterns come from CultureInfos.Choose, so
 * the output follows whether the thread is French or English. Most formatting methods treat
 * DateTime.MinValue like a missing date. Overloads that take a culture name switch the thread
 * culture through CultureInfos and restore it in a finally block, so the switch lasts only for
 * that call on that thread.
 */
using System.Threading;
using System.Globalization;
using System.Linq;
using Syrafen.Shared.Common.Exceptions;
using Syrafen.Shared.Common.Validators;
using System;

namespace Syrafen.Shared.Common;

public static class DateExtension
{
   /// <summary>
   /// Tried in order by ParseDateTimeInvariantCulture, and the first culture that parses wins, so a
   /// string readable both ways is read the fr-CA way.
   /// </summary>
   private static readonly CultureInfo[] CultureInfosForParsing = { new CultureInfo("fr-CA"), new CultureInfo("en-CA") };

   /// <summary>
   /// Throws for a null date instead of returning a default. ToLocalTime treats a value of
   /// Unspecified kind as UTC.
   /// </summary>
   public static DateTime FromGmtToLocal(this DateTime? ndt)
   {
      if (ndt.HasValue == false)
         throw new NullReferenceException("This method is not to be used with null dates");
      return ndt.Value.ToLocalTime();
   }

   /// <summary>
   /// Null gives an empty string; otherwise the long date pattern of the current culture is used.
   /// </summary>
   public static string Format(this DateTime? d)
   {
      if (d.HasValue == false)
         return String.Empty;
      else
         return Format(d.Value);
   }

   /// <summary>
   /// MinValue is treated as "no date" and gives an empty string.
   /// </summary>
   public static string Format(this DateTime d)
   {
      if (d == DateTime.MinValue)
         return String.Empty;
      else
         return Format(d, LongDateFormat);
   }

   public static string Format(this DateTime? d, bool includeTime)
   {
      if (d.HasValue == false)
         return String.Empty;
      else
         return Format(d.Value, includeTime);
   }

   /// <summary>
   /// The time is shown only when includeTime is set and the value is not exactly midnight; a
   /// midnight value falls back to the date-only pattern.
   /// </summary>
   public static string Format(this DateTime d, bool includeTime)
   {
      if (d == DateTime.MinValue)
         return String.Empty;
      else if (includeTime && d.ContainsHour())
      {
         return Format(d, LongDateTimeFormat);
      }
      else
         return Format(d, LongDateFormat);
   }

   public static string Format(this DateTime? d, string format)
   {
      if (d.HasValue == false)
         return String.Empty;
      else
         return Format(d.Value, format);
   }

   /// <summary>
   /// Uses the current thread culture's DateTimeFormat, so month names and AM/PM designators follow
   /// whichever culture is active.
   /// </summary>
   public static string Format(this DateTime d, string format)
   {
      if (d == DateTime.MinValue)
         return String.Empty;
      else
         return d.ToString(format, System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat);
   }

   /// <summary>
   /// MinValue gives an empty string but null gives null here, whereas the other nullable overloads
   /// return an empty string for null.
   /// </summary>
   public static string Format(this DateTime? d, string format, string cultureName)
   {
      if (d == DateTime.MinValue)
         return String.Empty;
      else if (d.HasValue)
         return d.Value.Format(format, cultureName);
      return null;
   }

   /// <summary>
   /// Saves the current language, switches to cultureName, formats, then restores in finally. The
   /// restore goes through the CultureInfos setter, so a saved "FR" is set back as "fr-CA".
   /// </summary>
   public static string Format(this DateTime d, string format, string cultureName)
   {
      string currentCulture = CultureInfos.CurrentCulture;

      try
      {
         CultureInfos.CurrentCulture = cultureName;
         return d.Format(format);
      }
      finally
      {
         CultureInfos.CurrentCulture = currentCulture;
      }
   }

   public static string LongDateFormat
   {
      // French puts the day first, English the month first, e.g. "d MMMM yyyy" versus "MMMM d,
      // yyyy".
      get { return CultureInfos.Choose("d MMMM yyyy", "MMMM d, yyyy"); }
   }

   public static string LongDateTimeFormat
   {
      // The single quotes around " à " and " at " keep those words from being read as format
      // specifiers.
      get { return LongDateFormat + CultureInfos.Choose("' à '", "' at '") + TimeFormat; }
   }

   public static string ShortDateFormat
   {
      get { return CultureInfos.Choose("d MMM yyyy", "MMM d, yyyy"); }
   }

   public static string TimeFormat
   {
      // French uses a 24-hour clock such as "14h05"; English uses a 12-hour clock with a literal h
      // and AM/PM, such as "2h05 PM".
      get { return CultureInfos.Choose("H'h'mm", "h'h'mm tt"); }
   }

   public static string ToLongDateTimeFormat(this DateTime? d)
   {
      return d.Format(LongDateTimeFormat);
   }

   public static string ToLongDateTimeFormat(this DateTime d)
   {
      return d.Format(LongDateTimeFormat);
   }

   public static string ToISO(this DateTime? d)
   {
      if (d.HasValue == false)
         return null;
      else
         return ToISO(d.Value);
   }

   /// <summary>
   /// MinValue gives null; the time part is appended only when the value is not exactly midnight.
   /// </summary>
   public static string ToISO(this DateTime d)
   {
      if (d == DateTime.MinValue)
         return null;
      return ToISO(d, d.ContainsHour());
   }

   /// <summary>
   /// Formats through Format, so the current culture's DateTimeFormat is applied to these fixed
   /// numeric patterns.
   /// </summary>
   public static string ToISO(this DateTime d, bool includeTime)
   {
      if(includeTime)
         return Format(d, "yyyy-MM-dd HH:mm:ss");
      return Format(d, "yyyy-MM-dd");
   }

   public static string ToJSON(this DateTime? d)
   {
      if (d.HasValue == false)
         return "null";
      else
         return ToJSON(d.Value);
   }

   /// <summary>
   /// Builds a JavaScript Date constructor expression, not a JSON value. The month is lowered by
   /// one because JavaScript months count from 0, so December becomes 11. Null and MinValue give
   /// the literal text null.
   /// </summary>
   public static string ToJSON(this DateTime d)
   {
      if (d == DateTime.MinValue)
         return "null";
      if (d.ContainsHour())
      {
         return String.Format("new Date({0}, {1}, {2}, {3}, {4})", d.Year, d.Month - 1, d.Day, d.Hour, d.Minute);
      }
      else
         return String.Format("new Date({0}, {1}, {2})", d.Year, d.Month - 1, d.Day);
   }

   /// <summary>
   /// Accepts "HH:mm" (5 characters) or "HH:mm:ss" (8 characters) and reads the digits by fixed
   /// position, whatever the separator. Any other length adds nothing, and non-numeric digits make
   /// Convert.ToInt32 throw. Example: "09:30" adds 9 hours and 30 minutes.
   /// </summary>
   public static DateTime AddTime(this DateTime d, string isoTime)
   {
      int hours = 0;
      int minutes = 0;
      int seconds = 0;
      if (String.IsNullOrEmpty(isoTime))
      {
         return d;
      }
      if (isoTime.Length == 5)
      {
         hours = System.Convert.ToInt32(isoTime.Substring(0, 2));
         minutes = System.Convert.ToInt32(isoTime.Substring(3, 2));
      }
      else if (isoTime.Length == 8)
      {
         hours = System.Convert.ToInt32(isoTime.Substring(0, 2));
         minutes = System.Convert.ToInt32(isoTime.Substring(3, 2));
         seconds = System.Convert.ToInt32(isoTime.Substring(6, 2));
      }
      return d.AddHours(hours).AddMinutes(minutes).AddSeconds(seconds);
   }

   /// <summary>
   /// Accepts "Hmm" or "HHmm" with no separator, or hours and minutes split by ':', '.' or 'h'.
   /// Example: "930" is padded to "0930", giving 9:30; "14h05" splits into 14 and 5. Hours must be
   /// 0 to 23 and minutes 0 to 59.
   /// </summary>
   public static TimeSpan ParseTime(string time)
   {
      if (string.IsNullOrEmpty(time))
         return TimeSpan.Zero;
      try
      {
         int ihours = 0;
         int iminutes = 0;

         string[] parts = time.Split(':', '.', 'h');
         if (parts.Length == 1)
         {
            string sHour = parts.First();
            if (sHour.Length < 3 || sHour.Length > 4)
               throw new FormatException("Messages.parsetime_err_hour_format");
            if (sHour.Length == 3)
               sHour = "0" + sHour;
            ihours = sHour.Substring(0, 2).AsInt32();
            iminutes = sHour.Substring(2, 2).AsInt32();
         }
         else if (parts.Length == 2)
         {
            ihours = parts[0].AsInt32();
            iminutes = parts[1].AsInt32();
         }
         if (ihours < 0 || ihours > 23)
            throw new FormatException("Messages.parsetime_err_hour");
         if (iminutes < 0 || iminutes > 59)
            throw new FormatException("Messages.parsetime_err_minute");
         return new TimeSpan(ihours, iminutes, 0);
      }
      catch(Exception ex)
      {
         // Any exception raised in the block, including the range checks above, is wrapped in
         // InvalidTimeException along with the original input.
         throw new InvalidTimeException(time, null, ex);
      }
   }

   /// <summary>
   /// True when the hour, minute or second is non-zero. Milliseconds are ignored, so midnight plus
   /// a few milliseconds counts as date-only. The formatting and ToISO/ToJSON methods use this to
   /// decide whether to print the time.
   /// </summary>
   public static bool ContainsHour(this DateTime d)
   {
      return d.Hour != 0 || d.Minute != 0 || d.Second != 0;
   }

   /// <summary>
   /// Gets the value of the last day of the DateTime
   /// </summary>
   public static int LastDayOfMonth(this DateTime d)
   {
      return DateTime.DaysInMonth(d.Year, d.Month);
   }

   public static DateTime BeginOfDay(this DateTime d)
   {
      return d.Date.Add(new TimeSpan(0,0,0));
   }

   public static DateTime EndOfDay(this DateTime d)
   {
      // Gives the last whole second of the day, 23:59:59; fractions of that final second are not
      // covered.
      return d.Date.Add(new TimeSpan(23,59,59));
   }

   /// <summary>
   /// Walks back one day at a time and returns d itself when it already falls on the requested
   /// weekday; the time of day is kept.
   /// </summary>
   public static DateTime PreviousDay(this DateTime d, DayOfWeek dayOfWeek)
   {
      while (d.DayOfWeek != dayOfWeek)
      {
         d = d.AddDays(-1);
      }
      return d;
   }

   /// <summary>
   /// Retrieves the month name corresponding to the month number - according to the thread's current culture.
   /// </summary>
   /// <param name="monthNumber">The month number: 1=January, 2=February, etc.</param>
   public static string GetMonthName(int monthNumber)
   {
      // MonthNames is zero-based, hence the minus one; a number outside 1 to 12 (or 1 to 13 for
      // the array's extra slot) indexes outside the names.
      return System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.MonthNames[monthNumber - 1];
   }

   /// <summary>
   /// Retrieves the month name corresponding to the month number - according to a given culture.
   /// </summary>
   /// <param name="monthNumber">The month number: 1=January, 2=February, etc.</param>
   public static string GetMonthName(int monthNumber, string cultureName)
   {
      // Uses the same save, switch and restore pattern as Format with a culture name; the restore
      // sets back the two-letter language plus "-CA".
      string currentCulture = CultureInfos.CurrentCulture;
      try
      {
         CultureInfos.CurrentCulture = cultureName;
         return GetMonthName(monthNumber);
      }
      finally
      {
         CultureInfos.CurrentCulture = currentCulture;
      }
   }

   /// <summary>
   /// Retrieves the abbreviated month name corresponding to the month number - according to the thread's current culture.
   /// </summary>
   /// <param name="monthNumber">The month number: 1=January, 2=February, etc.</param>
   public static string GetAbbreviatedMonthName(int monthNumber)
   {
      return System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames[monthNumber - 1];
   }

   /// <summary>
   /// Retrieves the abbreviated month name corresponding to the month number - according to a given culture.
   /// </summary>
   /// <param name="monthNumber">The month number: 1=January, 2=February, etc.</param>
   public static string GetAbbreviatedMonthName(int monthNumber, string cultureName)
   {
      string currentCulture = CultureInfos.CurrentCulture;
      try
      {
         CultureInfos.CurrentCulture = cultureName;
         return GetAbbreviatedMonthName(monthNumber);
      }
      finally
      {
         CultureInfos.CurrentCulture = currentCulture;
      }
   }

   // Day
   /// <summary>
   /// Retrieves the day name corresponding to the day number (starting with Sunday) - according to the thread's current culture.
   /// </summary>
   /// <param name="dayNumber">The day number: 1=Sunday, 2=Monday, etc.</param>
   public static string GetDayName(int dayNumber)
   {
      return System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.DayNames[dayNumber - 1];
   }

   /// <summary>
   /// Retrieves the day name corresponding to the day number (starting with Sunday) - according to a given culture.
   /// </summary>
   /// <param name="dayNumber">The day number: 1=Sunday, 2=Monday, etc.</param>
   public static string GetDayName(int dayNumber, string cultureName)
   {
      string currentCulture = CultureInfos.CurrentCulture;
      try
      {
         CultureInfos.CurrentCulture = cultureName;
         return GetDayName(dayNumber);
      }
      finally
      {
         CultureInfos.CurrentCulture = currentCulture;
      }
   }

   /// <summary>
   /// Retrieves the abbreviated day name corresponding to the day number (starting with Sunday) - according to the thread's current culture.
   /// </summary>
   /// <param name="dayNumber">The day number: 1=Sunday, 2=Monday, etc.</param>
   public static string GetAbbreviatedDayName(int dayNumber)
   {
      return System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.AbbreviatedDayNames[dayNumber - 1];
   }

   /// <summary>
   /// Retrieves the abbreviated day name corresponding to the day number (starting with Sunday) - according to a given culture.
   /// </summary>
   /// <param name="dayNumber">The day number: 1=Sunday, 2=Monday, etc.</param>
   public static string GetAbbreviatedDayName(int dayNumber, string cultureName)
   {
      string currentCulture = CultureInfos.CurrentCulture;
      try
      {
         CultureInfos.CurrentCulture = cultureName;
         return GetAbbreviatedDayName(dayNumber);
      }
      finally
      {
         CultureInfos.CurrentCulture = currentCulture;
      }
   }

   /// <summary>
   /// The earliest value SQL Server's datetime type can store.
   /// </summary>
   public static DateTime MinSqlValue
   {
      get { return new DateTime(1753, 1, 1); }
   }

   /// <summary>
   /// Tries fr-CA and then en-CA, reading strings without a zone as local time, and throws a plain
   /// Exception when neither culture parses.
   /// </summary>
   public static DateTime ParseDateTimeInvariantCulture(this string dateTimeAsString)
   {
      foreach (CultureInfo culture in CultureInfosForParsing)
      {
         if (DateTime.TryParse(dateTimeAsString, culture, DateTimeStyles.AssumeLocal, out var result))
            return result;
      }
      throw new Exception("Impossible to parse date: " + dateTimeAsString);
   }

   public static DateTime Max(DateTime d1, DateTime d2)
   {
      return d1 > d2 ? d1 : d2;
   }

   public static DateTime Min(DateTime d1, DateTime d2)
   {
      return d1 < d2 ? d1 : d2;
   }

   /// <summary>
   /// Divides the ticks by the interval as a decimal, rounds to a whole count of intervals with the
   /// given midpoint rule, and multiplies back. Example: 7 minutes 30 seconds to a 15-minute
   /// interval is 0.5 intervals; ToEven gives 0, and AwayFromZero gives 15 minutes.
   /// </summary>
   public static TimeSpan Round(this TimeSpan time, TimeSpan roundingInterval, MidpointRounding roundingType)
   {
      return new TimeSpan(
          Convert.ToInt64(Math.Round(
              time.Ticks / (decimal)roundingInterval.Ticks, roundingType))
              * roundingInterval.Ticks);
   }

   public static TimeSpan Round(this TimeSpan time, TimeSpan roundingInterval)
   {
      return Round(time, roundingInterval, MidpointRounding.ToEven);
   }

   /// <summary>
   /// Rounds the ticks counted from DateTime.MinValue, so intervals that divide a day land on clock
   /// boundaries. With 15 minutes and the ToEven default, 10:07 gives 10:00 and 10:08 gives 10:15.
   /// </summary>
   public static DateTime Round(this DateTime datetime, TimeSpan roundingInterval)
   {
      return new DateTime((datetime - DateTime.MinValue).Round(roundingInterval).Ticks);
   }

   public static int Age(this DateTime dateRef)
   {
      return dateRef.AgeAtDate(DateTime.Now);
   }

   /// <summary>
   /// Counts whole years: it subtracts the years, then takes one off if the anniversary has not yet
   /// come in atDate's year. Example: born on the 20th and checked on the 10th of the same month 30
   /// years later gives 30 - 1 = 29. A MinValue or later reference date gives 0.
   /// </summary>
   public static int AgeAtDate(this DateTime dateRef, DateTime atDate)
   {
      if (dateRef == DateTime.MinValue || dateRef > atDate)
      {
         return 0;
      }
      int age = atDate.Year - dateRef.Year;
      if (dateRef.Date > atDate.AddYears(-age))
         age--;
      return age;
   }

   public static int AgeInDays(this DateTime dateRef)
   {
      return dateRef.AgeInDaysAtDate(DateTime.Now);
   }

   /// <summary>
   /// Subtract gives a TimeSpan whose Days drops partial days, so 36 hours gives 1.
   /// </summary>
   public static int AgeInDaysAtDate(this DateTime dateRef, DateTime atDate)
   {
      if (dateRef == DateTime.MinValue || dateRef > atDate)
      {
         return 0;
      }
      return atDate.Subtract(dateRef).Days;
   }

   /// <summary>
   /// Builds text such as "2 years, 3 months". Years and months appear when non-zero; days appear
   /// only when under one year. Example: 0 years, 1 month and 4 days in French gives "1 mois, 4
   /// jours". Equal dates give an empty string.
   /// </summary>
   public static string AgeAuAsString(this DateTime dateRef, DateTime atDate)
   {
      if (dateRef == DateTime.MinValue || dateRef > atDate)
      {
         return CultureInfos.Choose("N/D", "N/A");
      }

      int years, months, days;
      CalculateAge(dateRef, atDate, out years, out months, out days);

      string age = "";
      if (years > 0)
      {
         if (years == 1)
         {
            age = age + years.ToString() + " " + CultureInfos.Choose("an", "year");
         }
         else
         {
            age = age + years.ToString() + " " + CultureInfos.Choose("ans", "years");
         }
      }

      if (months > 0)
      {
         if (age != "")
            age += ", ";
         if (months == 1)
         {
            age = age + months.ToString() + " " + CultureInfos.Choose("mois", "month");
         }
         else
         {
            age = age + months.ToString() + " " + CultureInfos.Choose("mois", "months");
         }
      }

      if (years == 0 && days > 0)
      {
         if (age != "")
            age += ", ";
         if (days == 1)
         {
            age = age + days.ToString() + " " + CultureInfos.Choose("jour", "day");
         }
         else
         {
            age = age + days.ToString() + " " + CultureInfos.Choose("jours", "days");
         }
      }

      return age;
   }

   public static string AgeAsStringShort(this DateTime dateRef)
   {
      return dateRef.AgeAsStringShort(DateTime.Now);
   }

   /// <summary>
   /// Gives total whole months with the days dropped, e.g. 2 years and 5 months gives 29.
   /// </summary>
   public static int CalculateAgeInMonths(this DateTime dateRef, DateTime atDate)
   {
      int years, months, days;
      CalculateAge(dateRef, atDate, out years, out months, out days);
      return years * 12 + months;
   }

   /// <summary>
   /// Counts calendar months, taking one off when atDate's day of month is earlier than dateRef's,
   /// and borrows 12 months from the years when negative. Days are what remains after adding those
   /// months back to dateRef. Example: January 20 to April 10 of the same year gives months 3,
   /// lowered to 2 because 10 &lt; 20, years 0, and the 21 days from March 20 to April 10.
   /// </summary>
   public static void CalculateAge(this DateTime dateRef, DateTime atDate, out int years, out int months, out int days)
   {
      months = atDate.Month - dateRef.Month;
      years = atDate.Year - dateRef.Year;

      // Months
      if (atDate.Day < dateRef.Day)
      {
         months = months - 1;
      }
      if (months < 0)
      {
         years = years - 1;
         months = months + 12;
      }

      days = (atDate - dateRef.AddMonths((years * 12) + months)).Days;
   }

   /// <summary>
   /// Three years or more shows years ("5y" or "5a"). One month up to three years shows total
   /// months ("30m"). Anything shorter shows days ("12d" or "12j").
   /// </summary>
   public static string AgeAsStringShort(this DateTime dateRef, DateTime atDate)
   {
      if (dateRef == DateTime.MinValue || dateRef > atDate)
      {
         return CultureInfos.Choose("N/D", "N/A");
      }

      int years, months, days;
      CalculateAge(dateRef, atDate, out years, out months, out days);

      string age;
      if (years >= 3)
      {
         age = years.ToString() + CultureInfos.Choose("a", "y");
      }
      else if (years > 0 || months >= 1)
      {
         age = (years * 12 + months).ToString() + "m";
      }
      else
      {
         age = days.ToString() + CultureInfos.Choose("j", "d");
      }

      return age;
   }

   /// <summary>
   /// Uses the same thresholds as AgeAsStringShort but spells the units out; 0 or 1 day uses the
   /// singular word.
   /// </summary>
   public static string AgeAsStringFull(this DateTime dateRef, DateTime atDate)
   {
      if (dateRef == DateTime.MinValue || dateRef > atDate)
      {
         return CultureInfos.Choose("N/D", "N/A");
      }

      int years, months, days;
      CalculateAge(dateRef, atDate, out years, out months, out days);

      string age;
      if (years >= 3)
      {
         age = years.ToString() + " " + CultureInfos.Choose("ans", "years");
      }
      else if (years > 0 || months >= 1)
      {
         int tmonths = years * 12 + months;
         if (tmonths == 1)
         {
            age = tmonths.ToString() + " " + CultureInfos.Choose("mois", "month");
         }
         else
         {
            age = tmonths.ToString() + " " + CultureInfos.Choose("mois", "months");
         }
      }
      else
      {
         if (days <= 1)
         {
            age = days.ToString() + " " + CultureInfos.Choose("jour", "day");
         }
         else
         {
            age = days.ToString() + " " + CultureInfos.Choose("jours", "days");
         }
      }

      return age;
   }

   public static string AgeAsString(this DateTime dateRef)
   {
      return dateRef.AgeAuAsString(DateTime.Now);
   }

   /// <summary>
   /// Reads yyyyMMdd, yyyyMMddHHmm or yyyyMMddHHmmss by fixed positions. Empty input, or a string
   /// holding just two double-quote characters, gives MinValue. Any non-digit or any other length
   /// throws ArgumentException. Out-of-range parts such as month 13 make the DateTime constructor
   /// throw.
   /// </summary>
   public static DateTime ParseTimeStamp(this string timeStamp)
   {
      if (String.IsNullOrEmpty(timeStamp))
      {
         return DateTime.MinValue;
      }
      if (timeStamp == "\"\"")
         return DateTime.MinValue;
      if (timeStamp.Any(t => !Char.IsDigit(t)))
         throw new ArgumentException("Time stamp must be numerical (8 ou 12 or 14 digits long");
      if (timeStamp.Length == 8)
      {
         return new DateTime((timeStamp.Substring(0, 4)).AsInt32(), (timeStamp.Substring(4, 2)).AsInt32(), (timeStamp.Substring(6, 2)).AsInt32());
      }
      else if (timeStamp.Length == 12)
      {
         return new DateTime((timeStamp.Substring(0, 4)).AsInt32(), (timeStamp.Substring(4, 2)).AsInt32(), (timeStamp.Substring(6, 2)).AsInt32(),
            (timeStamp.Substring(8, 2)).AsInt32(), (timeStamp.Substring(10, 2)).AsInt32(), 0);
      }
      else if (timeStamp.Length == 14)
      {
         return new DateTime((timeStamp.Substring(0, 4)).AsInt32(), (timeStamp.Substring(4, 2)).AsInt32(), (timeStamp.Substring(6, 2)).AsInt32(),
            (timeStamp.Substring(8, 2)).AsInt32(), (timeStamp.Substring(10, 2)).AsInt32(), (timeStamp.Substring(12, 2)).AsInt32());
      }
      throw new ArgumentException("Time stamp must be numerical (8 or 14 digits long)");
   }

   /// <summary>
   /// Tries the general AsDateTime conversion first. When that throws, the value is cast to string
   /// and matched against LongDateTimeFormat, then LongDateFormat; the null provider means the
   /// current culture. ParseExact throws if neither pattern matches. The optional validator is
   /// handed the parsed value and run afterwards.
   /// </summary>
   public static DateTime ParseLongDateTime(this object formattedDateTime, DateValidator validator = null)
   {
      DateTime result;
      try
      {
         result = formattedDateTime.AsDateTime();
      }
      catch
      {
         if (!DateTime.TryParseExact((string)formattedDateTime, LongDateTimeFormat, null, System.Globalization.DateTimeStyles.None, out result))
         {
            result = DateTime.ParseExact((string)formattedDateTime, LongDateFormat, null);
         }
      }

      if(validator != null)
      {
         validator.Value = result;
         validator.Validate();
      }

      return result;
   }

   /// <summary>
   /// Snaps a time to a block of agendaBlocMinute minutes and clears the seconds; a zero block size
   /// throws DivideByZeroException. Without roundInFuture it moves down, so 10:17 with 15-minute
   /// blocks gives 10:15. With roundInFuture it moves to the next boundary, even from an exact one,
   /// and skips one more block when that boundary is 30 seconds or less away: 10:17 gives 10:30,
   /// and 10:29:45 gives 10:45.
   /// </summary>
   public static DateTime FixMinutes(this DateTime date, int agendaBlocMinute, bool roundInFuture = false)
   {
      int minuteOffset = date.Minute % agendaBlocMinute;
      if (minuteOffset > 0 || roundInFuture)
      {
         if(roundInFuture)
         {
            DateTime nextSlot = date.AddMinutes(agendaBlocMinute - minuteOffset);
            nextSlot = new DateTime(nextSlot.Year, nextSlot.Month, nextSlot.Day, nextSlot.Hour, nextSlot.Minute, 0);
            if (nextSlot.Subtract(date).TotalSeconds <= 30)
            {
               date = nextSlot.AddMinutes(agendaBlocMinute);
            }
            else
            {
               date = nextSlot;
            }
         }
         else
         {
            date = date.AddMinutes(-minuteOffset);
         }
      }
      return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
   }

   /// <summary>
   /// Always moves forward at least one day, so asking for the same weekday returns the date one
   /// week later. Example: from a Friday (5) to Monday (1), target becomes 8 and 3 days are added.
   /// </summary>
   public static DateTime Next(this DateTime from, DayOfWeek dayOfWeek)
   {
      int start = (int)from.DayOfWeek;
      int target = (int)dayOfWeek;

      if (target <= start)
         target += 7;

      return from.AddDays(target - start);
   }
}
