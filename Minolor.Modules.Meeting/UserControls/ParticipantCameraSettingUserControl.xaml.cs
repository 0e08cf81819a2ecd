/*
 * Code-behind for the participant camera setting user control, paired with
 * IParticipantCameraSettingView through the Dependency attribute; its constructor only builds the
 * XAML element tree.
 */
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;
using Minolor.Modules.Meeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Modules.Meeting.UserControls
{
    /// <summary>
    /// Interaction logic for ParticipantCameraSettingUserControl.xaml
    /// </summary>
    [Dependency(typeof(IParticipantCameraSettingView), typeof(ParticipantCameraSettingUserControl))]
    public partial class ParticipantCameraSettingUserControl : UserControlBase, IParticipantCameraSettingView
    {
        public ParticipantCameraSettingUserControl()
        {
            InitializeComponent();
        }
    }
}
