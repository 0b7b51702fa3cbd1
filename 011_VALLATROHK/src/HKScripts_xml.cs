/*
 * Builds chart formulas in the "HK" category: each class is a FormulaBase whose Run takes a data
 * provider and returns a FormulaPackage of named series. Seven classes compute the same score, in
 * which volume times the change in close is smoothed by three EMAs, each EMA becomes +1 or -1, and
 * the three are summed into Total. HK_3_Force_Index_System returns Total itself, and the six other
 * scoring classes return a CROSS between Total and a fixed level, with Total passed first in the
 * XA classes and second in the XB classes. Each _WKLY class does no math of its own and fetches
 * one signal class through FML by a name string. HK_3_Median_Price_in_a_Row separately scores the
 * ordering of three moving averages of the bar midpoint.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Returns the raw score rather than a crossing signal. The body of Run is repeated step for
    /// step in the six signal classes below, so any change to the score here has to be copied into
    /// each of them to keep the classes in step.
    /// </summary>
    [UserCategory("HK")]
    public class HK_3_Force_Index_System : FormulaBase
    {
        #region external variables declaration & initiation

        /// <summary>
        /// EMA period for FI1 in Run; spelled the same as the "N1" string registered in the
        /// constructor.
        /// </summary>
        public double N1;

        /// <summary>
        /// EMA period for FI2 in Run.
        /// </summary>
        public double N2;

        /// <summary>
        /// EMA period for FI3 in Run.
        /// </summary>
        public double N3;

        #endregion external variables declaration & initiation

        #region Constructor

        /// <summary>
        /// Registers the three parameters by name. No code in this class assigns the fields
        /// themselves, so Run reads whatever values N1 to N3 hold when it is called.
        /// </summary>
        public HK_3_Force_Index_System()
            : base()
        {
            // The strings are positional arguments. In this class the third value differs from the
            // second (2, 3, 4 against 3, 5, 8), while every signal class repeats the second value
            // in the third slot.
            AddParam("N1", "3", "2", "100", "", FormulaParamType.Normal);

            AddParam("N2", "5", "3", "100", "", FormulaParamType.Normal);

            AddParam("N3", "8", "4", "100", "", FormulaParamType.Normal);

        }

        #endregion Constructor

        #region Override

        /// <summary>
        /// Stores the provider, then builds each series from the ones before it in a fixed order:
        /// RAW, then FI1 to FI3, then Con1 to Con3, then Total.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built; every expression below comes after this line.
            DataProvider = DP;

            //VAR1:=V*(C-REF(C,1));
            var VAR1 = V * (C - REF(C, 1));
            // RAW is volume times the change in close from the previous bar. A close going from
            // 10.00 to 10.50 on volume 1000 gives 500, the same drop gives -500, and an unchanged
            // close gives 0 whatever the volume.
            VAR1.Name = "RAW";

            // The same RAW series is smoothed three times with only the period changing; with N1
            // 3, N2 5 and N3 8 the lines run from quickest to slowest to react.
            var FI1 = EMA(VAR1, N1);
            FI1.Name = "FI1";
            // The colour attribute only affects drawing; FI1 to FI3 are not placed in the package
            // this class returns.
            FI1.SetAttrs("ColorGreen");

            var FI2 = EMA(VAR1, N2);
            FI2.Name = "FI2";
            FI2.SetAttrs("ColorRed");

            var FI3 = EMA(VAR1, N3);
            FI3.Name = "FI3";
            FI3.SetAttrs("ColorBlue");

            // Zero is not greater than zero, so an EMA of exactly 0 scores -1; the score has no
            // neutral value.
            var Con1 = IF(FI1 > 0, 1, -1);
            Con1.Name = "Con1";

            var Con2 = IF(FI2 > 0, 1, -1);
            Con2.Name = "Con2";

            var Con3 = IF(FI3 > 0, 1, -1);
            Con3.Name = "Con3";

            // Each Con is 1 or -1, so Total can only be 3, 1, -1 or -3: 3 when all three EMAs are
            // positive, 1 when two are, -1 when one is and -3 when none is.
            var Total = Con1 + Con2 + Con3;
            Total.Name = "Total";
            Total.SetAttrs("colorstick");
            

            // Only Total is returned; RAW, the EMAs and the Con series exist just for this call.
            return new FormulaPackage(new FormulaData[] { Total }, "");
        }

        public override string LongName
        {
            get
            {
                // The same LongName as HK_3_Median_Price_in_a_Row; the signal classes all use
                // "Event" instead.
                return "System";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        #endregion Override

    }

    /// <summary>
    /// Same score as HK_3_Force_Index_System, reduced to one signal series against the level 2.25.
    /// </summary>
    [UserCategory("HK")]
    public class HK_3_Force_Index_XA225 : FormulaBase
    {
        #region external variables declaration & initiation

        public double N1;

        public double N2;

        public double N3;

        #endregion external variables declaration & initiation

        #region Constructor

        public HK_3_Force_Index_XA225()
            : base()
        {
            // Here the third value repeats the second, unlike in HK_3_Force_Index_System.
            AddParam("N1", "3", "3", "100", "", FormulaParamType.Normal);

            AddParam("N2", "5", "5", "100", "", FormulaParamType.Normal);

            AddParam("N3", "8", "8", "100", "", FormulaParamType.Normal);

        }

        #endregion Constructor

        #region Override

        /// <summary>
        /// Builds Total exactly as HK_3_Force_Index_System does, then adds a single CROSS on top.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

               //VAR1:=V*(C-REF(C,1));
            var VAR1 = V * (C - REF(C, 1));
            VAR1.Name = "RAW";

            var FI1 = EMA(VAR1, N1);
            FI1.Name = "FI1";
            FI1.SetAttrs("ColorGreen");

            var FI2 = EMA(VAR1, N2);
            FI2.Name = "FI2";
            FI2.SetAttrs("ColorRed");

            var FI3 = EMA(VAR1, N3);
            FI3.Name = "FI3";
            FI3.SetAttrs("ColorBlue");

            var Con1 = IF(FI1 > 0, 1, -1);
            Con1.Name = "Con1";

            var Con2 = IF(FI2 > 0, 1, -1);
            Con2.Name = "Con2";

            var Con3 = IF(FI3 > 0, 1, -1);
            Con3.Name = "Con3";

            var Total = Con1 + Con2 + Con3;
            Total.Name = "Total";
            Total.SetAttrs("colorstick");

            // Total is the first argument and 2.25 the second. Since Total only takes -3, -1, 1
            // and 3, the level 2.25 can only be passed when Total moves between 1 and 3, that is,
            // between two and three positive EMAs.
            var Event = CROSS(Total, 2.25);
            Event.Name = "Event";
            

            // Only Event is returned, so Total and the EMAs are computed but not handed back.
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

        #endregion Override

    }

    /// <summary>
    /// Weekly companion of HK_3_Force_Index_XA225: no parameters and no math, just a lookup of that
    /// class by name.
    /// </summary>
    [UserCategory("HK")]
    public class HK_3_Force_Index_XA225_WKLY : FormulaBase
    {
        #region external variables declaration & initiation

        #endregion external variables declaration & initiation

        #region Constructor

        public HK_3_Force_Index_XA225_WKLY()
            : base()
        {
        }

        #endregion Constructor

        #region Override

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

               // The string names the sibling class with an "HK." prefix matching its UserCategory
               // and a "#Week1" suffix. The compiler does not check it, so renaming
               // HK_3_Force_Index_XA225 or its category means editing this string by hand.
               var Event = FML("HK.HK_3_Force_Index_XA225#Week1");
            // Gives the fetched series the same name the daily class uses for its signal.
            Event.Name = "Event";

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

        #endregion Override

    }

    /// <summary>
    /// Same score, with the signal taken against -2.25.
    /// </summary>
    [UserCategory("HK")]
    public class HK_3_Force_Index_XAn225 : FormulaBase
    {
        #region external variables declaration & initiation

        public double N1;

        public double N2;

        public double N3;

        #endregion external variables declaration & initiation

        #region Constructor

        public HK_3_Force_Index_XAn225()
            : base()
        {
            // Identical parameter set to HK_3_Force_Index_XA225, so both classes score the same
            // data the same way by default.
            AddParam("N1", "3", "3", "100", "", FormulaParamType.Normal);

            AddParam("N2", "5", "5", "100", "", FormulaParamType.Normal);

            AddParam("N3", "8", "8", "100", "", FormulaParamType.Normal);

        }

        #endregion Constructor

        #region Override

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

               //VAR1:=V*(C-REF(C,1));
            var VAR1 = V * (C - REF(C, 1));
            VAR1.Name = "RAW";

            var FI1 = EMA(VAR1, N1);
            FI1.Name = "FI1";
            FI1.SetAttrs("ColorGreen");

            var FI2 = EMA(VAR1, N2);
            FI2.Name = "FI2";
            FI2.SetAttrs("ColorRed");

            var FI3 = EMA(VAR1, N3);
            FI3.Name = "FI3";
            FI3.SetAttrs("ColorBlue");

            var Con1 = IF(FI1 > 0, 1, -1);
            Con1.Name = "Con1";

            var Con2 = IF(FI2 > 0, 1, -1);
            Con2.Name = "Con2";

            var Con3 = IF(FI3 > 0, 1, -1);
            Con3.Name = "Con3";

            var Total = Con1 + Con2 + Con3;
            Total.Name = "Total";
            Total.SetAttrs("colorstick");

            // -2.25 lies between -3 and -1, so this crossing can only happen where Total moves
            // between -3 and -1, that is, between no positive EMAs and one.
            var Event = CROSS(Total, -2.25);
            Event.Name = "Event";
            

            // The only signal class that returns Total as well as Event, so its package has two
            // series where the others have one.
            return new FormulaPackage(new FormulaData[] { Event, Total }, "");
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

        #endregion Override

    }

    /// <summary>
    /// Weekly companion of HK_3_Force_Index_XAn225, fetched by name.
    /// </summary>
    [UserCategory("HK")]
    public class HK_3_Force_Index_XAn225_WKLY : FormulaBase
    {
        #region external variables declaration & initiation

        #endregion external variables declaration & initiation

        #region Constructor

        public HK_3_Force_Index_XAn225_WKLY()
            : base()
        {
        }

        #endregion Constructor

        #region Override

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

               // Name string tied to HK_3_Force_Index_XAn225 and the "HK" category; keep it in
               // step with that class.
               var Event = FML("HK.HK_3_Force_Index_XAn225#Week1");
            Event.Name = "Event";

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

        #endregion Override

    }

    /// <summary>
    /// Same score, with the signal taken against zero.
    /// </summary>
    [UserCategory("HK")]
    public class HK_3_Force_Index_XAZ : FormulaBase
    {
        #region external variables declaration & initiation

        public double N1;

        public double N2;

        public double N3;

        #endregion external variables declaration & initiation

        #region Constructor

        public HK_3_Force_Index_XAZ()
            : base()
        {
            AddParam("N1", "3", "3", "100", "", FormulaParamType.Normal);

            AddParam("N2", "5", "5", "100", "", FormulaParamType.Normal);

            AddParam("N3", "8", "8", "100", "", FormulaParamType.Normal);

        }

        #endregion Constructor

        #region Override

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            //VAR1:=V*(C-REF(C,1));
                var VAR1 = V * (C - REF(C, 1));
            VAR1.Name = "RAW";

            var FI1 = EMA(VAR1, N1);
            FI1.Name = "FI1";
            FI1.SetAttrs("ColorGreen");

            var FI2 = EMA(VAR1, N2);
            FI2.Name = "FI2";
            FI2.SetAttrs("ColorRed");

            var FI3 = EMA(VAR1, N3);
            FI3.Name = "FI3";
            FI3.SetAttrs("ColorBlue");

            var Con1 = IF(FI1 > 0, 1, -1);
            Con1.Name = "Con1";

            var Con2 = IF(FI2 > 0, 1, -1);
            Con2.Name = "Con2";

            var Con3 = IF(FI3 > 0, 1, -1);
            Con3.Name = "Con3";

            var Total = Con1 + Con2 + Con3;
            Total.Name = "Total";
            Total.SetAttrs("colorstick");

            // 0 lies between -1 and 1, the middle of Total's range, so this crossing marks the
            // step between one and two positive EMAs, where the majority sign of the three lines
            // flips.
            var Event = CROSS(Total, 0);
            Event.Name = "Event";
            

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

        #endregion Override

    }

    /// <summary>
    /// Weekly companion of HK_3_Force_Index_XAZ, fetched by name.
    /// </summary>
    [UserCategory("HK")]
    public class HK_3_Force_Index_XAZ_WKLY : FormulaBase
    {
        #region external variables declaration & initiation

        #endregion external variables declaration & initiation

        #region Constructor

        public HK_3_Force_Index_XAZ_WKLY()
            : base()
        {
        }

        #endregion Constructor

        #region Override

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

               // Name string tied to HK_3_Force_Index_XAZ; a rename there has to be repeated here.
               var Event = FML("HK.HK_3_Force_Index_XAZ#Week1");
            Event.Name = "Event";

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

        #endregion Override

    }

    /// <summary>
    /// Mirror of HK_3_Force_Index_XA225 with the CROSS arguments in the other order.
    /// </summary>
    [UserCategory("HK")]
    public class HK_3_Force_Index_XB225 : FormulaBase
    {
        #region external variables declaration & initiation

        public double N1;

        public double N2;

        public double N3;

        #endregion external variables declaration & initiation

        #region Constructor

        public HK_3_Force_Index_XB225()
            : base()
        {
            AddParam("N1", "3", "3", "100", "", FormulaParamType.Normal);

            AddParam("N2", "5", "5", "100", "", FormulaParamType.Normal);

            AddParam("N3", "8", "8", "100", "", FormulaParamType.Normal);

        }

        #endregion Constructor

        #region Override

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            //VAR1:=V*(C-REF(C,1));
            var VAR1 = V * (C - REF(C, 1));
            VAR1.Name = "RAW";

            var FI1 = EMA(VAR1, N1);
            FI1.Name = "FI1";
            FI1.SetAttrs("ColorGreen");

            var FI2 = EMA(VAR1, N2);
            FI2.Name = "FI2";
            FI2.SetAttrs("ColorRed");

            var FI3 = EMA(VAR1, N3);
            FI3.Name = "FI3";
            FI3.SetAttrs("ColorBlue");

            var Con1 = IF(FI1 > 0, 1, -1);
            Con1.Name = "Con1";

            var Con2 = IF(FI2 > 0, 1, -1);
            Con2.Name = "Con2";

            var Con3 = IF(FI3 > 0, 1, -1);
            Con3.Name = "Con3";

            var Total = Con1 + Con2 + Con3;
            Total.Name = "Total";
            Total.SetAttrs("colorstick");

            // 2.25 comes first and Total second, the reverse of HK_3_Force_Index_XA225, so the two
            // classes compare the same pair in opposite order. The level can still only be passed
            // where Total moves between 1 and 3.
            var Event = CROSS(2.25, Total);
            Event.Name = "Event";
            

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

        #endregion Override

    }

    /// <summary>
    /// Weekly companion of HK_3_Force_Index_XB225, fetched by name.
    /// </summary>
    [UserCategory("HK")]
    public class HK_3_Force_Index_XB225_WKLY : FormulaBase
    {
        #region external variables declaration & initiation

        #endregion external variables declaration & initiation

        #region Constructor

        public HK_3_Force_Index_XB225_WKLY()
            : base()
        {
        }

        #endregion Constructor

        #region Override

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

               // Name string tied to HK_3_Force_Index_XB225 and its category.
               var Event = FML("HK.HK_3_Force_Index_XB225#Week1");
            Event.Name = "Event";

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

        #endregion Override

    }

    /// <summary>
    /// Mirror of HK_3_Force_Index_XAn225 with the CROSS arguments reversed; unlike that class it
    /// returns only Event.
    /// </summary>
    [UserCategory("HK")]
    public class HK_3_Force_Index_XBn225 : FormulaBase
    {
        #region external variables declaration & initiation

        public double N1;

        public double N2;

        public double N3;

        #endregion external variables declaration & initiation

        #region Constructor

        public HK_3_Force_Index_XBn225()
            : base()
        {
            AddParam("N1", "3", "3", "100", "", FormulaParamType.Normal);

            AddParam("N2", "5", "5", "100", "", FormulaParamType.Normal);

            AddParam("N3", "8", "8", "100", "", FormulaParamType.Normal);

        }

        #endregion Constructor

        #region Override

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

               //VAR1:=V*(C-REF(C,1));
            var VAR1 = V * (C - REF(C, 1));
            VAR1.Name = "RAW";

            var FI1 = EMA(VAR1, N1);
            FI1.Name = "FI1";
            FI1.SetAttrs("ColorGreen");

            var FI2 = EMA(VAR1, N2);
            FI2.Name = "FI2";
            FI2.SetAttrs("ColorRed");

            var FI3 = EMA(VAR1, N3);
            FI3.Name = "FI3";
            FI3.SetAttrs("ColorBlue");

            var Con1 = IF(FI1 > 0, 1, -1);
            Con1.Name = "Con1";

            var Con2 = IF(FI2 > 0, 1, -1);
            Con2.Name = "Con2";

            var Con3 = IF(FI3 > 0, 1, -1);
            Con3.Name = "Con3";

            var Total = Con1 + Con2 + Con3;
            Total.Name = "Total";
            Total.SetAttrs("colorstick");

            // -2.25 is first and Total second; the level sits between -3 and -1, so only moves
            // between no positive EMAs and one can trigger it.
            var Event = CROSS(-2.25, Total);
            Event.Name = "Event";
            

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

        #endregion Override

    }

    /// <summary>
    /// Weekly companion of HK_3_Force_Index_XBn225, fetched by name.
    /// </summary>
    [UserCategory("HK")]
    public class HK_3_Force_Index_XBn225_WKLY : FormulaBase
    {
        #region external variables declaration & initiation

        #endregion external variables declaration & initiation

        #region Constructor

        public HK_3_Force_Index_XBn225_WKLY()
            : base()
        {
        }

        #endregion Constructor

        #region Override

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

               // Name string tied to HK_3_Force_Index_XBn225; keep it in step with that class
               // name.
               var Event = FML("HK.HK_3_Force_Index_XBn225#Week1");
            Event.Name = "Event";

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

        #endregion Override

    }

    /// <summary>
    /// Mirror of HK_3_Force_Index_XAZ with the CROSS arguments reversed.
    /// </summary>
    [UserCategory("HK")]
    public class HK_3_Force_Index_XBZ : FormulaBase
    {
        #region external variables declaration & initiation

        public double N1;

        public double N2;

        public double N3;

        #endregion external variables declaration & initiation

        #region Constructor

        public HK_3_Force_Index_XBZ()
            : base()
        {
            AddParam("N1", "3", "3", "100", "", FormulaParamType.Normal);

            AddParam("N2", "5", "5", "100", "", FormulaParamType.Normal);

            AddParam("N3", "8", "8", "100", "", FormulaParamType.Normal);

        }

        #endregion Constructor

        #region Override

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

               //VAR1:=V*(C-REF(C,1));
            var VAR1 = V * (C - REF(C, 1));
            VAR1.Name = "RAW";

            var FI1 = EMA(VAR1, N1);
            FI1.Name = "FI1";
            FI1.SetAttrs("ColorGreen");

            var FI2 = EMA(VAR1, N2);
            FI2.Name = "FI2";
            FI2.SetAttrs("ColorRed");

            var FI3 = EMA(VAR1, N3);
            FI3.Name = "FI3";
            FI3.SetAttrs("ColorBlue");

            var Con1 = IF(FI1 > 0, 1, -1);
            Con1.Name = "Con1";

            var Con2 = IF(FI2 > 0, 1, -1);
            Con2.Name = "Con2";

            var Con3 = IF(FI3 > 0, 1, -1);
            Con3.Name = "Con3";

            var Total = Con1 + Con2 + Con3;
            Total.Name = "Total";
            Total.SetAttrs("colorstick");

            // 0 is first and Total second. Because Total never equals 0, the crossing can only
            // happen where Total steps between -1 and 1.
            var Event = CROSS(0, Total);
            Event.Name = "Event";
            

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

        #endregion Override

    }

    /// <summary>
    /// Weekly companion of HK_3_Force_Index_XBZ, fetched by name.
    /// </summary>
    [UserCategory("HK")]
    public class HK_3_Force_Index_XBZ_WKLY : FormulaBase
    {
        #region external variables declaration & initiation

        #endregion external variables declaration & initiation

        #region Constructor

        public HK_3_Force_Index_XBZ_WKLY()
            : base()
        {
        }

        #endregion Constructor

        #region Override

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

               // Name string tied to HK_3_Force_Index_XBZ and its "HK" category.
               var Event = FML("HK.HK_3_Force_Index_XBZ#Week1");
            Event.Name = "Event";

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

        #endregion Override

    }

    /// <summary>
    /// Scores how three moving averages of the bar midpoint are ordered; it shares no series with
    /// the force-index classes.
    /// </summary>
    [UserCategory("HK")]
    public class HK_3_Median_Price_in_a_Row : FormulaBase
    {
        #region external variables declaration & initiation

        #endregion external variables declaration & initiation

        #region Constructor

        /// <summary>
        /// Registers no parameters, so the periods 5, 8 and 13 in Run can only be changed in code.
        /// </summary>
        public HK_3_Median_Price_in_a_Row()
            : base()
        {
        }

        #endregion Constructor

        #region Override

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // (H+L)/2 is the middle of each bar's range, so a high of 11 and a low of 9 give 10.
            // Green averages it over 5 bars, Red over 8 and Blue over 13.
            var Green = MA((H + L) / 2, 5);
            Green.Name = "Green";

            var Red = MA((H + L) / 2, 8);
            Red.Name = "Red";

            var Blue = MA((H + L) / 2, 13);
            Blue.Name = "Blue";

            // Both tests are strict: 1 only when Green > Red > Blue, -1 only when Green < Red <
            // Blue, and 0 for any other order or any tie. Green 10.2, Red 10.1, Blue 10.0 gives 1,
            // but Red and Blue both at 10.0 gives 0.
            var D = IF(Green > Red & Red > Blue, 1, IF(Green < Red & Red < Blue, -1, 0));
            D.Name = "D";
            D.SetAttrs("ColorStick");

            // Only D is returned; Green, Red and Blue are named but stay inside this call.
            return new FormulaPackage(new FormulaData[] { D }, "");
        }

        public override string LongName
        {
            get
            {
                return "System";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        #endregion Override

    }
}
