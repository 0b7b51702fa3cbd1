/*
 * Scores price bars by the order of three moving averages of the median price (H+L)/2, some of
 * them filtered by a phase score built from 50- and 200-bar averages of the close. The System
 * classes return that score D, which is 1, -1 or 0. The Long and Short classes turn D into an
 * Event series with a CROSS test at 0.5 or -0.5, and Neutral marks where D is 0. Each WKLY class
 * computes nothing itself: it asks for a sibling formula by the string passed to FML, with a
 * #WEEK1 suffix. Every Run stores the provider in DataProvider before it builds any series.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    //  Description 
    //----------------------- 
    //  DP
    //
    //  1st
    //      R_Rec = 1.0 ( Buy )
    //      Y_Warn = -1 ( Sell Warning )
    //      G_Acum = 2.0 ( Buy )
    //      R_Disp = -2 ( Sell Warning )
    //      DG_Bull = 3 ( Buy )
    //      DR_Bear = -3 ( Sell Warning )
    //      3MPIAR = +- 1
    //      Event = +- 0.5
    //

    [UserCategory("HK")]
    public class HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase : FormulaBase
    {
        public override string Description
        {
            get { return ""; }
        }

        public override string LongName
        {
            get { return "System"; }
        }

        /// <summary>
        /// Builds the phase score TD from the close, then the three median-price averages, and
        /// combines them into D. Only D goes into the returned package; the named intermediates are
        /// not part of it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that the provider is in place before CLOSE, H, L or MA are used
            // below.
            DataProvider = DP;

            //TA Diamond Phase
            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            // ML1 is the 50-bar average of the close and ML2 the 200-bar one; the six phase tests
            // below compare these two lines with each other and with the close.
            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";
            // Each phase test fixes one of three strict orderings: ML1 against ML2, the close
            // against ML2, and the close against ML1. Of the eight sign combinations, two are
            // contradictory (for example ML1<ML2, CLOSE>ML2 and CLOSE<ML1), and the other six are
            // the six tests here, so at most one of them is nonzero at a time. Example: ML1=100,
            // ML2=110, CLOSE=105 gives RecP=1 and all the others 0.
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");
            // Because the tests exclude each other, the sum is just the value of whichever phase
            // holds: -3 to 3, with a sign that matches the buy or sell side. It is 0 when any two
            // of the compared values are equal, since every test uses a strict comparison.
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";

            // The three averages of the median price use 5, 13 and 34 bars. D tests whether they
            // are strictly ordered, fastest to slowest.
            FormulaData Green = MA((H + L) / 2, 5);
            Green.Name = "Green";
            FormulaData Red = MA((H + L) / 2, 13);
            Red.Name = "Red";
            FormulaData Blue = MA((H + L) / 2, 34);
            Blue.Name = "Blue";

            // "3MPIAR"
            FormulaData D = IF(Green > Red & Red > Blue & TD>0, 1, IF(Green < Red & Red < Blue & TD<0, -1, 0));
            // D is 1 when Green>Red>Blue and TD is positive, -1 when Green<Red<Blue and TD is
            // negative, and 0 otherwise. Example: Green=12, Red=11, Blue=10 with TD=2 gives 1. The
            // same averages with TD=-1 fail the first test and also the inner one, because
            // Green<Red is false, so D is 0. An ordering that disagrees with the phase sign is
            // therefore neutral.
            D.Name = "D";
            D.SetAttrs("ColorStick");

            // Only D is returned; ML1, ML2, TD and the averages are built just to derive it.
            return new FormulaPackage(new[] { D }, "");
        }
    }

    [UserCategory("HK")]
    public class HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_Long : FormulaBase
    {
        public override string Description
        {
            get { return ""; }
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        /// <summary>
        /// Repeats the System computation of D step by step and differs only in returning a
        /// threshold event instead of D.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            //TA Diamond Phase
            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";

            FormulaData Green = MA((H + L) / 2, 5);
            Green.Name = "Green";
            FormulaData Red = MA((H + L) / 2, 13);
            Red.Name = "Red";
            FormulaData Blue = MA((H + L) / 2, 34);
            Blue.Name = "Blue";

            // "3MPIAR"
            FormulaData D = IF(Green > Red & Red > Blue & TD>0, 1, IF(Green < Red & Red < Blue & TD<0, -1, 0));
            D.Name = "D";
            D.SetAttrs("ColorStick");
            //"Event"
            FormulaData Event = CROSS(D, 0.5);
            // The 0.5 level lies between the neutral 0 and the bullish 1, so the test against it
            // separates D=1 from the values 0 and -1.
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }
    }

    [UserCategory("HK")]
    public class HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_Long_WKLY : FormulaBase
    {
        public override string Description
        {
            get { return ""; }
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The string repeats this namespace and the Long class name, so renaming either one
            // means changing this text too.
            FormulaData Event = FML("HK.HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_Long#WEEK1");
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }
    }

    [UserCategory("HK")]
    public class HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_Short : FormulaBase
    {
        public override string Description
        {
            get { return ""; }
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        /// <summary>
        /// Same D as the Long class; only the event test at the end is mirrored.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            //TA Diamond Phase
            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";

            FormulaData Green = MA((H + L) / 2, 5);
            Green.Name = "Green";
            FormulaData Red = MA((H + L) / 2, 13);
            Red.Name = "Red";
            FormulaData Blue = MA((H + L) / 2, 34);
            Blue.Name = "Blue";

            // "3MPIAR"
            FormulaData D = IF(Green > Red & Red > Blue & TD>0, 1, IF(Green < Red & Red < Blue & TD<0, -1, 0));
            D.Name = "D";
            D.SetAttrs("ColorStick");
            //"Event"
            FormulaData Event = CROSS(-0.5, D);
            // The arguments are in the opposite order to the Long test, and -0.5 lies between -1
            // and 0. This mirrors the Long event onto the bearish side and separates D=-1 from 0
            // and 1.
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }
    }

    [UserCategory("HK")]
    public class HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_Short_WKLY : FormulaBase
    {
        public override string Description
        {
            get { return ""; }
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Looks up the Short class by namespace and class name, so it must be kept in step
            // with that class.
            FormulaData Event = FML("HK.HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_Short#WEEK1");
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }
    }

    [UserCategory("HK")]
    public class HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V2 : FormulaBase
    {
        public override string Description
        {
            get { return ""; }
        }

        public override string LongName
        {
            get { return "System"; }
        }

        /// <summary>
        /// Identical to the first System class except for the TD thresholds used when building D.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            //TA Diamond Phase
            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";

            FormulaData Green = MA((H + L) / 2, 5);
            Green.Name = "Green";
            FormulaData Red = MA((H + L) / 2, 13);
            Red.Name = "Red";
            FormulaData Blue = MA((H + L) / 2, 34);
            Blue.Name = "Blue";

            // "3MPIAR"
            FormulaData D = IF(Green > Red & Red > Blue & TD> 1, 1, IF(Green < Red & Red < Blue & TD< -1, -1, 0));
            // The TD test is stricter here: TD>1 allows only the phases worth 2 or 3, and TD<-1
            // only those worth -2 or -3. Example: with the averages rising and TD=1 (RecP alone),
            // the first class gives D=1 but this one gives 0.
            D.Name = "D";
            D.SetAttrs("ColorStick");

            return new FormulaPackage(new[] { D }, "");
        }
    }

    [UserCategory("HK")]
    public class HK_3_Median_Price_in_a_Row_Long : FormulaBase
    {
        public override string Description
        {
            get { return ""; }
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // These in_a_Row classes use no phase filter and faster averages of 5, 8 and 13 bars,
            // so their D is not the same series as the one in the TD-based classes above.
            DataProvider = DP;

            FormulaData Green = MA((H + L) / 2, 5);
            Green.Name = "Green";
            FormulaData Red = MA((H + L) / 2, 8);
            Red.Name = "Red";
            FormulaData Blue = MA((H + L) / 2, 13);
            Blue.Name = "Blue";

            // D depends only on the ordering of the averages. Example: Green=12, Red=11, Blue=10
            // gives 1, Green=10, Red=11, Blue=12 gives -1, and any tie or mixed order gives 0.
            FormulaData D = IF(Green > Red & Red > Blue, 1, IF(Green < Red & Red < Blue, -1, 0));
            D.Name = "D";
            D.SetAttrs("ColorStick");
            // The test against 0.5 singles out D reaching 1, as in the TD-based Long class.
            FormulaData Event = CROSS(D, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }
    }


    [UserCategory("HK")]
    public class HK_3_Median_Price_in_a_Row_Long_WKLY : FormulaBase
    {
        public override string Description
        {
            get { return ""; }
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Names the in_a_Row Long class, not the TD-based Long class, through its exact
            // string.
            FormulaData Event = FML("HK.HK_3_Median_Price_in_a_Row_Long#WEEK1");
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }
    }

    [UserCategory("HK")]
    public class HK_3_Median_Price_in_a_Row_Short : FormulaBase
    {
        public override string Description
        {
            get { return ""; }
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData Green = MA((H + L) / 2, 5);
            Green.Name = "Green";
            FormulaData Red = MA((H + L) / 2, 8);
            Red.Name = "Red";
            FormulaData Blue = MA((H + L) / 2, 13);
            Blue.Name = "Blue";

            // Same ordering test as the Long class; only the event test at the end differs.
            FormulaData D = IF(Green > Red & Red > Blue, 1, IF(Green < Red & Red < Blue, -1, 0));
            D.Name = "D";
            D.SetAttrs("ColorStick");
            // The mirrored test against -0.5 picks out D at -1, the falling ordering.
            FormulaData Event = CROSS(-0.5, D);
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }
    }

    [UserCategory("HK")]
    public class HK_3_Median_Price_in_a_Row_Short_WKLY : FormulaBase
    {
        public override string Description
        {
            get { return ""; }
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Names the in_a_Row Short class through its exact string.
            FormulaData Event = FML("HK.HK_3_Median_Price_in_a_Row_Short#WEEK1");
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }
    }

    [UserCategory("HK")]
    public class HK_3_Median_Price_in_a_Row_Neutral : FormulaBase
    {
        public override string Description
        {
            get { return ""; }
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData Green = MA((H + L) / 2, 5);
            Green.Name = "Green";
            FormulaData Red = MA((H + L) / 2, 8);
            Red.Name = "Red";
            FormulaData Blue = MA((H + L) / 2, 13);
            Blue.Name = "Blue";

            // Same three-state D as the Long and Short classes of this group.
            FormulaData D = IF(Green > Red & Red > Blue, 1, IF(Green < Red & Red < Blue, -1, 0));
            D.Name = "D";
            D.SetAttrs("ColorStick");
            // Unlike the CROSS events, this is a comparison that holds on every bar where D is 0,
            // that is, whenever the three averages are neither strictly rising nor strictly
            // falling. Example: Green=10, Red=10, Blue=9 is a tie, so D is 0 and the event holds.
            FormulaData Event = D == 0;
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }
    }

    [UserCategory("HK")]
    public class HK_3_Median_Price_in_a_Row_Neutral_WKLY : FormulaBase
    {
        public override string Description
        {
            get { return ""; }
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Names the Neutral class through its exact string, with the same #WEEK1 suffix as the
            // other weekly lookups.
            FormulaData Event = FML("HK.HK_3_Median_Price_in_a_Row_Neutral#WEEK1");
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }
    }

}
