/*
 * Builds chart formulas that rank each bar by the order of the close and its 50-bar and 200-bar
 * averages into a phase score TD. Each formula then combines TD with three stacked averages of the
 * bar midpoint (5, 13 and 34 bars) into a direction series D of 1, -1 or 0. V2 and V3 differ only
 * in how strong TD must be: V2 accepts 2 or 3 (or -2, -3), V3 only 3 (or -3). The Long and Short
 * classes turn D into an Event series marking bars where D steps to 1 or to -1, while the plain V3
 * class returns D itself. The WKLY classes compute nothing of their own; each pulls the matching
 * daily formula through FML by a name string ending in #WEEK1.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Daily V2 long formula whose single output, Event, marks bars where D turns to 1.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V2_Long : FormulaBase
    {
        public HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V2_Long() : base() { }

        /// <summary>
        /// Rebuilds every series from the bars of DP on each call, with nothing kept between runs;
        /// all the intermediate series exist only to feed Event.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before any series is built, because CLOSE, H, L and MA read their bars through
            // this provider.
            DataProvider = DP;

            // ML1 and ML2 average the close over 50 and 200 bars; the phase scoring below depends
            // only on how these two and the close are ordered.
            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";

            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";

            // The six phase series each test one strict ordering of CLOSE, ML1 and ML2, so at most
            // one of them is nonzero on a bar. RecP is 1 when ML1 < CLOSE < ML2, for example ML1
            // 90, CLOSE 95, ML2 100.
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");

            // WarnP is -1 when ML2 < CLOSE < ML1, the mirror image of RecP.
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            // AcumP is 2 when ML1 < ML2 < CLOSE: the close is above both averages while the 50-bar
            // one is still under the 200-bar one.
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0 );
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            
            // DispP is -2 when CLOSE < ML2 < ML1, the mirror image of AcumP.
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            
            // BullP is 3 when ML2 < ML1 < CLOSE, the only fully rising ordering.
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0 );
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            
            // BearP is -3 when CLOSE < ML1 < ML2, the only fully falling ordering.
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // Because the orderings exclude each other, the sum equals whichever phase holds, so
            // TD is one of -3, -2, -1, 1, 2, 3. It is 0 only when two of the three values tie
            // exactly, since every comparison is strict. Example: CLOSE 110, ML1 105, ML2 100
            // gives BullP 3 and the rest 0, so TD is 3.
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";

            // Green, Red and Blue average the bar midpoint (H + L) / 2 over 5, 13 and 34 bars;
            // only their relative order is used below.
            FormulaData Green = MA((H + L) / 2, 5);
            Green.Name = "Green";

            FormulaData Red = MA((H + L) / 2, 13);
            Red.Name = "Red";
            
            FormulaData Blue = MA((H + L) / 2, 34);
            Blue.Name = "Blue";

            // D is 1 when the midpoint averages are stacked upward and TD is 2 or 3, -1 when they
            // are stacked downward and TD is -2 or -3, else 0. The two cases cannot both hold,
            // because Green > Red and Green < Red exclude each other. Example: Green 52, Red 51,
            // Blue 50 with TD 2 gives D 1, but with TD 1 (RecP) it gives 0.
            FormulaData D = IF(Green > Red & Red > Blue & TD > 1, 1, IF(Green < Red & Red < Blue & TD < -1, -1, 0));
            D.Name = "D";
            D.SetAttrs("ColorStick");

            // 0.5 lies between the D values 0 and 1, so the cross marks only the bar where D steps
            // up to 1 from 0 or -1, not the later bars where it stays at 1.
            FormulaData Event = CROSS(D, 0.5);
            Event.Name = "Event";

            // The package holds Event alone, so callers of this formula see neither D nor the
            // phase series.
            return new FormulaPackage(new FormulaData[] { Event }, "");


        }


        /// <summary>
        /// LongName is Event in every Long and Short class; only the plain V3 class uses System.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Weekly wrapper around the V2 long formula; it builds no series of its own.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V2_Long_WKLY : FormulaBase
    {
        public HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V2_Long_WKLY() : base() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // FML resolves the daily formula from the text before '#'. Because the wrapper adds no
            // logic, any change to that daily class changes this output too.
            DataProvider = DP;

            
            // The formula is looked up by the string "LANDERA.<class name>#WEEK1", so renaming
            // the daily long class or its "LANDERA" category breaks this lookup without a compile
            // error. The daily Event is evaluated on week bars.
            FormulaData Event = FML("HK.HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V2_Long#WEEK1");
            // Renamed to Event so the wrapper's only output carries the same name as the daily
            // formula's.
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");


        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Short counterpart of the V2 long formula: identical up to D, with only the direction of the
    /// final cross reversed.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V2_Short : FormulaBase
    {
        public HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V2_Short() : base() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";

            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";

            // Phase scoring is copied in every class that computes TD. An edit to one copy must be
            // repeated in the others, or the long and short signals will stop mirroring each
            // other.
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");

            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0 );
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0 );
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

            // Same V2 thresholds as the long class: TD 2 or 3 for 1, TD -2 or -3 for -1.
            FormulaData D = IF(Green > Red & Red > Blue & TD > 1, 1, IF(Green < Red & Red < Blue & TD < -1, -1, 0));
            D.Name = "D";
            D.SetAttrs("ColorStick");

            // The arguments are swapped, so this marks bars where D drops below -0.5, that is,
            // steps to -1 from 0 or 1. Example: D going 0, 0, -1 marks the third bar only.
            FormulaData Event = CROSS(-0.5, D);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");


        }
        



        public override string LongName
        {
            get { return "Event"; } 
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Weekly wrapper around the V2 short formula, following the same pattern as the V2 long
    /// wrapper.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V2_Short_WKLY : FormulaBase
    {
        public HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V2_Short_WKLY() : base() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            
            // The lookup string must match the daily short class name and its "LANDERA" category.
            // Renaming either breaks this without a compile error.
            FormulaData Event = FML("HK.HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V2_Short#WEEK1");
            // Named Event to match the daily short formula's output.
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");


        }

        public override string LongName
        {
            get { return "Event"; } 
        }

        public override string Description
        {
            get { return ""; }
        }
    }

     /// <summary>
     /// V3 system view: scoring identical to V2, stricter phase thresholds, and D itself returned
     /// instead of a cross.
     /// </summary>
     [JalveVel.Edge.UserCategory("HK")]
    public class HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V3 : FormulaBase
    {
        public HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V3() : base() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";

            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";

            // Phase series and TD are built exactly as in the V2 classes.
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");

            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");

            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0 );
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0 );
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";

            // The midpoint averages use the same 5, 13 and 34-bar windows as V2, so only the TD
            // threshold separates the versions.
            FormulaData Green = MA((H + L) / 2, 5);
            Green.Name = "Green";

            FormulaData Red = MA((H + L) / 2, 13);
            Red.Name = "Red";
            
            FormulaData Blue = MA((H + L) / 2, 34);
            Blue.Name = "Blue";

            // V3 accepts only the extreme phases: TD > 2 leaves just BullP (3), and TD < -2 leaves
            // just BearP (-3). Example: with upward-stacked averages, TD 2 (AcumP) gives D 1 in V2
            // but 0 here.
            FormulaData D = IF(Green > Red & Red > Blue & TD > 2, 1, IF(Green < Red & Red < Blue & TD < -2, -1, 0));
            D.Name = "D";
            D.SetAttrs("ColorStick");

            // Returning D gives a value of -1, 0 or 1 on every bar, not just on the bars where it
            // changes.
            return new FormulaPackage(new FormulaData[] { D }, "");

        }



        /// <summary>
        /// System rather than Event, since the output here is the state series D.
        /// </summary>
        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// V3 long formula: V3 thresholds with the same upward cross of 0.5 as the V2 long class.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V3_Long : FormulaBase
    {
        public HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V3_Long() : base() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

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

            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0 );
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0 );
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

            // Only TD 3 (close above ML1 above ML2) together with Green > Red > Blue yields 1.
            FormulaData D = IF(Green > Red & Red > Blue & TD > 2, 1, IF(Green < Red & Red < Blue & TD < -2, -1, 0));
            D.Name = "D";
            D.SetAttrs("ColorStick");

            // Marks the bar where D reaches 1 from 0 or -1; consecutive bars at 1 are not marked
            // again.
            FormulaData Event = CROSS(D, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");


        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Weekly wrapper around the V3 long formula; it has no series logic of its own.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V3_Long_WKLY : FormulaBase
    {
        public HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V3_Long_WKLY() : base() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            
            // The lookup string must match the V3 daily long class name and its "LANDERA"
            // category. Renaming either breaks this without a compile error.
            FormulaData Event = FML("HK.HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V3_Long#WEEK1");
            // Named Event like the daily V3 long output it wraps.
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");


        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// V3 short formula: the same D as the V3 long class, with the cross reversed.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V3_Short : FormulaBase
    {
        public HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V3_Short() : base() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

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

            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0 );
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0 );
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

            // Only TD -3 (close below ML1 below ML2) together with Green < Red < Blue yields -1.
            FormulaData D = IF(Green > Red & Red > Blue & TD > 2, 1, IF(Green < Red & Red < Blue & TD < -2, -1, 0));
            D.Name = "D";
            D.SetAttrs("ColorStick");

            // Marks the bar where D falls to -1 from 0 or 1, mirroring the V3 long cross.
            FormulaData Event = CROSS(-0.5, D);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");


        }



        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Weekly wrapper around the V3 short formula, built like the other three wrappers.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V3_Short_WKLY : FormulaBase
    {
        public HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V3_Short_WKLY() : base() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            
            // The lookup string must match the V3 daily short class name and its "LANDERA"
            // category. Renaming either breaks this without a compile error.
            FormulaData Event = FML("HK.HK_3_Median_Price_In_a_Row_w_TA_Diamond_Phase_V3_Short#WEEK1");
            // Same single-output package shape as the daily V3 short formula, under the name
            // Event.
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");


        }

        public override string LongName
        {
            get { return "Event"; } 
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
