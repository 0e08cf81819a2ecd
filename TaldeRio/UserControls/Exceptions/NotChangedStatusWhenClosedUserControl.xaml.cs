/*
 * Code-behind for the view shown when status was not changed on closing; the Dependency attribute
 * pairs INotChangedStatusWhenClosedView with this control, which only loads XAML.
 */
using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Controls;
using TaldeRio.Views;

namespace TaldeRio.UserControls.Exceptions
{
	/// <summary>
	/// Interaction logic for NotChangedStatusWhenClosedUserControl.xaml
	/// </summary>
	[Dependency(typeof(INotChangedStatusWhenClosedView), typeof(NotChangedStatusWhenClosedUserControl))]
	public partial class NotChangedStatusWhenClosedUserControl : UserControlBase, INotChangedStatusWhenClosedView
	{
		public NotChangedStatusWhenClosedUserControl()
		{
			InitializeComponent();
		}
	}
}
