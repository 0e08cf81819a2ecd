/*
 * Registers this user control as the implementation of IGroupAdminView through the Dependency
 * attribute. The constructor builds the XAML content and hooks Loaded, and the Loaded handler
 * looks up the element named Select.
 */
using Minolor.Core.View;
using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Controls;
using System.Windows;
using Minolor.Module.OranizatinalMeeting.Views;

namespace Minolor.Module.OranizatinalMeeting.UserControls
{
    [Dependency(typeof(IGroupAdminView), typeof(GroupAdminUserControl))]
    public partial class GroupAdminUserControl : IGroupAdminView
    {
        public GroupAdminUserControl()
        {
            InitializeComponent();
            // WPF can raise Loaded again when the control re-enters the visual tree, so this
            // handler may run more than once.
            this.Loaded += GroupAdminUserControl_Loaded;
        }

        void GroupAdminUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.FindName("Select");
        }
    }
}
