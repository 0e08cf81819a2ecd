/*
 * Code-behind for the feedback header view; the Dependency attribute pairs IFeedbackHeaderView
 * with this control, whose constructor only loads the XAML markup.
 */
using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;

namespace TaldeRio.UserControls.UserControls
{
	/// <summary>
	/// Interaction logic for FeedbackHeaderUserControl.xaml
	/// </summary>
	[Dependency(typeof(IFeedbackHeaderView), typeof(FeedbackHeaderUserControl))]
	public partial class FeedbackHeaderUserControl : UserControlBase, IFeedbackHeaderView
	{
		public FeedbackHeaderUserControl()
		{
			InitializeComponent();
		}
	}
}
