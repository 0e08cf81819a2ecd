/*
 * Code-behind for the speaker test view; the Dependency attribute pairs ISpeakerTestView with this
 * control, whose constructor only loads the XAML markup.
 */
using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;

namespace TaldeRio.UserControls.Hardware
{
	/// <summary>
	/// Interaction logic for SpeakerTestUserControl.xaml
	/// </summary>
	[Dependency(typeof(ISpeakerTestView), typeof(SpeakerTestUserControl), true)]
	public partial class SpeakerTestUserControl : UserControlBase, ISpeakerTestView
	{
		public SpeakerTestUserControl()
		{
			InitializeComponent();
		}
	}
}
