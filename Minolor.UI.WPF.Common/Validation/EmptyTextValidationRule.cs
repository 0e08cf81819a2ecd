/*
 * Accepts every value that reaches ValidateValue, so its only effect is ValidationBase's rejection
 * of null or empty text.
 */
using Minolor.UI.WPF.Common.Resources;
using System.Windows.Controls;

namespace Minolor.UI.WPF.Common.Validation
{
    public class EmptyTextValidationRule : ValidationBase
    {
        protected override System.Windows.Controls.ValidationResult ValidateValue(
            object value, string errorMessage)
        {
            return System.Windows.Controls.ValidationResult.ValidResult;
        }
    }
}
