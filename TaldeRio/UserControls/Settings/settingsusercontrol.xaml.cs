/*
 * Code-behind for the settings container view, tagged as the ISettingsView implementation. It
 * exposes three bindable slots that hold other views: SettingStatusView, SettingView and
 * SettingContentView. Each starts null and is filled by whoever sets or binds it.
 */
using Minolor.Core.View;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;

namespace TaldeRio.UserControls.Settings
{
    [Minolor.Common.ServiceLocators.DependencyAttribute(typeof(ISettingsView),typeof(SettingsUserControl),true)]
    public partial class SettingsUserControl : UserControlBase, ISettingsView
    {
        public SettingsUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Typed as ISettingStatusView rather than the general IView, so only a status view can be
        /// stored here. The other two slots accept any IView.
        /// </summary>
        public static readonly DependencyProperty SettingStatusViewProperty =
          DependencyProperty.Register("SettingStatusView", typeof(ISettingStatusView), typeof(SettingsUserControl), new PropertyMetadata(null));

        public ISettingStatusView SettingStatusView
        {
            get { return (ISettingStatusView)GetValue(SettingStatusViewProperty); }
            set { SetValue(SettingStatusViewProperty, value); }
        }

        /// <summary>
        /// Accepts any IView and starts null. It is registered separately from SettingContentView,
        /// so the two slots are set independently.
        /// </summary>
        public static readonly DependencyProperty SettingViewProperty =
          DependencyProperty.Register("SettingView", typeof(IView), typeof(SettingsUserControl), new PropertyMetadata(null));

        public IView SettingView
        {
            get { return (IView)GetValue(SettingViewProperty); }
            set { SetValue(SettingViewProperty, value); }
        }

        public static readonly DependencyProperty SettingContentViewProperty =
          DependencyProperty.Register("SettingContentView", typeof(IView), typeof(SettingsUserControl), new PropertyMetadata(null));

        public IView SettingContentView
        {
            get { return (IView)GetValue(SettingContentViewProperty); }
            set { SetValue(SettingContentViewProperty,value); }
        }
    }
}
