/*
 * Code-behind for the main send-feedback view; the Dependency attribute pairs ISendFeedbackView
 * with this control, whose constructor only loads the XAML markup.
 */
using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Common.Views.Feedback;
using Minolor.UI.WPF.Controls;

namespace TaldeRio.UserControls.Feedback
{
	/// <summary>
	/// Interaction logic for SendFeedbackMainUserControl.xaml
	/// </summary>
	[Dependency(typeof(ISendFeedbackView), typeof(SendFeedbackMainUserControl), true)]
	public partial class SendFeedbackMainUserControl : UserControlBase, ISendFeedbackView
	{
		public SendFeedbackMainUserControl()
		{
			InitializeComponent();
		}
	}
}
