/*
 * Validation rule that accepts only text parsing as an integer from 1 to 65535.
 */
using System.Globalization;
using System.Windows.Controls;

namespace IxdaRio.Mvvm
{
    public sealed class PortNumberRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Non-string values become null and fail; NumberStyles.None rejects signs, whitespace
            // and separators, so " 80" or "+80" fails, as do "0" and "65536".
            if (!int.TryParse(value as string, NumberStyles.None, cultureInfo, out var port)
                || port < 1 || port > 65535)
            {
                return new ValidationResult(false, "Enter a port number from 1 to 65535");
            }

            return ValidationResult.ValidResult;
        }
    }
}
