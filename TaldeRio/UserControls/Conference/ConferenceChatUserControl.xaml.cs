/*
 * Code-behind for the conference chat view: the Dependency attribute pairs IConferenceChatView
 * with this control, and the constructor only loads its XAML markup.
 */
using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;

namespace TaldeRio.UserControls.Conference
{
	/// <summary>
	/// Interaction logic for ConferenceChatUserControl.xaml
	/// </summary>
	[Dependency(typeof(IConferenceChatView), typeof(ConferenceChatUserControl), true)]
	public partial class ConferenceChatUserControl : UserControlBase, IConferenceChatView
	{
		public ConferenceChatUserControl()
		{
			InitializeComponent();
		}
	}
}
