using System;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// One entry of EvdaFenRequestParticipants.GetParticipants().
    /// </summary>
    public class Participant
    {
        public String Name { get; set; }

        public String URI { get; set; }
    }
}
