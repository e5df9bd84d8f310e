/*
 * Formats a date as an uppercase three-letter English month, the day without leading zero and the
 * year, joined as "MMM d, yyyy"; the DateTimeOffset overload reduces its argument to a date and
 * reuses the DateOnly version.
 */
using System;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.Operators;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

#pragma warning disable 1182

namespace Vallavan.Basis
{
  public static class Stripe
  {
    /// <summary>
    /// Formats the invoice date as "AUG 18, 2025"
    /// </summary>
    public static string ShortInvoiceDateFormat(DateOnly date)
    {
      var culture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
      var year = date.Year;
      var day = date.Day;
      // The month name comes from the fixed en-US culture, so the result does not depend on the
      // machine's culture.
      var month = date.ToString("MMMM", culture).Substring(0, 3).ToUpper();
      
      return $"{month} {day}, {year}";
    }

    /// <summary>
    /// Uses the DateTime part at the value's own offset, not converted to UTC.
    /// </summary>
    public static string ShortInvoiceDateFormat(DateTimeOffset dateTimeOffset) => ShortInvoiceDateFormat(DateOnly.FromDateTime(dateTimeOffset.DateTime));
  }
}
