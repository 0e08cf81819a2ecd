/*
 * Count, ParticipantIndex and the three sequences are set separately; nothing keeps them the same
 * length or in range.
 */
using System.Collections.Generic;

namespace Minolor.VideoInfra.Models
{
    public class FeccListModel
    {
        public int Count { get; set; }
        public int ParticipantIndex { get; set; }
        public IEnumerable<string> URIs { get; set; }
        public IEnumerable<string> Names { get; set; }
        public IEnumerable<bool> PrivacyModes { get; set; }
    }
}
