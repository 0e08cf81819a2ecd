/*
 * A base validation rule that builds an error message from ErrorMessageFormat and Caption, rejects
 * null or empty input, and passes any other value to the subclass's ValidateValue.
 */
using Minolor.Configuration;
using Minolor.Core.Resource;
using Minolor.UI.WPF.Common.Resources;
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Minolor.UI.WPF.Common.Validation
{
    public abstract class ValidationBase : ValidationRule
    {
        public string Caption { get; set; }
        public string ErrorMessageFormat { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // When no format is set, the shared "GeneralTextInputErrorCaption" string resource is
            // fetched once and cached in the property. Caption fills placeholder {0}; for example,
            // "{0} is required" with Caption "Email" gives "Email is required".
            if (string.IsNullOrEmpty(this.ErrorMessageFormat))
            {
                this.ErrorMessageFormat = ResourceManager.Instance.FindStringResource("GeneralTextInputErrorCaption");
            }
            string errorMessage = string.Format(this.ErrorMessageFormat, this.Caption);

            if (value == null)
            {
                return new ValidationResult(false, errorMessage);
            }

            // Emptiness is judged by ToString, so any value whose ToString returns an empty string
            // fails too.
            if (String.IsNullOrEmpty(value.ToString()))
            {
                return new ValidationResult(false, errorMessage);
            }

            return ValidateValue(value, errorMessage);
        }

        protected abstract ValidationResult ValidateValue(object value, string errorMessage);
    }
}
