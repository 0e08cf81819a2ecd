/*
 * Code-behind for the vendor error view; the Dependency attribute pairs IVendorExceptionView with
 * this control, whose constructor only loads the XAML markup.
 */
using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Controls;
using TaldeRio.Views;

namespace TaldeRio.UserControls.Exceptions
{
	/// <summary>
	/// Interaction logic for VendorExceptionUserControl.xaml
	/// </summary>
	[Dependency(typeof(IVendorExceptionView), typeof(VendorExceptionUserControl))]
	public partial class VendorExceptionUserControl : UserControlBase, IVendorExceptionView
	{
		public VendorExceptionUserControl()
		{
			InitializeComponent();
		}
	}
}
