/*
 * Turns closing prices into a momentum-breadth score and emits one signal series per class. Each
 * of the four FormulaBase subclasses repeats the same pipeline inside Run: ten close-to-close
 * differences at evenly spaced lookbacks, a 1/0 flag for each difference, a 0–100 Total built from
 * those flags, a 3-bar moving average of Total, and a final cross test. The classes differ only in
 * the lookback step (8 bars in the first, 9 in the rest) and in the cross test, which compares
 * Total either with its average or with the fixed level 50. No state is shared between classes,
 * and each Run call builds its series from the IDataProvider passed in.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Uses lookbacks of 8, 16 and so on up to 80, and signals the bearish cross of Total under its
    /// own 3-bar average.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_8_Thru_80_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Momentum_8_Thru_80_XBS() { }
        /// <summary>
        /// Rebuilds every intermediate series on each call and returns a package holding only the
        /// Event series. The MTM, A, Total and TotalA series get names and plotting attributes but
        /// are not part of the result.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any CLOSE or REF expression below, so those series are drawn from this
            // provider.
            DataProvider = DP;
 

        


            // Each MTM is the current close minus the close k bars back, with k stepping by 8 up
            // to 80. For example, a close of 105 now and 100 eight bars ago gives MTM5 = 5. The
            // numeric suffixes in the names do not match the lookbacks.
            var MTM5 = (CLOSE - REF(CLOSE,8));
            MTM5.Name = "MTM5";


            var MTM10 = (CLOSE - REF(CLOSE,16));
            MTM10.Name = "MTM10";


            var MTM15 = (CLOSE - REF(CLOSE,24));
            MTM15.Name = "MTM15";


            var MTM20 = (CLOSE - REF(CLOSE,32));
            MTM20.Name = "MTM20";


            var MTM25 = (CLOSE - REF(CLOSE,40));
            MTM25.Name = "MTM25";


            var MTM30 = (CLOSE - REF(CLOSE,48));
            MTM30.Name = "MTM30";


            var MTM35 = (CLOSE - REF(CLOSE,56));
            MTM35.Name = "MTM35";


            var MTM40 = (CLOSE - REF(CLOSE,64));
            MTM40.Name = "MTM40";


            var MTM45 = (CLOSE - REF(CLOSE,72));
            MTM45.Name = "MTM45";


            var MTM50 = (CLOSE - REF(CLOSE,80));
            MTM50.Name = "MTM50";


            // Zero counts as up because of >=, so a flat close over a lookback still adds 1.
            var A5 = IF(MTM5>=0,1,0);
            A5.Name = "A5";

            var A10 = IF(MTM10>=0,1,0);
            A10.Name = "A10";

            var A15 = IF(MTM15>=0,1,0);
            A15.Name = "A15";

            var A20 = IF(MTM20>=0,1,0);
            A20.Name = "A20";

            var A25 = IF(MTM25>=0,1,0);
            A25.Name = "A25";

            var A30 = IF(MTM30>=0,1,0);
            A30.Name = "A30";


            var A35 = IF(MTM35>=0,1,0);
            A35.Name = "A35";

            var A40 = IF(MTM40>=0,1,0);
            A40.Name = "A40";

            var A45 = IF(MTM45>=0,1,0);
            A45.Name = "A45";


            var A50 = IF(MTM50>=0,1,0);
            A50.Name = "A50";

           

            // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10. For example, seven
            // non-negative differences and three negative ones give Total = 70.
            var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Simple 3-bar smoothing of Total: Totals of 60, 70 and 80 give TotalA = 70, which is
            // the line the Event below crosses.
            var TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // Fires only on the bar where Total drops from above TotalA to below it, so it marks
            // the bearish cross; the LANDANIX class uses CROSSABOVE with the same operands for the
            // bullish side.
            var Event = CROSSBELOW(Total,TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");


            

            // The empty string is passed as the package's second argument, and Event is the only
            // series handed back to the caller.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// All four classes report the same LongName "Event" and an empty Description, so only the
        /// class name tells them apart.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    /// <summary>
    /// Runs the same pipeline with lookbacks of 9, 18 and so on up to 90. The signal compares Total
    /// with the fixed level 50 rather than with TotalA.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_9_Thru_90_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Momentum_9_Thru_90_XA50() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
 

        


            // Lookbacks here step by 9, so MTM50 compares against the close 90 bars back.
            var MTM5 = (CLOSE - REF(CLOSE,9));
            MTM5.Name = "MTM5";


            var MTM10 = (CLOSE - REF(CLOSE,18));
            MTM10.Name = "MTM10";


            var MTM15 = (CLOSE - REF(CLOSE,27));
            MTM15.Name = "MTM15";


            var MTM20 = (CLOSE - REF(CLOSE,36));
            MTM20.Name = "MTM20";


            var MTM25 = (CLOSE - REF(CLOSE,45));
            MTM25.Name = "MTM25";


            var MTM30 = (CLOSE - REF(CLOSE,54));
            MTM30.Name = "MTM30";


            var MTM35 = (CLOSE - REF(CLOSE,63));
            MTM35.Name = "MTM35";


            var MTM40 = (CLOSE - REF(CLOSE,72));
            MTM40.Name = "MTM40";


            var MTM45 = (CLOSE - REF(CLOSE,81));
            MTM45.Name = "MTM45";


            var MTM50 = (CLOSE - REF(CLOSE,90));
            MTM50.Name = "MTM50";


            var A5 = IF(MTM5>=0,1,0);
            A5.Name = "A5";

            var A10 = IF(MTM10>=0,1,0);
            A10.Name = "A10";

            var A15 = IF(MTM15>=0,1,0);
            A15.Name = "A15";

            var A20 = IF(MTM20>=0,1,0);
            A20.Name = "A20";

            var A25 = IF(MTM25>=0,1,0);
            A25.Name = "A25";

            var A30 = IF(MTM30>=0,1,0);
            A30.Name = "A30";


            var A35 = IF(MTM35>=0,1,0);
            A35.Name = "A35";

            var A40 = IF(MTM40>=0,1,0);
            A40.Name = "A40";

            var A45 = IF(MTM45>=0,1,0);
            A45.Name = "A45";


            var A50 = IF(MTM50>=0,1,0);
            A50.Name = "A50";

           

            // Uses the same 0–100 scale. Because Total moves only in steps of 10, a cross of 50
            // means at least one of the ten flags changed on that bar.
            var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            var TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // Unlike the first class, the second operand is the constant 50, the midpoint of the
            // 0–100 range, so the event marks Total moving up through the middle of its scale.
            var Event = CROSSABOVE(Total,50);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorGreen");


            

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    /// <summary>
    /// Runs the same 9-bar-lookback pipeline as the class above, but the signal compares Total with
    /// its own 3-bar average, as the first class does, in the upward direction.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_9_Thru_90_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Momentum_9_Thru_90_LANDANIX() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
 

        


           var MTM5 = (CLOSE - REF(CLOSE,9));
            MTM5.Name = "MTM5";


            var MTM10 = (CLOSE - REF(CLOSE,18));
            MTM10.Name = "MTM10";


            var MTM15 = (CLOSE - REF(CLOSE,27));
            MTM15.Name = "MTM15";


            var MTM20 = (CLOSE - REF(CLOSE,36));
            MTM20.Name = "MTM20";


            var MTM25 = (CLOSE - REF(CLOSE,45));
            MTM25.Name = "MTM25";


            var MTM30 = (CLOSE - REF(CLOSE,54));
            MTM30.Name = "MTM30";


            var MTM35 = (CLOSE - REF(CLOSE,63));
            MTM35.Name = "MTM35";


            var MTM40 = (CLOSE - REF(CLOSE,72));
            MTM40.Name = "MTM40";


            var MTM45 = (CLOSE - REF(CLOSE,81));
            MTM45.Name = "MTM45";


            var MTM50 = (CLOSE - REF(CLOSE,90));
            MTM50.Name = "MTM50";


            var A5 = IF(MTM5>=0,1,0);
            A5.Name = "A5";

            var A10 = IF(MTM10>=0,1,0);
            A10.Name = "A10";

            var A15 = IF(MTM15>=0,1,0);
            A15.Name = "A15";

            var A20 = IF(MTM20>=0,1,0);
            A20.Name = "A20";

            var A25 = IF(MTM25>=0,1,0);
            A25.Name = "A25";

            var A30 = IF(MTM30>=0,1,0);
            A30.Name = "A30";


            var A35 = IF(MTM35>=0,1,0);
            A35.Name = "A35";

            var A40 = IF(MTM40>=0,1,0);
            A40.Name = "A40";

            var A45 = IF(MTM45>=0,1,0);
            A45.Name = "A45";


            var A50 = IF(MTM50>=0,1,0);
            A50.Name = "A50";

           

            var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            var TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // TotalA includes the current Total, so it lags behind sudden moves. Totals of 40, 40
            // and 80 give TotalA of about 53.3, which leaves Total above its average on the bar of
            // the jump.
            var Event = CROSSABOVE(Total,TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorGreen");


            

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    /// <summary>
    /// Mirrors the class above it: the same 9-bar lookbacks and 0–100 Total, with the signal taken
    /// on the way down through the fixed level 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_9_Thru_90_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Momentum_9_Thru_90_XB50() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
 

        


           var MTM5 = (CLOSE - REF(CLOSE,9));
            MTM5.Name = "MTM5";


            var MTM10 = (CLOSE - REF(CLOSE,18));
            MTM10.Name = "MTM10";


            var MTM15 = (CLOSE - REF(CLOSE,27));
            MTM15.Name = "MTM15";


            var MTM20 = (CLOSE - REF(CLOSE,36));
            MTM20.Name = "MTM20";


            var MTM25 = (CLOSE - REF(CLOSE,45));
            MTM25.Name = "MTM25";


            var MTM30 = (CLOSE - REF(CLOSE,54));
            MTM30.Name = "MTM30";


            var MTM35 = (CLOSE - REF(CLOSE,63));
            MTM35.Name = "MTM35";


            var MTM40 = (CLOSE - REF(CLOSE,72));
            MTM40.Name = "MTM40";


            var MTM45 = (CLOSE - REF(CLOSE,81));
            MTM45.Name = "MTM45";


            var MTM50 = (CLOSE - REF(CLOSE,90));
            MTM50.Name = "MTM50";


            var A5 = IF(MTM5>=0,1,0);
            A5.Name = "A5";

            var A10 = IF(MTM10>=0,1,0);
            A10.Name = "A10";

            var A15 = IF(MTM15>=0,1,0);
            A15.Name = "A15";

            var A20 = IF(MTM20>=0,1,0);
            A20.Name = "A20";

            var A25 = IF(MTM25>=0,1,0);
            A25.Name = "A25";

            var A30 = IF(MTM30>=0,1,0);
            A30.Name = "A30";


            var A35 = IF(MTM35>=0,1,0);
            A35.Name = "A35";

            var A40 = IF(MTM40>=0,1,0);
            A40.Name = "A40";

            var A45 = IF(MTM45>=0,1,0);
            A45.Name = "A45";


            var A50 = IF(MTM50>=0,1,0);
            A50.Name = "A50";

           

            var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            var TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // Is the downward counterpart of CROSSABOVE(Total,50) in the second class, styled red
            // where that one is green.
            var Event = CROSSBELOW(Total,50);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");


            

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
