/*
 * Code-behind for the conference toolbar view, letting the speaker and microphone volume bars be
 * set by clicking or dragging. A left-button press sets the shared mouseCaptured flag and jumps
 * the bar to the pointer, a move with the button still down keeps following it, and a release
 * clears the flag.
 */
using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using System.Windows.Input;
using System.Windows.Controls;

namespace TaldeRio.UserControls.Conference
{
	/// <summary>
	/// Interaction logic for ConferenceToolbarUserControl.xaml
	/// </summary>
	[Dependency(typeof(IConferenceToolbarView), typeof(ConferenceToolbarUserControl), true)]
	public partial class ConferenceToolbarUserControl : UserControlBase, IConferenceToolbarView
	{
		/// <summary>
		/// Set by either bar's press and cleared by either bar's release; no real mouse capture is
		/// taken, so it only gates the move handlers.
		/// </summary>
		bool mouseCaptured;

		public ConferenceToolbarUserControl()
		{
			InitializeComponent();
		}

		private void speakerVolumeBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			this.mouseCaptured = true;
			// Maps pointer X to a share of the bar width, scaled to Maximum: X 50 on a 200-wide
			// bar with Maximum 100 gives 0.25 * 100 = 25.
			double value = e.GetPosition(speakerVolumeBar).X / speakerVolumeBar.ActualWidth;
			speakerVolumeBar.Value = value * speakerVolumeBar.Maximum;

		}

		private void speakerVolumeBar_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			this.mouseCaptured = false;
		}

		private void speakerVolumeBar_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
		{
			// The live button check stops the bar from following the pointer after a release that
			// this bar never received.
			if (Mouse.LeftButton == MouseButtonState.Pressed)
			{
				if (this.mouseCaptured == true)
				{
					double value = e.GetPosition(speakerVolumeBar).X / speakerVolumeBar.ActualWidth;
					speakerVolumeBar.Value = value * speakerVolumeBar.Maximum;
				}
			}

		}

		private void microphoneVolumeBar_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
		{
			if (Mouse.LeftButton == MouseButtonState.Pressed)
			{
				if (this.mouseCaptured == true)
				{
					double value = e.GetPosition(microphoneVolumeBar).X / microphoneVolumeBar.ActualWidth;
					microphoneVolumeBar.Value = value * microphoneVolumeBar.Maximum;
				}
			}

		}

		private void microphoneVolumeBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			this.mouseCaptured = true;
			double value = e.GetPosition(microphoneVolumeBar).X / microphoneVolumeBar.ActualWidth;
			microphoneVolumeBar.Value = value * microphoneVolumeBar.Maximum;
		}

		private void microphoneVolumeBar_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			this.mouseCaptured = false;
		}


	}
}
