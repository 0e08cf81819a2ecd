/*
 * Code-behind for a WPF user control that the Dependency attribute maps to IServerNotFoundView;
 * its only logic is loading the XAML-defined layout in the constructor.
 */
using TaldeRio.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.UserControls
{
    /// <summary>
    /// ServerNotFoundExceptionUserControl.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(IServerNotFoundView), typeof(ServerNotFoundExceptionUserControl))]
    public partial class ServerNotFoundExceptionUserControl : Minolor.UI.WPF.Controls.UserControlBase, IServerNotFoundView
    {
        public ServerNotFoundExceptionUserControl()
        {
            this.InitializeComponent();
        }
    }
}
