using System.Windows.Input;
using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// The outgoing-call connecting window (WindowHost.ShowDialConnectWindow): whom the call goes to and the command that cancels it.
    /// </summary>
    public interface IDialConnectView : IView
    {
        string Destination { get; set; }

        ICommand CancelDialCommand { get; set; }
    }
}
