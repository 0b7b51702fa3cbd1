/*
 * Builds a signal from ten composite oscillators. Each composite averages three inputs: an RSI of
 * the close over a period from 5 to 50, an RSI of STREAK(C) over a shorter period, and a 100-bar
 * percent rank of the one-bar percent change. Each composite scores 1 when it is at least 50 and 0
 * otherwise. The ten scores are summed and scaled to a 0–100 Total, and TotalA is a three-bar
 * moving average of Total. The two classes share every step except the last, the CROSSABOVE that
 * yields the Event series they return.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// Variant whose Event passes Total and the fixed level 50 to CROSSABOVE, so the signal depends
    /// only on how many of the ten composites are at or above 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Connors_RSI_5_Thru_50_XA50 : FormulaBase
    {
        
        /// <summary>
        /// Matches the Name given to the returned Event series, which is the only series this
        /// formula hands back.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }
        
        public override string Description
        {
            get { return ""; }
        }
        
        /// <summary>
        /// Stores the provider before any series is built, then derives every series from the close
        /// C alone: the paired RSIs, then the shared percent rank, then the composites, their 0/1
        /// scores, Total, TotalA and finally Event.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Each close-RSI period N is paired with a STREAK RSI of period 3 when N is 5, 5 when
            // N is 10, and N minus 5 from 15 on, so RSI50 pairs with RSISTREAK45.
            FormulaData RSI5 = RSI(C, 5);
            RSI5.Name = "RSI5";
            FormulaData RSISTREAK3 = RSI(STREAK(C), 3);
            RSISTREAK3.Name = "RSISTREAK3";
            FormulaData RSI10 = RSI(C, 10);
            RSI10.Name = "RSI10";
            FormulaData RSISTREAK5 = RSI(STREAK(C), 5);
            RSISTREAK5.Name = "RSISTREAK5";
            FormulaData RSI15 = RSI(C, 15);
            RSI15.Name = "RSI15";
            FormulaData RSISTREAK10 = RSI(STREAK(C), 10);
            RSISTREAK10.Name = "RSISTREAK10";
            FormulaData RSI20 = RSI(C, 20);
            RSI20.Name = "RSI20";
            FormulaData RSISTREAK15 = RSI(STREAK(C), 15);
            RSISTREAK15.Name = "RSISTREAK15";
            FormulaData RSI25 = RSI(C, 25);
            RSI25.Name = "RSI25";
            FormulaData RSISTREAK20 = RSI(STREAK(C), 20);
            RSISTREAK20.Name = "RSISTREAK20";
            FormulaData RSI30 = RSI(C, 30);
            RSI30.Name = "RSI30";
            FormulaData RSISTREAK25 = RSI(STREAK(C), 25);
            RSISTREAK25.Name = "RSISTREAK25";
            FormulaData RSI35 = RSI(C, 35);
            RSI35.Name = "RSI35";
            FormulaData RSISTREAK30 = RSI(STREAK(C), 30);
            RSISTREAK30.Name = "RSISTREAK30";
            FormulaData RSI40 = RSI(C, 40);
            RSI40.Name = "RSI40";
            FormulaData RSISTREAK35 = RSI(STREAK(C), 35);
            RSISTREAK35.Name = "RSISTREAK35";
            FormulaData RSI45 = RSI(C, 45);
            RSI45.Name = "RSI45";
            FormulaData RSISTREAK40 = RSI(STREAK(C), 40);
            RSISTREAK40.Name = "RSISTREAK40";
            FormulaData RSI50 = RSI(C, 50);
            RSI50.Name = "RSI50";
            FormulaData RSISTREAK45 = RSI(STREAK(C), 45);
            RSISTREAK45.Name = "RSISTREAK45";
            // One-bar change in percent of the prior close, e.g. a close of 102 after 100 gives
            // 100 * 2 / 100 = 2.
            FormulaData PCTCHG = ((100 * (C - REF(C, 1))) / REF(C, 1));
            PCTCHG.Name = "PCTCHG";
            // Computed once and shared by all ten composites, so only the two RSI terms differ
            // between them.
            FormulaData PRANK = PCTRANK(PCTCHG, 100);
            PRANK.Name = "PRANK";
            // Plain mean of the three inputs, e.g. RSI5 = 70, RSISTREAK3 = 40 and PRANK = 60 give
            // 170 / 3 ≈ 56.7, which A5 below scores as 1.
            FormulaData ConnorsRSI5 = (((RSI5 + RSISTREAK3) + PRANK) / 3);
            ConnorsRSI5.Name = "CONNORSRSI5";
            FormulaData ConnorsRSI10 = (((RSI10 + RSISTREAK5) + PRANK) / 3);
            ConnorsRSI10.Name = "CONNORSRSI10";
            FormulaData ConnorsRSI15 = (((RSI15 + RSISTREAK10) + PRANK) / 3);
            ConnorsRSI15.Name = "CONNORSRSI15";
            FormulaData ConnorsRSI20 = (((RSI20 + RSISTREAK15) + PRANK) / 3);
            ConnorsRSI20.Name = "CONNORSRSI20";
            FormulaData ConnorsRSI25 = (((RSI25 + RSISTREAK20) + PRANK) / 3);
            ConnorsRSI25.Name = "CONNORSRSI25";
            FormulaData ConnorsRSI30 = (((RSI30 + RSISTREAK25) + PRANK) / 3);
            ConnorsRSI30.Name = "CONNORSRSI30";
            FormulaData ConnorsRSI35 = (((RSI35 + RSISTREAK30) + PRANK) / 3);
            ConnorsRSI35.Name = "CONNORSRSI35";
            FormulaData ConnorsRSI40 = (((RSI40 + RSISTREAK35) + PRANK) / 3);
            ConnorsRSI40.Name = "CONNORSRSI40";
            FormulaData ConnorsRSI45 = (((RSI45 + RSISTREAK40) + PRANK) / 3);
            ConnorsRSI45.Name = "CONNORSRSI45";
            FormulaData ConnorsRSI50 = (((RSI50 + RSISTREAK45) + PRANK) / 3);
            ConnorsRSI50.Name = "CONNORSRSI50";
            // The comparison is >=, so a composite of exactly 50 scores 1, and each A series holds
            // only 0 or 1.
            FormulaData A5 = IF((ConnorsRSI5 >= 50), 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF((ConnorsRSI10 >= 50), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF((ConnorsRSI15 >= 50), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF((ConnorsRSI20 >= 50), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF((ConnorsRSI25 >= 50), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF((ConnorsRSI30 >= 50), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF((ConnorsRSI35 >= 50), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF((ConnorsRSI40 >= 50), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF((ConnorsRSI45 >= 50), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF((ConnorsRSI50 >= 50), 1, 0);
            A50.Name = "A50";
            // Summing ten 0/1 scores and multiplying by 10 keeps Total in steps of 10 from 0 to
            // 100, e.g. six composites at or above 50 give 60.
            FormulaData Total = (((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10));
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");
            // Three-bar moving average of Total, so it trails the step changes of Total.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Compares Total with the constant 50 rather than with TotalA; this argument is the
            // only difference from the class below.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            // The package holds only Event, so the other named series are intermediate values of
            // this run.
            return new FormulaPackage(new[] {Event}, "");
        }

        public HK_Oracle_Bands_Connors_RSI_5_Thru_50_XA50()
        {
        }
    }
    
    /// <summary>
    /// Variant whose Event passes Total and its own three-bar average TotalA to CROSSABOVE, so the
    /// signal tracks a change in the count relative to its recent level rather than a fixed
    /// threshold.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Connors_RSI_5_Thru_50_LANDANIX : FormulaBase
    {
        
        public override string LongName
        {
            get { return "Event"; }
        }
        
        public override string Description
        {
            get { return ""; }
        }
        
        /// <summary>
        /// Repeats the steps of the class above unchanged up to TotalA; a change to periods, the 50
        /// threshold or the scaling must be made in both classes to keep them in step.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData RSI5 = RSI(C, 5);
            RSI5.Name = "RSI5";
            FormulaData RSISTREAK3 = RSI(STREAK(C), 3);
            RSISTREAK3.Name = "RSISTREAK3";
            FormulaData RSI10 = RSI(C, 10);
            RSI10.Name = "RSI10";
            FormulaData RSISTREAK5 = RSI(STREAK(C), 5);
            RSISTREAK5.Name = "RSISTREAK5";
            FormulaData RSI15 = RSI(C, 15);
            RSI15.Name = "RSI15";
            FormulaData RSISTREAK10 = RSI(STREAK(C), 10);
            RSISTREAK10.Name = "RSISTREAK10";
            FormulaData RSI20 = RSI(C, 20);
            RSI20.Name = "RSI20";
            FormulaData RSISTREAK15 = RSI(STREAK(C), 15);
            RSISTREAK15.Name = "RSISTREAK15";
            FormulaData RSI25 = RSI(C, 25);
            RSI25.Name = "RSI25";
            FormulaData RSISTREAK20 = RSI(STREAK(C), 20);
            RSISTREAK20.Name = "RSISTREAK20";
            FormulaData RSI30 = RSI(C, 30);
            RSI30.Name = "RSI30";
            FormulaData RSISTREAK25 = RSI(STREAK(C), 25);
            RSISTREAK25.Name = "RSISTREAK25";
            FormulaData RSI35 = RSI(C, 35);
            RSI35.Name = "RSI35";
            FormulaData RSISTREAK30 = RSI(STREAK(C), 30);
            RSISTREAK30.Name = "RSISTREAK30";
            FormulaData RSI40 = RSI(C, 40);
            RSI40.Name = "RSI40";
            FormulaData RSISTREAK35 = RSI(STREAK(C), 35);
            RSISTREAK35.Name = "RSISTREAK35";
            FormulaData RSI45 = RSI(C, 45);
            RSI45.Name = "RSI45";
            FormulaData RSISTREAK40 = RSI(STREAK(C), 40);
            RSISTREAK40.Name = "RSISTREAK40";
            FormulaData RSI50 = RSI(C, 50);
            RSI50.Name = "RSI50";
            FormulaData RSISTREAK45 = RSI(STREAK(C), 45);
            RSISTREAK45.Name = "RSISTREAK45";
            // Same percent change as above; a close of 99 after 100 gives -1.
            FormulaData PCTCHG = ((100 * (C - REF(C, 1))) / REF(C, 1));
            PCTCHG.Name = "PCTCHG";
            FormulaData PRANK = PCTRANK(PCTCHG, 100);
            PRANK.Name = "PRANK";
            FormulaData ConnorsRSI5 = (((RSI5 + RSISTREAK3) + PRANK) / 3);
            ConnorsRSI5.Name = "CONNORSRSI5";
            FormulaData ConnorsRSI10 = (((RSI10 + RSISTREAK5) + PRANK) / 3);
            ConnorsRSI10.Name = "CONNORSRSI10";
            FormulaData ConnorsRSI15 = (((RSI15 + RSISTREAK10) + PRANK) / 3);
            ConnorsRSI15.Name = "CONNORSRSI15";
            FormulaData ConnorsRSI20 = (((RSI20 + RSISTREAK15) + PRANK) / 3);
            ConnorsRSI20.Name = "CONNORSRSI20";
            FormulaData ConnorsRSI25 = (((RSI25 + RSISTREAK20) + PRANK) / 3);
            ConnorsRSI25.Name = "CONNORSRSI25";
            FormulaData ConnorsRSI30 = (((RSI30 + RSISTREAK25) + PRANK) / 3);
            ConnorsRSI30.Name = "CONNORSRSI30";
            FormulaData ConnorsRSI35 = (((RSI35 + RSISTREAK30) + PRANK) / 3);
            ConnorsRSI35.Name = "CONNORSRSI35";
            FormulaData ConnorsRSI40 = (((RSI40 + RSISTREAK35) + PRANK) / 3);
            ConnorsRSI40.Name = "CONNORSRSI40";
            FormulaData ConnorsRSI45 = (((RSI45 + RSISTREAK40) + PRANK) / 3);
            ConnorsRSI45.Name = "CONNORSRSI45";
            FormulaData ConnorsRSI50 = (((RSI50 + RSISTREAK45) + PRANK) / 3);
            ConnorsRSI50.Name = "CONNORSRSI50";
            FormulaData A5 = IF((ConnorsRSI5 >= 50), 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF((ConnorsRSI10 >= 50), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF((ConnorsRSI15 >= 50), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF((ConnorsRSI20 >= 50), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF((ConnorsRSI25 >= 50), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF((ConnorsRSI30 >= 50), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF((ConnorsRSI35 >= 50), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF((ConnorsRSI40 >= 50), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF((ConnorsRSI45 >= 50), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF((ConnorsRSI50 >= 50), 1, 0);
            A50.Name = "A50";
            // As above, Total moves in steps of 10, e.g. three composites at or above 50 give 30.
            FormulaData Total = (((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10));
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");
            // Unlike the class above, this average feeds the final crossing, so its period of 3
            // sets how quickly the reference line follows Total.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The second argument is the series TotalA instead of the constant 50, e.g. Total
            // values of 40, 40 and 70 give TotalA = 50 on the third bar, and Total = 70 is then
            // above its average.
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            // As in the class above, only Event is returned to the caller.
            return new FormulaPackage(new[] {Event}, "");
        }

        public HK_Oracle_Bands_Connors_RSI_5_Thru_50_LANDANIX()
        {
        }
    }
}
