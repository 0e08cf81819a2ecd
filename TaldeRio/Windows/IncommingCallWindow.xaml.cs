using System.Windows;

using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Common.ViewModels;
using Minolor.UI.WPF.Controls;
using TaldeRio.Views;

namespace TaldeRio.Windows
{
    [Dependency(typeof(IIncommingCallProgressView), typeof(IncommingCallWindow))]
    public partial class IncommingCallWindow : WindowBase, IIncommingCallProgressView
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="IncommingCallWindow" /> class.
        /// </summary>
        public IncommingCallWindow()
        {
            // Builds the incoming-call prompt from its XAML. The caller text starts out empty.
            InitializeComponent();
        }
        #endregion
        #region DependencyProperties
        /// <summary>
        /// The Caller dependency property.
        /// </summary>
        public static readonly DependencyProperty CallerProperty = DependencyProperty.Register("Caller", typeof(string), typeof(IncommingCallWindow), new PropertyMetadata(string.Empty));
        #endregion
        #region IView Properties
        /// <summary>
        /// Gets or sets the Caller.
        /// </summary>
        public string Caller
        {
            // Defaults to an empty string instead of null until a caller is set.
            get { return (string)GetValue(CallerProperty); }
            set { SetValue(CallerProperty, value); }
        }
        #endregion
    }
}
