/*
 * Code-behind for a window that the Dependency attribute maps to IVideoConferenceInfoView; its
 * only logic is loading the XAML layout in the constructor.
 */
using TaldeRio.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.Windows
{
    /// <summary>
    /// VideoConferenceInfoWindow.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(IVideoConferenceInfoView), typeof(VideoConferenceInfoWindow))]
    public partial class VideoConferenceInfoWindow : Minolor.UI.WPF.Controls.WindowBase, IVideoConferenceInfoView
    {
        public VideoConferenceInfoWindow()
        {
            InitializeComponent();
        }
    }
}
