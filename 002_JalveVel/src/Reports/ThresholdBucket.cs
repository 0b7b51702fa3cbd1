/*
 * Holds a settable threshold together with a list of double values.
 */
using System.Collections.Generic;

namespace JalveVel.Reports
{
    class ThresholdBucket
    {
        public double Threshold { get; set; }
        public List<double> values { get; set; }
    }
}
