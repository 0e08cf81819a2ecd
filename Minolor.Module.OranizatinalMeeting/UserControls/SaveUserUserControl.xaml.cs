using Minolor.Common.ServiceLocators;
using Minolor.Module.OranizatinalMeeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.OranizatinalMeeting.UserControls
{
    /// <summary>
    /// The form that registers a new user for the group.
    /// </summary>
    [Dependency(typeof(ISaveUserView), typeof(SaveUserUserControl))]
    public partial class SaveUserUserControl : UserControlBase, ISaveUserView
    {
        public SaveUserUserControl()
        {
            InitializeComponent();
        }
    }
}
