/*
 * Code-behind for the custom login retry view; the Dependency attribute pairs
 * IRetryCustomLoginView with this control, whose constructor only loads the XAML markup.
 */
using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Controls;
using TaldeRio.Views;

namespace TaldeRio.UserControls.Exceptions
{
	/// <summary>
	/// Interaction logic for RetryCustomLoginUserControl.xaml
	/// </summary>
	[Dependency(typeof(IRetryCustomLoginView), typeof(RetryCustomLoginUserControl))]
	public partial class RetryCustomLoginUserControl : UserControlBase, IRetryCustomLoginView
	{
		public RetryCustomLoginUserControl()
		{
			InitializeComponent();
		}
	}
}
