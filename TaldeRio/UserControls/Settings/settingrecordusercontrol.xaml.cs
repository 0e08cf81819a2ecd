/*
 * Code-behind for the record settings view, tagged as the ISettingRecordView implementation. Its
 * only code is the constructor that loads the XAML.
 */
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;

namespace TaldeRio.UserControls.Settings
{
    [Minolor.Common.ServiceLocators.DependencyAttribute(typeof(ISettingRecordView),typeof(SettingRecordUserControl),true)]
    public partial class SettingRecordUserControl : UserControlBase, ISettingRecordView
    {
        public SettingRecordUserControl()
        {
            InitializeComponent();
        }
    }
}
