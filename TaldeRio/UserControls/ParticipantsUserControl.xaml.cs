/*
 * Code-behind for a WPF user control that the Dependency attribute maps to IParticipantsView; its
 * only logic is loading the XAML layout in the constructor.
 */
using TaldeRio.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;
using Minolor.UI.WPF.Controls;

namespace TaldeRio.UserControls
{
    /// <summary>
    /// ParticipantsUserControl.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(IParticipantsView), typeof(ParticipantsUserControl))]
    public partial class ParticipantsUserControl : Minolor.UI.WPF.Controls.UserControlBase, IParticipantsView
    {
        public ParticipantsUserControl()
        {
            this.InitializeComponent();
        }
    }
}
