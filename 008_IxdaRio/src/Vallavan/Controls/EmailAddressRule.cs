using System.Globalization;
using System.Windows.Controls;
using System.Net.Mail;

namespace Vallavan.Controls;
public class EmailAddressRule : ValidationRule
{
    public EmailAddressRule()
    {
    }


    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {

        // True when the input is blank or parses as a mail address; null or unparseable input
        // leaves it false.
        bool containsWhiteSpace = false;

        MailAddress? address = null;
       // A null value skips both checks and is rejected.
       if (value is not null)
        {
            if (string.IsNullOrWhiteSpace(value?.ToString()))
            {
                containsWhiteSpace = true;
            } else
            {
                containsWhiteSpace = MailAddress.TryCreate(value?.ToString(), out address);
            }
        }

        ValidationResult validationResult = new ValidationResult(true,null);

        if (!containsWhiteSpace)
        {
      
                validationResult = new ValidationResult(false, $"Please enter a valid email address");
           
        }

        return validationResult;
    }
}
