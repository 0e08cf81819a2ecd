using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// The incoming-call prompt (WindowHost.ShowIncommingCallProgressWindow): who calls.
    /// </summary>
    public interface IIncommingCallProgressView : IView
    {
        string Caller { get; set; }
    }
}
