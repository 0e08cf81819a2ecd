/*
 * Code-behind for the RabbitMQ error view; the Dependency attribute pairs IRabbitMQExceptionView
 * with this control, whose constructor only loads the XAML markup.
 */
using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Controls;
using TaldeRio.Views;

namespace TaldeRio.UserControls.Exceptions
{
	/// <summary>
	/// Interaction logic for RabbitMQExceptionUserControl.xaml
	/// </summary>
	[Dependency(typeof(IRabbitMQExceptionView), typeof(RabbitMQExceptionUserControl))]
	public partial class RabbitMQExceptionUserControl : UserControlBase, IRabbitMQExceptionView
	{
		public RabbitMQExceptionUserControl()
		{
			InitializeComponent();
		}
	}
}
