/*
 * Pairs a text to display with a SessionDisplayContext value, with no logic.
 */
namespace Minolor.VideoInfra.Models
{
    public class SessionDisplayInfoModel
    {
        #region Properties (2)

        public string DisplayText { get; set; }

        public SessionDisplayContext Context { get; set; }

        #endregion Properties
    }
}
