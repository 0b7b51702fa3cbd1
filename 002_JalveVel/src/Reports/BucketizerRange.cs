/*
 * Groups double values into report buckets in three ways. The threshold bucketizers add a value to
 * every bucket whose threshold it meets, so their buckets are cumulative and one value can sit in
 * several: BucketizerGE tests with >= and BucketizerLE with <=. BucketizerProbabilityOfTouching
 * splits values by sign and adds each one to every bucket of that sign whose upper bound covers
 * it. BucketizerRange puts each value only into the first bucket whose Op predicate accepts it, so
 * creation order settles overlaps. Buckets must exist before values are added, because creating a
 * bucket later does not pull in earlier values.
 */
namespace JalveVel.Reports
{
    using System;
    using System.Collections.Generic;
    internal class BucketizerGE : BucketizerThreshold
    {
        public override void AddToBuckets(double val)
        {
            // CountVal counts every value passed in, even one that meets no threshold and so lands
            // in no bucket.
            this.CountVal++;
            foreach (ThresholdBucket bucket in Buckets)
            {
                // Example with thresholds 1, 2 and 3: the value 2.5 is added to the buckets for 1
                // and 2 but not to the one for 3.
                if (val >= bucket.Threshold)
                    bucket.values.Add(val);
            }
        }
    }
    internal class BucketizerLE : BucketizerThreshold
    {
        public override void AddToBuckets(double val)
        {
            this.CountVal++;
            foreach (ThresholdBucket bucket in Buckets)
            {
                // With the same thresholds 1, 2 and 3, the value 2.5 goes only into the bucket for
                // 3.
                if (val <= bucket.Threshold)
                    bucket.values.Add(val);
            }
        }
    }
    internal class BucketizerProbabilityOfTouching
    {
        private List<PotBucket> buckets;
        public List<PotBucket> Buckets
        {
            get { return buckets; }
        }
        public int CountPlus { get; set; }
        public int CountMinus { get; set; }

        public BucketizerProbabilityOfTouching()
        {
            buckets = new List<PotBucket>();
        }
        public void AddToBuckets(double val)
        {
            // Zero counts as positive, both here and in the bucket test below.
            if (val >= 0)
                CountPlus++;
            else CountMinus++;
            foreach (PotBucket bucket in buckets)
            {
                // A positive bucket takes values from 0 up to UpperBound. A negative bucket takes
                // values from -UpperBound up to, but not including, 0. Example: with UpperBound 2
                // for both signs, 1.5 enters the positive bucket and -1.5 the negative one, while
                // 3 enters neither but still raises CountPlus.
                if (bucket.Positive && val >= 0 && val <= bucket.UpperBound)
                    bucket.values.Add(val);
                else if (!bucket.Positive && val < 0 && val >= -bucket.UpperBound)
                    bucket.values.Add(val);
            }
        }

        public void CreateBucket(double lowerBound, double upperBound, bool positive)
        {
            PotBucket b = new PotBucket() { LowerBound = lowerBound, UpperBound = upperBound, Positive = positive };
            // values starts as an empty list so AddToBuckets can append to it without a null
            // check.
            b.values = new List<double>();
            buckets.Add(b);
        }
    }

    internal class PotBucket
    {
        public bool Positive { get; set; }
        public double LowerBound { get; set; }
        public double UpperBound { get; set; }
        public List<double> values { get; set; }
    }

    internal class BucketizerRange
    {
        private List<RangeBucket> buckets;

        public int CountValues { get; set; } = 0;

        public BucketizerRange()
        {
            this.CountValues = 0;
            buckets = new List<RangeBucket>();
        }

        public List<RangeBucket> Buckets { get { return buckets; } }
        public void EmptyBuckets()
        {
            // Each bucket gets a fresh list rather than having its old one cleared, so a list a
            // caller took earlier keeps its contents. Bounds and predicates stay as they were.
            this.CountValues = 0;
            foreach (RangeBucket b in buckets)
            {
                b.values = new List<double>();
            }
        }

        /// <summary>
        /// NaN values are dropped without being counted. Any other value is counted even when no
        /// bucket accepts it, and then null is returned. Otherwise the first matching bucket in
        /// creation order takes the value and is returned, so a value that two predicates both
        /// accept goes to the earlier bucket.
        /// </summary>
        public RangeBucket AddToBucket(double val)
        {
            RangeBucket retVal = null;
            if (!double.IsNaN(val))
            {
                this.CountValues++;
                foreach (RangeBucket b in buckets)
                {
                    if (b.BelongsInBucket(val) == true)
                    {
                        b.values.Add(val);
                        retVal = b;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// The bucket is chosen by bucketVal but val is what gets stored, so values can be grouped
        /// by one measure while keeping another. The NaN check applies only to bucketVal.
        /// </summary>
        public RangeBucket AddToBucket(double bucketVal, double val)
        {
            RangeBucket retVal = null;
            if (!double.IsNaN(bucketVal))
            {
                this.CountValues++;
                foreach (RangeBucket b in buckets)
                {
                    if (b.BelongsInBucket(bucketVal) == true)
                    {
                        b.values.Add(val);
                        retVal = b;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the first non-empty bucket in creation order, or null when every bucket is empty
        /// or none exist.
        /// </summary>
        public RangeBucket GetFirstOccupiedBucket()
        {
            RangeBucket retVal = null;
            foreach (RangeBucket b in buckets)
            {
                if (b.values.Count > 0)
                {
                    retVal = b;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Op receives (lowerBound, upperBound, value) in that order, so the caller's predicate
        /// decides whether each bound is inclusive. The bucket is returned so Title, Description
        /// and BucketNum can be set on it.
        /// </summary>
        public RangeBucket CreateBucket(double lowerBound, double upperBound, Func<double, double, double, bool> op)
        {
            RangeBucket b = new RangeBucket() { LowerBound = lowerBound, UpperBound = upperBound, Op = op };
            b.values = new List<double>();
            buckets.Add(b);
            return b;
        }
    }

    internal class RangeBucket
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public int BucketNum { get; set; }
        public double LowerBound { get; set; }
        public double UpperBound { get; set; }
        public Func<double, double, double, bool> Op { get; set; }
        public List<double> values;
        public bool BelongsInBucket(double val)
        {
            bool retVal = false;
            if (Op(this.LowerBound, this.UpperBound, val) == true)
            {
                retVal = true;
            }

            return retVal;
        }
    }

    internal abstract class BucketizerThreshold
    {
        private List<ThresholdBucket> buckets;

        /// <summary>
        /// Each override decides which thresholds a value satisfies and must raise CountVal itself,
        /// as both overrides shown do.
        /// </summary>
        public abstract void AddToBuckets(double val);

        public List<ThresholdBucket> Buckets { get { return buckets; } }
        public int CountVal
        {
            get;
            set;
        }

        public BucketizerThreshold()
        {
            buckets = new List<ThresholdBucket>();
        }

        public void CreateBucket(double threshold)
        {
            ThresholdBucket b = new ThresholdBucket() { Threshold = threshold };
            b.values = new List<double>();
            buckets.Add(b);
        }

        /// <summary>
        /// Any direction other than Asc sorts by descending threshold. Sorting only reorders the
        /// buckets and leaves their collected values untouched.
        /// </summary>
        public void Sort(Edge.SortDirection sortDir)
        {
            if (sortDir == Edge.SortDirection.Asc)
                buckets.Sort((x, y) => x.Threshold.CompareTo(y.Threshold));
            else
                buckets.Sort((x, y) => y.Threshold.CompareTo(x.Threshold));
        }
    }
}
