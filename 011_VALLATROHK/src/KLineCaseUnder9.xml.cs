/*
 * Computes a close-position oscillator from each bar's range, widened by an earlier close, then
 * smooths it with a weighted average and reports one crossing series named Event. All eight
 * formula classes repeat the same pipeline. The constructor registers three parameters, Run stores
 * the given data provider and builds every series from CLOSE, HIGH and LOW, and only k0 is
 * returned. The classes differ only in what CROSS compares: CAvg against zero, the 30-bar lower
 * band, the N3 average or the 30-bar upper band, each in both argument orders.
 */
using System;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Event test of CAvg against the constant zero line, with CAvg as the first CROSS argument.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Coffee_XA0 : FormulaBase
    {
        /// <summary>
        /// Parameter holders named to match the AddParam entries below. N is the bar offset of the
        /// reference close, N2 the weighted-average length of Coffee, and N3 the length of the
        /// plain average of CAvg.
        /// </summary>
        public double N;
        public double N2;
        public double N3;

        /// <summary>
        /// All eight classes register the same three parameters with identical strings, so a change
        /// here must be repeated in the other seven constructors to keep them alike.
        /// </summary>
        public HK_Coffee_XA0()
        {
            AddParam("N", "1", "1", "100", "", FormulaParamType.Default);
            AddParam("N2", "4", "2", "100", "", FormulaParamType.Default);
            AddParam("N3", "3", "2", "100", "", FormulaParamType.Default);
        }

        /// <summary>
        /// The series are built in dependency order, each from those above it, and the Name
        /// assignments label them. Only k0 is placed in the returned package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series is touched; CLOSE, HIGH and LOW are read only after
            // this point.
            this.DataProvider = DP;
            // The top of the range is the larger of this bar's HIGH and the close N bars back, so
            // a gap from that close widens the range. With N = 1, a previous close of 10 and a
            // HIGH of 12, MaxHigh is 12.
            FormulaData MaxHigh = MAX(REF(CLOSE, N), HIGH); MaxHigh.Name = "MaxHigh";
            // Mirror of the line above. With a previous close of 10 and a LOW of 9, MinLow is 9,
            // so Range below is 12 − 9 = 3.
            FormulaData MinLow = MIN(REF(CLOSE, N), LOW); MinLow.Name = "MinLow";
            FormulaData Range = MaxHigh - MinLow; Range.Name = "Range";
            // Guards the division in Coffee. A zero range (high, low and reference close all
            // equal) is replaced by 0.0001. If the close lies inside the bar, the numerator is
            // then also zero, so Coffee is 0 rather than a division by zero.
            FormulaData Divisor = IF(Range == 0.0, 0.0001, Range); Divisor.Name = "Divisor";
            // Equivalent to (2·CLOSE − MaxHigh − MinLow) / Divisor. It gives +1 with the close at
            // MaxHigh, −1 at MinLow and 0 at the midpoint. With close 11 and the numbers above:
            // ((11 − 9) − (12 − 11)) / 3 = 1/3 ≈ 0.33.
            FormulaData Coffee = ((((CLOSE - MinLow) - (MaxHigh - CLOSE)) / Divisor)); Coffee.Name = "Coffee";
            // CAvg is the series that every Event test in this file uses; N2 sets how many bars
            // the weighted smoothing spans.
            FormulaData CAvg = WMA(Coffee, N2); CAvg.Name = "CAvg";
            // A second, plain average of CAvg over N3 bars, which HK_Coffee_LANDANIX and
            // HK_Coffee_XBS compare CAvg against.
            FormulaData BPerAvg = MA(CAvg, N3); BPerAvg.Name = "BPerAvg"; BPerAvg.SetAttrs("ColorBlue");
            // The upper band lies 1.3185 standard deviations of CAvg above its own 30-bar average.
            // The 30 is fixed rather than a parameter, so N2 and N3 do not change the band window.
            // HK_Coffee_XAUZ and HK_Coffee_XBUZ test against it.
            FormulaData UZ = (MA(CAvg, 30) + (1.318500 * STD(CAvg, 30))); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            // Lower band with the same window and multiplier, mirrored below the average;
            // HK_Coffee_XALZ and HK_Coffee_XBLZ test against it.
            FormulaData LZ = (MA(CAvg, 30) - (1.318500 * STD(CAvg, 30))); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // Zero is passed as a constant level, so this is the only event in the file whose
            // comparison level does not move with CAvg's history.
            FormulaData k0 = (CROSS(CAvg, 0)); k0.Name = "Event";
            // The package carries the Event series alone, with an empty string as its second
            // argument.
            return new FormulaPackage(new FormulaData[] { k0 }, "");
        }

        /// <summary>
        /// LongName and Description are identical in all eight classes, so these properties give
        /// every class the same label and an empty description.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Event test of CAvg against the lower band LZ, with CAvg as the first CROSS argument.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Coffee_XALZ : FormulaBase
    {
        public double N;
        public double N2;
        public double N3;

        public HK_Coffee_XALZ()
        {
            AddParam("N", "1", "1", "100", "", FormulaParamType.Default);
            AddParam("N2", "4", "2", "100", "", FormulaParamType.Default);
            AddParam("N3", "3", "2", "100", "", FormulaParamType.Default);
        }

        /// <summary>
        /// Identical to HK_Coffee_XA0.Run up to the final CROSS.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData MaxHigh = MAX(REF(CLOSE, N), HIGH); MaxHigh.Name = "MaxHigh";
            FormulaData MinLow = MIN(REF(CLOSE, N), LOW); MinLow.Name = "MinLow";
            FormulaData Range = MaxHigh - MinLow; Range.Name = "Range";
            FormulaData Divisor = IF(Range == 0.0, 0.0001, Range); Divisor.Name = "Divisor";
            FormulaData Coffee = ((((CLOSE - MinLow) - (MaxHigh - CLOSE)) / Divisor)); Coffee.Name = "Coffee";
            FormulaData CAvg = WMA(Coffee, N2); CAvg.Name = "CAvg";
            FormulaData BPerAvg = MA(CAvg, N3); BPerAvg.Name = "BPerAvg"; BPerAvg.SetAttrs("ColorBlue");
            FormulaData UZ = (MA(CAvg, 30) + (1.318500 * STD(CAvg, 30))); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(CAvg, 30) - (1.318500 * STD(CAvg, 30))); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // LZ follows the last 30 bars of CAvg, so unlike the zero line the crossing level
            // moves from bar to bar.
            FormulaData k0 = (CROSS(CAvg, LZ)); k0.Name = "Event";
            return new FormulaPackage(new FormulaData[] { k0 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Event test of CAvg against its own N3-bar average BPerAvg, with CAvg first.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Coffee_LANDANIX : FormulaBase
    {
        public double N;
        public double N2;
        public double N3;

        public HK_Coffee_LANDANIX()
        {
            AddParam("N", "1", "1", "100", "", FormulaParamType.Default);
            AddParam("N2", "4", "2", "100", "", FormulaParamType.Default);
            AddParam("N3", "3", "2", "100", "", FormulaParamType.Default);
        }

        /// <summary>
        /// Identical to HK_Coffee_XA0.Run up to the final CROSS.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData MaxHigh = MAX(REF(CLOSE, N), HIGH); MaxHigh.Name = "MaxHigh";
            FormulaData MinLow = MIN(REF(CLOSE, N), LOW); MinLow.Name = "MinLow";
            FormulaData Range = MaxHigh - MinLow; Range.Name = "Range";
            FormulaData Divisor = IF(Range == 0.0, 0.0001, Range); Divisor.Name = "Divisor";
            FormulaData Coffee = ((((CLOSE - MinLow) - (MaxHigh - CLOSE)) / Divisor)); Coffee.Name = "Coffee";
            FormulaData CAvg = WMA(Coffee, N2); CAvg.Name = "CAvg";
            FormulaData BPerAvg = MA(CAvg, N3); BPerAvg.Name = "BPerAvg"; BPerAvg.SetAttrs("ColorBlue");
            FormulaData UZ = (MA(CAvg, 30) + (1.318500 * STD(CAvg, 30))); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(CAvg, 30) - (1.318500 * STD(CAvg, 30))); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // Both arguments derive from the same Coffee series, and N3 sets how far BPerAvg lags
            // behind CAvg.
            FormulaData k0 = (CROSS(CAvg, BPerAvg)); k0.Name = "Event";
            return new FormulaPackage(new FormulaData[] { k0 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Event test of CAvg against the upper band UZ, with CAvg as the first CROSS argument.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Coffee_XAUZ : FormulaBase
    {
        public double N;
        public double N2;
        public double N3;

        public HK_Coffee_XAUZ()
        {
            AddParam("N", "1", "1", "100", "", FormulaParamType.Default);
            AddParam("N2", "4", "2", "100", "", FormulaParamType.Default);
            AddParam("N3", "3", "2", "100", "", FormulaParamType.Default);
        }

        /// <summary>
        /// Identical to HK_Coffee_XA0.Run up to the final CROSS.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData MaxHigh = MAX(REF(CLOSE, N), HIGH); MaxHigh.Name = "MaxHigh";
            FormulaData MinLow = MIN(REF(CLOSE, N), LOW); MinLow.Name = "MinLow";
            FormulaData Range = MaxHigh - MinLow; Range.Name = "Range";
            FormulaData Divisor = IF(Range == 0.0, 0.0001, Range); Divisor.Name = "Divisor";
            FormulaData Coffee = ((((CLOSE - MinLow) - (MaxHigh - CLOSE)) / Divisor)); Coffee.Name = "Coffee";
            FormulaData CAvg = WMA(Coffee, N2); CAvg.Name = "CAvg";
            FormulaData BPerAvg = MA(CAvg, N3); BPerAvg.Name = "BPerAvg"; BPerAvg.SetAttrs("ColorBlue");
            FormulaData UZ = (MA(CAvg, 30) + (1.318500 * STD(CAvg, 30))); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(CAvg, 30) - (1.318500 * STD(CAvg, 30))); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // UZ is recomputed every bar from the trailing 30 values of CAvg, as LZ is in
            // HK_Coffee_XALZ.
            FormulaData k0 = (CROSS(CAvg, UZ)); k0.Name = "Event";
            return new FormulaPackage(new FormulaData[] { k0 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Counterpart of HK_Coffee_XA0 with the CROSS arguments swapped.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Coffee_XB0 : FormulaBase
    {
        public double N;
        public double N2;
        public double N3;

        public HK_Coffee_XB0()
        {
            AddParam("N", "1", "1", "100", "", FormulaParamType.Default);
            AddParam("N2", "4", "2", "100", "", FormulaParamType.Default);
            AddParam("N3", "3", "2", "100", "", FormulaParamType.Default);
        }

        /// <summary>
        /// Identical to HK_Coffee_XA0.Run up to the final CROSS.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData MaxHigh = MAX(REF(CLOSE, N), HIGH); MaxHigh.Name = "MaxHigh";
            FormulaData MinLow = MIN(REF(CLOSE, N), LOW); MinLow.Name = "MinLow";
            FormulaData Range = MaxHigh - MinLow; Range.Name = "Range";
            FormulaData Divisor = IF(Range == 0.0, 0.0001, Range); Divisor.Name = "Divisor";
            FormulaData Coffee = ((((CLOSE - MinLow) - (MaxHigh - CLOSE)) / Divisor)); Coffee.Name = "Coffee";
            FormulaData CAvg = WMA(Coffee, N2); CAvg.Name = "CAvg";
            FormulaData BPerAvg = MA(CAvg, N3); BPerAvg.Name = "BPerAvg"; BPerAvg.SetAttrs("ColorBlue");
            FormulaData UZ = (MA(CAvg, 30) + (1.318500 * STD(CAvg, 30))); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(CAvg, 30) - (1.318500 * STD(CAvg, 30))); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // Swapping the arguments relative to HK_Coffee_XA0 makes zero the first series, so the
            // crossing is read in the opposite direction.
            FormulaData k0 = (CROSS(0, CAvg)); k0.Name = "Event";
            return new FormulaPackage(new FormulaData[] { k0 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Counterpart of HK_Coffee_XALZ with the CROSS arguments swapped.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Coffee_XBLZ : FormulaBase
    {
        public double N;
        public double N2;
        public double N3;

        public HK_Coffee_XBLZ()
        {
            AddParam("N", "1", "1", "100", "", FormulaParamType.Default);
            AddParam("N2", "4", "2", "100", "", FormulaParamType.Default);
            AddParam("N3", "3", "2", "100", "", FormulaParamType.Default);
        }

        /// <summary>
        /// Identical to HK_Coffee_XA0.Run up to the final CROSS.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData MaxHigh = MAX(REF(CLOSE, N), HIGH); MaxHigh.Name = "MaxHigh";
            FormulaData MinLow = MIN(REF(CLOSE, N), LOW); MinLow.Name = "MinLow";
            FormulaData Range = MaxHigh - MinLow; Range.Name = "Range";
            FormulaData Divisor = IF(Range == 0.0, 0.0001, Range); Divisor.Name = "Divisor";
            FormulaData Coffee = ((((CLOSE - MinLow) - (MaxHigh - CLOSE)) / Divisor)); Coffee.Name = "Coffee";
            FormulaData CAvg = WMA(Coffee, N2); CAvg.Name = "CAvg";
            FormulaData BPerAvg = MA(CAvg, N3); BPerAvg.Name = "BPerAvg"; BPerAvg.SetAttrs("ColorBlue");
            FormulaData UZ = (MA(CAvg, 30) + (1.318500 * STD(CAvg, 30))); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(CAvg, 30) - (1.318500 * STD(CAvg, 30))); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // LZ comes first here, the reverse of HK_Coffee_XALZ, so this tests the opposite
            // direction of crossing against the lower band.
            FormulaData k0 = (CROSS(LZ, CAvg)); k0.Name = "Event";
            return new FormulaPackage(new FormulaData[] { k0 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Counterpart of HK_Coffee_LANDANIX with the CROSS arguments swapped.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Coffee_XBS : FormulaBase
    {
        public double N;
        public double N2;
        public double N3;

        public HK_Coffee_XBS()
        {
            AddParam("N", "1", "1", "100", "", FormulaParamType.Default);
            AddParam("N2", "4", "2", "100", "", FormulaParamType.Default);
            AddParam("N3", "3", "2", "100", "", FormulaParamType.Default);
        }

        /// <summary>
        /// Identical to HK_Coffee_XA0.Run up to the final CROSS.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData MaxHigh = MAX(REF(CLOSE, N), HIGH); MaxHigh.Name = "MaxHigh";
            FormulaData MinLow = MIN(REF(CLOSE, N), LOW); MinLow.Name = "MinLow";
            FormulaData Range = MaxHigh - MinLow; Range.Name = "Range";
            FormulaData Divisor = IF(Range == 0.0, 0.0001, Range); Divisor.Name = "Divisor";
            FormulaData Coffee = ((((CLOSE - MinLow) - (MaxHigh - CLOSE)) / Divisor)); Coffee.Name = "Coffee";
            FormulaData CAvg = WMA(Coffee, N2); CAvg.Name = "CAvg";
            FormulaData BPerAvg = MA(CAvg, N3); BPerAvg.Name = "BPerAvg"; BPerAvg.SetAttrs("ColorBlue");
            FormulaData UZ = (MA(CAvg, 30) + (1.318500 * STD(CAvg, 30))); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(CAvg, 30) - (1.318500 * STD(CAvg, 30))); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // BPerAvg comes first here, the reverse of HK_Coffee_LANDANIX, so the crossing is read
            // in the opposite direction.
            FormulaData k0 = (CROSS(BPerAvg, CAvg)); k0.Name = "Event";
            return new FormulaPackage(new FormulaData[] { k0 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

    /// <summary>
    /// Counterpart of HK_Coffee_XAUZ with the CROSS arguments swapped.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Coffee_XBUZ : FormulaBase
    {
        public double N;
        public double N2;
        public double N3;

        public HK_Coffee_XBUZ()
        {
            AddParam("N", "1", "1", "100", "", FormulaParamType.Default);
            AddParam("N2", "4", "2", "100", "", FormulaParamType.Default);
            AddParam("N3", "3", "2", "100", "", FormulaParamType.Default);
        }

        /// <summary>
        /// Identical to HK_Coffee_XA0.Run up to the final CROSS.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData MaxHigh = MAX(REF(CLOSE, N), HIGH); MaxHigh.Name = "MaxHigh";
            FormulaData MinLow = MIN(REF(CLOSE, N), LOW); MinLow.Name = "MinLow";
            FormulaData Range = MaxHigh - MinLow; Range.Name = "Range";
            FormulaData Divisor = IF(Range == 0.0, 0.0001, Range); Divisor.Name = "Divisor";
            FormulaData Coffee = ((((CLOSE - MinLow) - (MaxHigh - CLOSE)) / Divisor)); Coffee.Name = "Coffee";
            FormulaData CAvg = WMA(Coffee, N2); CAvg.Name = "CAvg";
            FormulaData BPerAvg = MA(CAvg, N3); BPerAvg.Name = "BPerAvg"; BPerAvg.SetAttrs("ColorBlue");
            FormulaData UZ = (MA(CAvg, 30) + (1.318500 * STD(CAvg, 30))); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(CAvg, 30) - (1.318500 * STD(CAvg, 30))); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // UZ comes first here, the reverse of HK_Coffee_XAUZ, so this tests the opposite
            // direction of crossing against the upper band.
            FormulaData k0 = (CROSS(UZ, CAvg)); k0.Name = "Event";
            return new FormulaPackage(new FormulaData[] { k0 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
