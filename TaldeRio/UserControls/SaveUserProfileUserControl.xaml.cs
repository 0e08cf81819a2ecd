/*
 * Code-behind for a WPF user control that the Dependency attribute maps to ISaveUserProfileView;
 * its only logic is loading the XAML layout in the constructor.
 */
using TaldeRio.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.UserControls
{
    /// <summary>
    /// SaveUserProfileUserControl.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(ISaveUserProfileView), typeof(SaveUserProfileUserControl))]
    public partial class SaveUserProfileUserControl : Minolor.UI.WPF.Controls.UserControlBase, ISaveUserProfileView
    {
        public SaveUserProfileUserControl()
        {
            this.InitializeComponent();
        }
    }
}
