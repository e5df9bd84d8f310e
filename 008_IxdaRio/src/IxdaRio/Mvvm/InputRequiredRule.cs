/*
 * Validation rule that rejects null, empty or whitespace-only input, judged by the value's
 * ToString text.
 */
using System.Globalization;
using System.Windows.Controls;

namespace IxdaRio.Mvvm
{
    public class InputRequiredRule : ValidationRule
    {
        public InputRequiredRule()
        {
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string valueAsString = "";
            // A null value, or a ToString returning null, is treated as empty text, so it fails; "
            // " fails too.
            if (value != null)
                valueAsString = value.ToString() ?? "";

            if (string.IsNullOrWhiteSpace(valueAsString))
                return new ValidationResult(false, "Please enter a value");
            else
                return new ValidationResult(true, null);
        }
    }
}
