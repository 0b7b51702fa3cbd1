/*
 * Six scan formulas each rebuild the B = close / EMA(close, N) ratio, its Sig-bar EMA Signal, the
 * 30-bar MA ± 1.3185·STD bands and the constant 1 line. Each formula then returns only one Event
 * series, taken from a single crossing test. XA1, XALZ and LANDANIX test B crossing above 1, LZ
 * and Signal. XB1, XBS and XBUZ test B crossing below 1, Signal and UZ. The classes share no
 * state, and each Run stands on its own after it assigns the data provider.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static System.Net.Mime.MediaTypeNames;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Close_Divided_by_EMA_XA1 : FormulaBase
    {
        public HK_Close_Divided_by_EMA_XA1()
        {
            // These parameter names and defaults match HK_Close_Divided_by_EMA, so N = 10 and Sig
            // = 3 give the same B and Signal as that oscillator.
            AddParam("N", "10", "0", "1000", "");
            AddParam("Sig", "3", "0", "100", "");
        }

        public double N;
        public double SIG;
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData B;
            B = C / EMA(C, N);
            B.Name = "B";
            B.SetAttrs("width2,ColorBlack");

            FormulaData Signal;
            Signal = EMA(B, SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");

            FormulaData UZ;
            UZ = (MA(B, 30) + 1.3185 * STD(B, 30));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            FormulaData LZ;
            LZ = (MA(B, 30) - 1.3185 * STD(B, 30));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            FormulaData OneLine;
            OneLine = 1;
            OneLine.Name = "OneLine";
            OneLine.SetAttrs("ColorBlack");

            FormulaData Event;
            // The test compares B against the constant 1, which is the same as the close rising
            // past its N-bar EMA. For example, B moving from 0.99 on one bar to 1.01 on the next
            // is such a crossing.
            Event = CROSSABOVE(B, OneLine);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorDarkGreen");


            // Only Event goes into the package, so none of the intermediate series are drawn by
            // this formula.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get
            {
                // All six scan classes return this same name, so they differ only by class name.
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

    [UserCategory("HK")]
    public class HK_Close_Divided_by_EMA_XALZ : FormulaBase
    {
        public HK_Close_Divided_by_EMA_XALZ()
        {
            AddParam("N", "10", "0", "1000", "");
            AddParam("Sig", "3", "0", "100", "");
        }

        public double N;
        public double SIG;
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData B;
            B = C / EMA(C, N);
            B.Name = "B";
            B.SetAttrs("width2,ColorBlack");

            FormulaData Signal;
            Signal = EMA(B, SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");

            FormulaData UZ;
            UZ = (MA(B, 30) + 1.3185 * STD(B, 30));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            FormulaData LZ;
            LZ = (MA(B, 30) - 1.3185 * STD(B, 30));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            FormulaData OneLine;
            OneLine = 1;
            OneLine.Name = "OneLine";
            OneLine.SetAttrs("ColorBlack");

            FormulaData Event;
            // LZ moves bar by bar with the 30-bar MA and STD of B. For example, with an MA of 1.00
            // and an STD of 0.02, LZ is 0.97363, and B going from 0.97 to 0.98 crosses above it.
            Event = CROSSABOVE(B, LZ);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorBlue");


            // As in XA1, the package holds Event alone. UZ and OneLine are computed but play no
            // part in this test.
            return new FormulaPackage(new FormulaData[] { Event }, "");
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

    [UserCategory("HK")]
    public class HK_Close_Divided_by_EMA_LANDANIX : FormulaBase
    {
        public HK_Close_Divided_by_EMA_LANDANIX()
        {
            AddParam("N", "10", "0", "1000", "");
            AddParam("Sig", "3", "0", "100", "");
        }

        public double N;
        public double SIG;
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData B;
            B = C / EMA(C, N);
            B.Name = "B";
            B.SetAttrs("width2,ColorBlack");

            FormulaData Signal;
            Signal = EMA(B, SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");

            FormulaData UZ;
            UZ = (MA(B, 30) + 1.3185 * STD(B, 30));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            FormulaData LZ;
            LZ = (MA(B, 30) - 1.3185 * STD(B, 30));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            FormulaData OneLine;
            OneLine = 1;
            OneLine.Name = "OneLine";
            OneLine.SetAttrs("ColorBlack");

            FormulaData Event;
            // Signal is the Sig-bar EMA of B, so with Sig = 3 a rising B pulls above the lagging
            // Signal. For example, B moving to 1.03 while Signal is still 1.02 marks an event.
            Event = CROSSABOVE(B, Signal);
            Event.Name = "Event";
            // Colours distinguish the scans: green for an upward cross of Signal here, and red for
            // the downward cross in XBS.
            Event.SetAttrs("Width2,ColorGreen");


            return new FormulaPackage(new FormulaData[] { Event }, "");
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
    [UserCategory("HK")]
    public class HK_Close_Divided_by_EMA_XB1 : FormulaBase
    {
        public HK_Close_Divided_by_EMA_XB1()
        {
            AddParam("N", "10", "0", "1000", "");
            AddParam("Sig", "3", "0", "100", "");
        }

        public double N;
        public double SIG;
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData B;
            B = C / EMA(C, N);
            B.Name = "B";
            B.SetAttrs("width2,ColorBlack");

            FormulaData Signal;
            Signal = EMA(B, SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");

            FormulaData UZ;
            UZ = (MA(B, 30) + 1.3185 * STD(B, 30));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            FormulaData LZ;
            LZ = (MA(B, 30) - 1.3185 * STD(B, 30));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            FormulaData OneLine;
            OneLine = 1;
            OneLine.Name = "OneLine";
            OneLine.SetAttrs("ColorBlack");

            FormulaData Event;
            // This is the mirror of XA1. B falling from 1.01 to 0.99, meaning the close drops
            // below its N-bar EMA, marks an event.
            Event = CROSSBELOW(B, OneLine);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorDarkRed");


            // Only Event is returned, so the band and Signal series computed above are not shown.
            return new FormulaPackage(new FormulaData[] { Event }, "");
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
    /// Scan that flags B crossing below its Signal line. It mirrors HK_Close_Divided_by_EMA_LANDANIX.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Close_Divided_by_EMA_XBS : FormulaBase
    {
        public HK_Close_Divided_by_EMA_XBS()
        {
            // The same N and Sig defaults as the other scans keep B and Signal identical across
            // them when the parameters are left unchanged.
            AddParam("N", "10", "0", "1000", "");
            AddParam("Sig", "3", "0", "100", "");
        }

        public double N;
        public double SIG;
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData B;
            B = C / EMA(C, N);
            B.Name = "B";
            B.SetAttrs("width2,ColorBlack");

            FormulaData Signal;
            Signal = EMA(B, SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");

            FormulaData UZ;
            UZ = (MA(B, 30) + 1.3185 * STD(B, 30));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            FormulaData LZ;
            LZ = (MA(B, 30) - 1.3185 * STD(B, 30));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            FormulaData OneLine;
            OneLine = 1;
            OneLine.Name = "OneLine";
            OneLine.SetAttrs("ColorBlack");

            FormulaData Event;
            // The test flags the bar where B drops under its Sig-bar EMA. For example, B falling
            // to 1.01 while Signal is 1.02 counts.
            Event = CROSSBELOW(B, Signal);
            Event.Name = "Event";
            // Red pairs with the green of the upward Signal cross in
            // HK_Close_Divided_by_EMA_LANDANIX.
            Event.SetAttrs("Width2,ColorRed");


            return new FormulaPackage(new FormulaData[] { Event }, "");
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

    [UserCategory("HK")]
    public class HK_Close_Divided_by_EMA_XBUZ : FormulaBase
    {
        public HK_Close_Divided_by_EMA_XBUZ()
        {
            AddParam("N", "10", "0", "1000", "");
            AddParam("Sig", "3", "0", "100", "");
        }

        public double N;
        public double SIG;
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData B;
            B = C / EMA(C, N);
            B.Name = "B";
            B.SetAttrs("width2,ColorBlack");

            FormulaData Signal;
            Signal = EMA(B, SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");

            FormulaData UZ;
            UZ = (MA(B, 30) + 1.3185 * STD(B, 30));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            FormulaData LZ;
            LZ = (MA(B, 30) - 1.3185 * STD(B, 30));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            FormulaData OneLine;
            OneLine = 1;
            OneLine.Name = "OneLine";
            OneLine.SetAttrs("ColorBlack");

            FormulaData Event;
            // The test catches B falling back below the upper band. For example, with UZ at
            // 1.02637, B going from 1.03 to 1.02 is an event.
            Event = CROSSBELOW(B, UZ);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorViolet");


            // Event alone is packaged. Its violet colour matches the band colour used by the
            // oscillator formulas.
            return new FormulaPackage(new FormulaData[] { Event }, "");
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
