/*
 * Runs the same money-flow pipeline as the companion formula: typical price, a positive/negative
 * split of TP times V against the prior bar, ten index windows from 6 to 60 bars, and one vote per
 * window at 50 or above, scaled into Total. It differs only in the final test, which flags the
 * bars where Total crosses below the fixed level 50 rather than below a moving average. Run
 * assigns the provider before building any series, and only the Event series is handed back.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    // $$DescriptionStart$$ Event is an event notification only and does not indicate a trade signal. Output is found in Oracle Charts but not in local MLoader Charts. $$DescriptionEnd$$
    // $$IncludeHistoryDaysStart$$ 400 $$IncludeHistoryDaysEnd$$

    /// <summary>
    /// $ML:/Indicators/HK/LANDANIX001.cs $ - 
    ///   Event
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_6_Thru_60_XB50 : FormulaBase
    {
        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public HK_Oracle_Bands_Money_Flow_Index_6_Thru_60_XB50() {}
        #endregion

        #region LongName
        /// <summary>
        /// Gets long name
        /// </summary>
        public override string LongName { get { return "Event"; } }
        #endregion

        #region Description
        /// <summary>
        /// Gets your description, the integration team will help you create this part.
        /// Description is fetched from the calling Script with XML "Description" tags.
        /// </summary>
        public override string Description { get { 
            return "";
        }}
        #endregion

        #region Run Formula

        /// <summary>
        /// Runs fomula and get the output
        /// </summary>
        /// <param name="DP">IDataProvider</param>
        /// <returns>FormulaPackage</returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must precede the series below, which are computed through this provider.
            this.DataProvider = DP;

            /// Code Starts ///
			
            var TP = (HIGH+LOW+CLOSE)/3;
            TP.Name = "TP";

            // Previous bar's TP, the reference for classing each bar's flow as positive or
            // negative.
            var LTP = REF(TP, 1);
            LTP.Name = "LTP";

            var MF = (TP*V);
            MF.Name = "MF";

            // Positive flow needs a strict rise in TP.
            var PMF = IF((TP>LTP), MF, 0);  
            PMF.Name = "PMF";

            // Flat bars (TP equal to LTP) go to the negative side, because the test is <=.
            var NMF = IF((TP<=LTP), MF, 0);
            NMF.Name = "NMF";

            // Window lengths are multiples of 6 up to 60 and do not match the numbers in the
            // variable names.
            var MR5 = (MA(PMF, 6)/MA(NMF, 6));
            MR5.Name = "MR5";

            // Ratio 1 gives 50, ratio 3 gives 75, and ratio 1/3 gives 100 - 75 = 25.
            var MFI5 = 100 - (100/(1+MR5));
            MFI5.Name = "MFI5";

            var MR10 = (MA(PMF, 12)/MA(NMF, 12));
            MR10.Name = "MR10";

            var MFI10 = 100 - (100/(1+MR10));
            MFI10.Name = "MFI10";
			
            var MR15 = (MA(PMF, 18)/MA(NMF, 18));
            MR15.Name = "MR15";

            var MFI15 = 100 - (100/(1+MR15));
            MFI15.Name = "MFI15";

            var MR20 = (MA(PMF, 24)/MA(NMF, 24));
            MR20.Name = "MR20";

            var MFI20 = 100 - (100/(1+MR20));
            MFI20.Name = "MFI20";

            var MR25 = (MA(PMF, 30)/MA(NMF, 30));
            MR25.Name = "MR25";

            var MFI25 = 100 - (100/(1+MR25));
            MFI25.Name = "MFI25";

            var MR30 = (MA(PMF, 36)/MA(NMF, 36));
            MR30.Name = "MR30";

            var MFI30 = 100 - (100/(1+MR30));
            MFI30.Name = "MFI30";

            var MR35 = (MA(PMF, 42)/MA(NMF, 42));
            MR35.Name = "MR35";

            var MFI35 = 100 - (100/(1+MR35));
            MFI35.Name = "MFI35";

            var MR40 = (MA(PMF, 48)/MA(NMF, 48));
            MR40.Name = "MR40";

            var MFI40 = 100 - (100/(1+MR40));
            MFI40.Name = "MFI40";

            var MR45 = (MA(PMF, 54)/MA(NMF, 54));
            MR45.Name = "MR45";

            var MFI45 = 100 - (100/(1+MR45));
            MFI45.Name = "MFI45";

            var MR50 = (MA(PMF, 60)/MA(NMF, 60));
            MR50.Name = "MR50";

            var MFI50 = 100 - (100/(1+MR50));
            MFI50.Name = "MFI50";

            // Each window votes 1 when its index is 50 or more, which includes an index of exactly
            // 50.
            var A5 = IF((MFI5>=50), 1, 0);   
            A5.Name = "A5";

            var A10 = IF((MFI10>=50), 1, 0);   
            A10.Name = "A10";

            var A15 = IF((MFI15>=50), 1, 0);   
            A15.Name = "A15";

            var A20 = IF((MFI20>=50), 1, 0);   
            A20.Name = "A20";

            var A25 = IF((MFI25>=50), 1, 0);   
            A25.Name = "A25";

            var A30 = IF((MFI30>=50), 1, 0);   
            A30.Name = "A30";

            var A35 = IF((MFI35>=50), 1, 0);   
            A35.Name = "A35";

            var A40 = IF((MFI40>=50), 1, 0);   
            A40.Name = "A40";

            var A45 = IF((MFI45>=50), 1, 0);
            A45.Name = "A45";

            var A50 = IF((MFI50>=50), 1, 0);   
            A50.Name = "A50";

            // The score moves in steps of 10 between 0 and 100, so a majority of six votes is 60.
            var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            var TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Compares against the fixed midline, not TotalA; because the score moves in tens, a
            // drop from 50 or more to 40 or less is what triggers it.
            var Event = CROSSBELOW(Total,50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // The returned package holds just Event; Total keeps its display attributes but is not
            // output.
            return new FormulaPackage(new FormulaData[] { Event }, "");
            /// Code Ends ////
        }
        #endregion Run Formula
    }
}
