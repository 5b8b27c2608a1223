/*
 * Declares an empty abstract argument base and a Timeframe holding a start and end time.
 */
using System;
using OceanView.Model;

namespace OceanView.Interfaces {
    abstract class RequestDataDelegateArgs {
    }
    public class Timeframe {
        public DateTime Start { get; set; }

        public DateTime End { get; set; }
    }
}
