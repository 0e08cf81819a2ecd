/*
 * Lets XAML push a PasswordBox's text into a view-model property, since PasswordBox.Password
 * cannot be data-bound. The markup extension takes a dotted property path and, when applied to a
 * PasswordBox, subscribes to PasswordChanged. On each change it walks up the visual tree to the
 * first IView, takes its DataContext and writes the password into the named property by
 * reflection. The extension itself supplies an empty string to the target property.
 */
using Minolor.Core.View;
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace Minolor.UI.WPF.Common.Resources
{
    public class PasswordHelperExtension : MarkupExtension
    {
        public PasswordHelperExtension(string target)
        {
            this.BindPath = target;
        }

        [ConstructorArgument("target")]
        public string BindPath { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // With no path, the extension returns null and hooks up nothing.
            if (String.IsNullOrEmpty(BindPath))
            {
                return null;
            }

            IProvideValueTarget targetService =
                (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));

            // On any other target, no handler is attached, though an empty string is still
            // returned.
            if (targetService.TargetObject is System.Windows.Controls.PasswordBox)
            {
                var passwordBox = (System.Windows.Controls.PasswordBox)targetService.TargetObject;
                passwordBox.PasswordChanged += (s, e) =>
                    {
                        // The visual tree is searched each time the password changes, not when the
                        // markup is read. The first IView ancestor found ends the loop whether or
                        // not it has a DataContext.
                        for (DependencyObject ctl = VisualTreeHelper.GetParent(passwordBox); ctl != null; ctl = VisualTreeHelper.GetParent(ctl))
                        {
                            if (typeof(IView).IsAssignableFrom(ctl.GetType()))
                            {
                                var view = ((IView)ctl);
                                var viewModel = view.DataContext;
                                if (viewModel == null)
                                {
                                    break;
                                }

                                this.SetProperty(BindPath, viewModel, passwordBox.Password);
                                break;
                            }
                        }

                    };
            }

            return String.Empty;
        }

        /// <summary>
        /// Reads each dotted segment except the last with GetProperty and GetValue, then sets the
        /// last one. For example, "Login.Password" reads target.Login and sets its Password. A
        /// missing property or a null anywhere in the chain throws.
        /// </summary>
        public void SetProperty(string compoundProperty, object target, object value)
        {
            string[] bits = compoundProperty.Split('.');
            for (int i = 0; i < bits.Length - 1; i++)
            {
                PropertyInfo propertyToGet = target.GetType().GetProperty(bits[i]);
                target = propertyToGet.GetValue(target, null);
            }
            PropertyInfo propertyToSet = target.GetType().GetProperty(bits.Last());
            propertyToSet.SetValue(target, value, null);
        }
    }
}
