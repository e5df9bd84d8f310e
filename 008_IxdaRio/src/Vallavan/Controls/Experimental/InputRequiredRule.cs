/*
 * Validation rule that fails when a value's string form is empty or whitespace, returning a fixed
 * prompt message, and passes any other value.
 */
using System.Globalization;
using System.Windows.Controls;

namespace Vallavan.Controls.Experimental
{
    public sealed class InputRequiredRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A null value is treated as an empty string, so it fails validation.
            string stringValue = "";
            if (value is not null)
            {
                stringValue = value.ToString()!;
            }

            ValidationResult result = null!;

            if (string.IsNullOrWhiteSpace(stringValue))
            {
                result = new ValidationResult(false, "Please enter a value");
            }
            else
            {
                result = new ValidationResult(true, null);
            }

            return result;
        }
    }
}
