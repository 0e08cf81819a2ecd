/*
 * Code-behind for the unchanged user status view; the Dependency attribute pairs
 * INotChangedStatusView with this control, whose constructor only loads the XAML markup.
 */
using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Controls;
using TaldeRio.Views;

namespace TaldeRio.UserControls.Exceptions
{
	/// <summary>
	/// Interaction logic for NotChangedUserStatusUserControl.xaml
	/// </summary>
	[Dependency(typeof(INotChangedStatusView), typeof(NotChangedUserStatusUserControl))]
	public partial class NotChangedUserStatusUserControl : UserControlBase, INotChangedStatusView
	{
		public NotChangedUserStatusUserControl()
		{
			InitializeComponent();
		}
	}
}
