/*
 * Code-behind for a WPF user control that the Dependency attribute maps to
 * IGetConfirmationCodeView; its only logic is loading the XAML-defined layout in the constructor.
 */
using TaldeRio.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.UserControls
{
    /// <summary>
    /// GetConfirmationCodeUserControl.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(IGetConfirmationCodeView), typeof(GetConfirmationCodeUserControl))]
    public partial class GetConfirmationCodeUserControl : Minolor.UI.WPF.Controls.UserControlBase, IGetConfirmationCodeView
    {
        public GetConfirmationCodeUserControl()
        {
            this.InitializeComponent();
        }
    }
}
