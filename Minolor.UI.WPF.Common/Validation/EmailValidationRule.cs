/*
 * A validation rule that accepts a value whose text contains a match for an email-shaped pattern;
 * ValidationBase has already rejected null or empty input.
 */
using Minolor.UI.WPF.Common.Resources;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace Minolor.UI.WPF.Common.Validation
{
    public class EmailValidationRule : ValidationBase
    {
        protected override System.Windows.Controls.ValidationResult ValidateValue(
             object value, string errorMessage)
        {
            Regex regex = new Regex(@"(\w|[\.\-])+@(\w|[\-]+\.)*(\w|[\-]){2,63}\.[a-zA-Z]{2,4}");
            // The pattern has no ^ or $ anchors, so IsMatch succeeds if a matching substring
            // appears anywhere in the text.
            if (!regex.IsMatch(value.ToString()))
            {
                return new System.Windows.Controls.ValidationResult(false, errorMessage);
            }

            return System.Windows.Controls.ValidationResult.ValidResult;
        }
    }
}
