/*
 * Code-behind for the participant vote detail window; the Dependency attribute pairs
 * IParticipantVoteDetailView with this class, and the constructor only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using Minolor.UI.WPF.Controls;
using Minolor.Modules.Meeting.Views;
using Minolor.Common.ServiceLocators;
using Minolor.Modules.Meeting.Converters;

namespace Minolor.Modules.Meeting.Windows
{
    /// <summary>
    /// Interaction logic for ParticipantVoteDetailWindow.xaml
    /// </summary>
    [Dependency(typeof(IParticipantVoteDetailView), typeof(ParticipantVoteDetailWindow))]
    public partial class ParticipantVoteDetailWindow : WindowBase, IParticipantVoteDetailView
    {
        public ParticipantVoteDetailWindow()
        {
            InitializeComponent();
        }
    }
}
