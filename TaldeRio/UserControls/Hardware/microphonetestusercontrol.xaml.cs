/*
 * Code-behind for the microphone test view, tagged as the IMicrophoneTestView implementation. It
 * has no members beyond the constructor, which loads the XAML.
 */
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;

namespace TaldeRio.UserControls.Hardware
{
    [Minolor.Common.ServiceLocators.DependencyAttribute(typeof(IMicrophoneTestView), typeof(MicrophoneTestUserControl), true)]
    public partial class MicrophoneTestUserControl : UserControlBase, IMicrophoneTestView
    {
        public MicrophoneTestUserControl()
        {
            InitializeComponent();
        }
    }
}
