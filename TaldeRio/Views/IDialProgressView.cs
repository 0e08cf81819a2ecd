using System.Windows.Input;
using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// The outgoing-call progress window (WindowHost.ShowDialProgressWindow): whom the call goes to and the command that cancels it.
    /// </summary>
    public interface IDialProgressView : IView
    {
        string Destination { get; set; }

        ICommand CancelDialCommand { get; set; }
    }
}
