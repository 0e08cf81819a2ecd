/*
 * Code-behind for a WPF user control that the Dependency attribute maps to ITitleView; the
 * constructor only loads its XAML layout.
 */
using TaldeRio.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.UserControls
{
    /// <summary>
    /// TitleUserControl.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(ITitleView), typeof(TitleUserControl))]
    public partial class TitleUserControl : Minolor.UI.WPF.Controls.UserControlBase, ITitleView
    {
        public TitleUserControl()
        {
            this.InitializeComponent();
        }
    }
}
