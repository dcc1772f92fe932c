/*
 * Reads and switches the current thread's culture, and picks between a French and an English value
 * based on it. The setter changes both the formatting culture and the UI culture of the calling
 * thread only. The Choose helpers compare against the upper-case two-letter language code that the
 * getter returns.
 */
using System;

namespace Syrafen.Shared.Common;

public static class CultureInfos
{
   public static string CurrentCulture
   {
      get
      {
         return System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToUpper();
      }
      set
      {
         // A bare language code such as "fr" is widened to "fr-CA" before the specific culture is
         // created.
         if(value.Length == 2)
            value += "-CA";
         System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(value);
         System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
      }
   }

   public static string CurrentCultureIso()
   {
      return System.Threading.Thread.CurrentThread.CurrentCulture.ToString();
   }

   public static string Choose(string fr, string en)
   {
      switch (CurrentCulture)
      {
         case "FR":
            return fr;
         case "EN":
            return en;
         default:
            // Any language other than French or English yields a visible marker such as "??DE??"
            // instead of either text.
            return "??" + CurrentCulture + "??";
      }
   }

   public static object Choose(object fr, object en)
   {
      switch (CurrentCulture)
      {
         case "FR":
            return fr;
         case "EN":
            return en;
         default:
            return null;
      }
   }

   public static string ChooseOrDefault(string fr, string en)
   {
      switch (CurrentCulture)
      {
         case "FR":
            // Falls back to the other language's value when the preferred one is null.
            return fr ?? en;
         case "EN":
            return en ?? fr;
         default:
            return "??" + CurrentCulture + "??";
      }
   }
}
