using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Page shown when the video vendor cannot be started.
    /// </summary>
    public interface IVendorExceptionView : IView
    {
    }
}
