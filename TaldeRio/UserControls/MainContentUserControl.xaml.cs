/*
 * Code-behind for the main layout control, mapped to IMainContentView, which holds the view
 * objects for its title, header, navigation, controller content and footer regions in five
 * dependency properties. Each property defaults to null and is stored through GetValue/SetValue,
 * so it can be set from code, styles or bindings. The typed wrappers cast the stored object back
 * to IView, IHeaderView or IFooterView.
 */
using TaldeRio.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;
using Minolor.Core.View;

namespace TaldeRio.UserControls
{
    /// <summary>
    /// MainContentUserControl.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(IMainContentView), typeof(MainContentUserControl))]
    public partial class MainContentUserControl : Minolor.UI.WPF.Controls.UserControlBase, IMainContentView
    {
        public MainContentUserControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Registered under the name "TitleUserControl" with type IView. The name string must match
        /// the CLR wrapper so that XAML and bindings resolve to this property.
        /// </summary>
        public static readonly DependencyProperty TitleUserControlProperty = DependencyProperty.Register("TitleUserControl",
            typeof(IView),
            typeof(MainContentUserControl),
            new PropertyMetadata(null));

        public IView TitleUserControl
        {
            get { return (IView)GetValue(TitleUserControlProperty); }
            set { SetValue(TitleUserControlProperty, value); }
        }

        /// <summary>
        /// Typed as IHeaderView, so SetValue throws for an object that does not implement that
        /// interface, unlike the slots typed IView.
        /// </summary>
        public static readonly DependencyProperty HeaderUserControlProperty = DependencyProperty.Register("HeaderUserControl",
            typeof(IHeaderView),
            typeof(MainContentUserControl),
            new PropertyMetadata(null));

        public IHeaderView HeaderUserControl
        {
            get { return (IHeaderView)GetValue(HeaderUserControlProperty); }
            set { SetValue(HeaderUserControlProperty, value); }
        }


        /// <summary>
        /// The wrapper comes before its backing field in the source. That order is harmless,
        /// because the getter only runs on an instance after every static field has been
        /// initialised.
        /// </summary>
        public IView NavigationUserControl
        {
            get { return (IView)GetValue(NavigationUserControlProperty); }
            set { SetValue(NavigationUserControlProperty, value); }
        }

        // Using a DependencyProperty as the backing store for NavigationUserControl.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty NavigationUserControlProperty =
            DependencyProperty.Register("NavigationUserControl", typeof(IView), typeof(MainContentUserControl), new PropertyMetadata(null));
    


        public IView ControllerContentUserControl
        {
            get { return (IView)GetValue(ControllerContentUserControlProperty); }
            set { SetValue(ControllerContentUserControlProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ControllerContentUserControl.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ControllerContentUserControlProperty =
            DependencyProperty.Register("ControllerContentUserControl", typeof(IView), typeof(MainContentUserControl), new PropertyMetadata(null));

        public static readonly DependencyProperty FooterUserControlProperty = DependencyProperty.Register("FooterUserControl",
            typeof(IFooterView),
            typeof(MainContentUserControl),
            new PropertyMetadata(null));

        public IFooterView FooterUserControl
        {
            get { return (IFooterView)GetValue(FooterUserControlProperty); }
            set { SetValue(FooterUserControlProperty, value); }
        }
    }
}
