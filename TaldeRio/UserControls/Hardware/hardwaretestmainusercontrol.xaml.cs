/*
 * Code-behind for the main hardware test view, tagged as the IHardwareTestView implementation. It
 * exposes one bindable slot, TestViewContent, that holds another IView, so a caller can set which
 * test view goes in it.
 */
using Minolor.Core.View;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;

namespace TaldeRio.UserControls.Hardware
{
    [Minolor.Common.ServiceLocators.DependencyAttribute(typeof(IHardwareTestView), typeof(HardwareTestMainUserControl),true)]
    public partial class HardwareTestMainUserControl : UserControlBase, IHardwareTestView
    {
        public HardwareTestMainUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered as "TestViewContent" with a null default, so the slot stays empty until a
        /// caller assigns an IView. Any object implementing IView is accepted.
        /// </summary>
        public static readonly DependencyProperty TestViewContentProperty =
            DependencyProperty.Register("TestViewContent", typeof(IView), typeof(HardwareTestMainUserControl), new PropertyMetadata(null));

        public IView TestViewContent
        {
            get { return (IView)GetValue(TestViewContentProperty); }
            set { SetValue(TestViewContentProperty, value); }
        }
    }
}
