/*
 * Code-behind for a WPF user control that the Dependency attribute maps to IConfirmCodeView; its
 * only logic is loading the XAML-defined layout in the constructor.
 */
using TaldeRio.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.UserControls
{
    /// <summary>
    /// ConfirmCodeUserControl.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(IConfirmCodeView), typeof(ConfirmCodeUserControl))]
    public partial class ConfirmCodeUserControl : Minolor.UI.WPF.Controls.UserControlBase, IConfirmCodeView
    {
        #region Constructors
        public ConfirmCodeUserControl()
        {
            this.InitializeComponent();
        } 
        #endregion
    }
}
