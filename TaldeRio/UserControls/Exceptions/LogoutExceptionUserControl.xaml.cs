/*
 * Code-behind for the logout error view; the Dependency attribute pairs ILogoutExceptionView with
 * this control, whose constructor only loads the XAML markup.
 */
using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Controls;
using TaldeRio.Views;

namespace TaldeRio.UserControls.Exceptions
{
	/// <summary>
	/// Interaction logic for LogoutExceptionUserControl.xaml
	/// </summary>
	[Dependency(typeof(ILogoutExceptionView), typeof(LogoutExceptionUserControl))]
	public partial class LogoutExceptionUserControl : UserControlBase, ILogoutExceptionView
	{
		public LogoutExceptionUserControl()
		{
			InitializeComponent();
		}
	}
}
