/*
 * Holds a trip's picture, its departure date and time, and a creation timestamp.
 */
using System;

namespace Shared.Models
{
    public class AnimatedCountdownTripModel
    {
        public string? Picture { get; set; }
        public DateTime DepartureDateAndTime { get; set; }
        public DateTime Creation { get; set; }
    }
}
