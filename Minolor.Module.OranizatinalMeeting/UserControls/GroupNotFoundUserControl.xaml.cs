using Minolor.Common.ServiceLocators;
using Minolor.Module.OranizatinalMeeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.OranizatinalMeeting.UserControls
{
    /// <summary>
    /// Shown when the user's groups cannot be read.
    /// </summary>
    [Dependency(typeof(IGroupNotFoundView), typeof(GroupNotFoundUserControl))]
    public partial class GroupNotFoundUserControl : UserControlBase, IGroupNotFoundView
    {
        public GroupNotFoundUserControl()
        {
            InitializeComponent();
        }
    }
}
