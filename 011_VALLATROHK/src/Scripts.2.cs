/*
 * Defines chart formulas in the HK category, built on two calculations. The band formulas take an
 * exponential average of the close over PDS bars and place bands PCT percent above and below it.
 * They then flag the close crossing out of those bands. The System variant shades bars by
 * whichever flag fired most recently, and the Long and Short variants add an Event series equal to
 * one flag. The remaining formulas compute a smoothed 0 to 100 score from each bar's open, high,
 * low and close, plus its average and two zones around a 30-bar mean; the Osc variant returns all
 * of these, while each Event variant returns one crossing of the score. Every class repeats its
 * calculation inline and shares no state with the others, so a change to the bands or the score
 * must be made in every class that uses it.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Returns the two crossing signals and two shaded regions that show whether the latest signal
    /// was long or short; the average and bands serve only as inputs to those signals.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pct_Bands_C_G_Bands : FormulaBase
    {
        /// <summary>
        /// Band width as a percent of the average; Run divides it by 100, so 5 moves each band 5
        /// percent away from MV. Nothing in the class assigns PCT or PDS, so Run uses values set
        /// from outside.
        /// </summary>
        public double PCT;
        /// <summary>
        /// Bar count for the exponential average of the close.
        /// </summary>
        public double PDS;
        public HK_Pct_Bands_C_G_Bands()
        {
            // The three band classes register these two parameters identically, so a change to a
            // default or limit should be copied to all three.
            AddParam("Pct", "5", ".1", "15", "", FormulaParamType.Double);
            AddParam("Pds", "21", "6", "1000", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since every expression below works on price
            // series such as C.
            DataProvider = DP;
            // The bands are multiples of this average, so they move with it bar by bar.
            FormulaData MV = EMA(C, PDS);
            MV.Name = "MV";
            MV.SetAttrs("ColorBlack");
            // Upper band. Example: with MV at 200 and PCT at 5 it is 200 × 1.05 = 210, and LBnd
            // below is 200 × 0.95 = 190.
            FormulaData TBnd = (MV * (1.0 + PCT / 100.0));
            TBnd.Name = "TBnd";
            TBnd.SetAttrs("ColorBlack");
            FormulaData LBnd = (MV * (1.0 - PCT / 100.0));
            LBnd.Name = "LBnd";
            LBnd.SetAttrs("ColorBlack");
            // True only on the bar where the close crosses above the upper band, not on every bar
            // it stays above; ShortE below is the mirror for the lower band.
            FormulaData LongE = CROSSABOVE(C, TBnd);
            LongE.Name = "LongE";
            LongE.SetAttrs("ColorGreen");
            FormulaData ShortE = CROSSBELOW(C, LBnd);
            ShortE.Name = "ShortE";
            ShortE.SetAttrs("ColorRed");
            // Comparing bars-since counts asks which signal is more recent. If LongE fired 3 bars
            // ago and ShortE 10 bars ago, 3 < 10 and the long region is filled between 1 and 0.
            // Because the test is strict, equal counts fill neither region.
            FormulaData LongFill = FILLRGN((BARSSINCE(LongE) < BARSSINCE(ShortE)), 1.0, 0.0);
            LongFill.SetAttrs("ExtendLR,Brush#50008000");
            // Mirror of LongFill; the two strict conditions cannot both hold on one bar, so at
            // most one region is shaded.
            FormulaData ShortFill = FILLRGN((BARSSINCE(ShortE) < BARSSINCE(LongE)), 1.0, 0.0);
            ShortFill.SetAttrs("ExtendLR,Brush#50800000");
            // MV, TBnd and LBnd are left out of the package; only the signals and fills are
            // returned.
            return new FormulaPackage(
                 new FormulaData[] {LongE ,ShortE ,LongFill ,ShortFill  },""
                 );
        }
        /// <summary>
        /// Description is empty in every class, so LongName and the class name are the only labels
        /// that tell these formulas apart.
        /// </summary>
        public override string LongName { get { return "System"; } }
        public override string Description { get { return @""; } }
    }
    /// <summary>
    /// Same bands and signals as the System variant, with no fills and an extra Event series.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pct_Bands_C_G_Bands_Long : FormulaBase
    {
        public double PCT;
        public double PDS;
        public HK_Pct_Bands_C_G_Bands_Long()
        {
            AddParam("Pct", "5", ".1", "15", "", FormulaParamType.Double);
            AddParam("Pds", "21", "6", "1000", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MV = EMA(C, PDS);
            MV.Name = "MV";
            MV.SetAttrs("ColorBlack");
            FormulaData TBnd = (MV * (1.0 + PCT / 100.0));
            TBnd.Name = "TBnd";
            TBnd.SetAttrs("ColorBlack");
            FormulaData LBnd = (MV * (1.0 - PCT / 100.0));
            LBnd.Name = "LBnd";
            LBnd.SetAttrs("ColorBlack");
            FormulaData LongE = CROSSABOVE(C, TBnd);
            LongE.Name = "LongE";
            LongE.SetAttrs("ColorGreen");
            FormulaData ShortE = CROSSBELOW(C, LBnd);
            ShortE.Name = "ShortE";
            ShortE.SetAttrs("ColorRed");
            // Recomputes the same crossing as LongE, so Event and LongE agree on every bar;
            // changing one without the other makes them diverge.
            FormulaData Event = CROSSABOVE(C, TBnd);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            return new FormulaPackage(
                 new FormulaData[] {LongE ,ShortE ,Event  },""
                 );
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return @""; } }
    }
    /// <summary>
    /// Mirror of the Long variant: its Event repeats the lower-band crossing.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pct_Bands_C_G_Bands_Short : FormulaBase
    {
        public double PCT;
        public double PDS;
        public HK_Pct_Bands_C_G_Bands_Short()
        {
            AddParam("Pct", "5", ".1", "15", "", FormulaParamType.Double);
            AddParam("Pds", "21", "6", "1000", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MV = EMA(C, PDS);
            MV.Name = "MV";
            MV.SetAttrs("ColorBlack");
            FormulaData TBnd = (MV * (1.0 + PCT / 100.0));
            TBnd.Name = "TBnd";
            TBnd.SetAttrs("ColorBlack");
            FormulaData LBnd = (MV * (1.0 - PCT / 100.0));
            LBnd.Name = "LBnd";
            LBnd.SetAttrs("ColorBlack");
            FormulaData LongE = CROSSABOVE(C, TBnd);
            LongE.Name = "LongE";
            LongE.SetAttrs("ColorGreen");
            FormulaData ShortE = CROSSBELOW(C, LBnd);
            ShortE.Name = "ShortE";
            ShortE.SetAttrs("ColorRed");
            // Same expression as ShortE, so both are true on exactly the same bars.
            FormulaData Event = CROSSBELOW(C, LBnd);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            return new FormulaPackage(
                 new FormulaData[] {LongE ,ShortE ,Event  },""
                 );
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return @""; } }
    }
    /// <summary>
    /// Oscillator view: returns three fixed reference lines, the smoothed score, its average, the
    /// two zones and four shaded regions.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pct_Buyer_vs_Sellers : FormulaBase
    {
        /// <summary>
        /// Window of the first moving average applied to the raw per-bar score; two further 2-bar
        /// averages follow it.
        /// </summary>
        public double N1;
        /// <summary>
        /// Window of BPerAvg, the average of the smoothed score; its default here is 3, while the
        /// Event variants default to 5.
        /// </summary>
        public double N2;
        public HK_Pct_Buyer_vs_Sellers()
        {
            AddParam("N1", "5", "3", "100", "", FormulaParamType.Double);
            AddParam("N2", "3", "2", "100", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // A constant turned into a series so it can be returned alongside the computed lines;
            // Fifty and Thirtythree follow the same pattern.
            FormulaData Sixtysix = 66.0;
            Sixtysix.Name = "Sixtysix";
            Sixtysix.SetAttrs("ColorRed");
            FormulaData Fifty = 50.0;
            Fifty.Name = "Fifty";
            Fifty.SetAttrs("ColorBlack");
            FormulaData Thirtythree = 33.0;
            Thirtythree.Name = "Thirtythree";
            Thirtythree.SetAttrs("ColorGreen");
            // Each bar's score is the average of (high - open) and (close - low) as a share of the
            // bar's range, times 100, so it stays in 0..100. Example: open 10, high 12, low 9,
            // close 11 gives ((2 + 2) / 3 / 2) * 100 = 66.7. A bar where high equals low counts
            // as 50, and that value then flows into all three averages.
            FormulaData BPer = ((MA(MA(MA(IF(HIGH - LOW == 0, 50.0, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2.0) * 100.0), N1), 2.0), 2.0)));
            BPer.Name = "BPer";
            BPer.SetAttrs("Width2,ColorBlack");
            // Example: with N2 at 3 and BPer at 40, 50 and 60 on the last three bars, BPerAvg is
            // 50.
            FormulaData BPerAvg = (MA(BPer, N2));
            BPerAvg.Name = "BPerAvg";
            BPerAvg.SetAttrs("Width2,ColorBlue");
            // Zone around the 30-bar mean of BPer, offset by 1.3185 times its 30-bar standard
            // deviation; with a mean of 50 and a deviation of 10, UZ is 63.185 and LZ is 36.815.
            // The window of 30 is fixed and not tied to N1 or N2.
            FormulaData UZ = (MA(BPer, 30.0) + (1.3185 * STD(BPer, 30.0)));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(BPer, 30.0) - (1.3185 * STD(BPer, 30.0)));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");
            // Shades only when both lines are above 50, from 50 up to the lower of the two; with
            // BPer 60 and BPerAvg 55 the band runs from 50 to 55.
            FormulaData FillRgnTop = FILLRGN((BPer > 50.0) & (BPerAvg > 50.0), 50.0, MIN(new[] { BPer, BPerAvg }));
            FillRgnTop.SetAttrs("Brush#33008000");
            // Mirror below 50: with BPer 40 and BPerAvg 45 it runs from 45 up to 50.
            FormulaData FillRgnBot = FILLRGN((BPer < 50.0) & (BPerAvg < 50.0), MAX(new[] { BPer, BPerAvg }), 50.0);
            FillRgnBot.SetAttrs("Brush#33800000");
            // Fills the gap between the two lines with one brush when BPer is above its average
            // and with the other when it is below; when they are equal neither condition holds.
            FormulaData FillTopUp = FILLRGN((BPer > BPerAvg), BPer, BPerAvg);
            FillTopUp.SetAttrs("Brush#66008000");
            FormulaData FillBotDwn = FILLRGN((BPer < BPerAvg), BPer, BPerAvg);
            FillBotDwn.SetAttrs("Brush#66800000");
            return new FormulaPackage(
                 new FormulaData[] {Sixtysix ,Fifty ,Thirtythree ,BPer ,BPerAvg ,UZ ,LZ ,FillRgnTop ,FillRgnBot ,FillTopUp ,FillBotDwn  },""
                 );
        }
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return @""; } }
    }
    /// <summary>
    /// Event variant: recomputes the same score but returns only the crossing of BPer with the
    /// fixed level 33. BPerAvg, UZ and LZ are computed here but do not feed Event.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pct_Buyer_vs_Sellers_XA33 : FormulaBase
    {
        public double N1;
        public double N2;
        public HK_Pct_Buyer_vs_Sellers_XA33()
        {
            AddParam("N1", "5", "3", "100", "", FormulaParamType.Double);
            // N2 only changes BPerAvg, which Event in this class does not read.
            AddParam("N2", "5", "2", "100", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Each class keeps its own copy of the score, so these events match the Osc lines only
            // while every copy stays identical.
            FormulaData BPer = ((MA(MA(MA(IF(HIGH - LOW == 0, 50.0, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2.0) * 100.0), N1), 2.0), 2.0)));
            BPer.Name = "BPer";
            BPer.SetAttrs("ColorBlack");
            FormulaData BPerAvg = (MA(BPer, N2));
            BPerAvg.Name = "BPerAvg";
            BPerAvg.SetAttrs("ColorBlue");
            FormulaData UZ = (MA(BPer, 30.0) + (1.3185 * STD(BPer, 30.0)));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(BPer, 30.0) - (1.3185 * STD(BPer, 30.0)));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");
            // The sibling Event classes differ from this one only in the second operand of CROSS.
            FormulaData Event = CROSS(BPer, 33.0);
            Event.Name = "Event";
            return new FormulaPackage(
                 new FormulaData[] {Event  },""
                 );
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return @""; } }
    }
    /// <summary>
    /// Same as the 33 variant but crossing the fixed level 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pct_Buyer_vs_Sellers_XA50 : FormulaBase
    {
        public double N1;
        public double N2;
        public HK_Pct_Buyer_vs_Sellers_XA50()
        {
            AddParam("N1", "5", "3", "100", "", FormulaParamType.Double);
            AddParam("N2", "5", "2", "100", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData BPer = ((MA(MA(MA(IF(HIGH - LOW == 0, 50.0, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2.0) * 100.0), N1), 2.0), 2.0)));
            BPer.Name = "BPer";
            BPer.SetAttrs("ColorBlack");
            FormulaData BPerAvg = (MA(BPer, N2));
            BPerAvg.Name = "BPerAvg";
            BPerAvg.SetAttrs("ColorBlue");
            FormulaData UZ = (MA(BPer, 30.0) + (1.3185 * STD(BPer, 30.0)));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(BPer, 30.0) - (1.3185 * STD(BPer, 30.0)));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");
            FormulaData Event = CROSS(BPer, 50.0);
            Event.Name = "Event";
            return new FormulaPackage(
                 new FormulaData[] {Event  },""
                 );
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return @""; } }
    }
    /// <summary>
    /// Same as the 33 variant but crossing the fixed level 66.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pct_Buyer_vs_Sellers_XA66 : FormulaBase
    {
        public double N1;
        public double N2;
        public HK_Pct_Buyer_vs_Sellers_XA66()
        {
            AddParam("N1", "5", "3", "100", "", FormulaParamType.Double);
            AddParam("N2", "5", "2", "100", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData BPer = ((MA(MA(MA(IF(HIGH - LOW == 0, 50.0, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2.0) * 100.0), N1), 2.0), 2.0)));
            BPer.Name = "BPer";
            BPer.SetAttrs("ColorBlack");
            FormulaData BPerAvg = (MA(BPer, N2));
            BPerAvg.Name = "BPerAvg";
            BPerAvg.SetAttrs("ColorBlue");
            FormulaData UZ = (MA(BPer, 30.0) + (1.3185 * STD(BPer, 30.0)));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(BPer, 30.0) - (1.3185 * STD(BPer, 30.0)));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");
            FormulaData Event = CROSS(BPer, 66.0);
            Event.Name = "Event";
            return new FormulaPackage(
                 new FormulaData[] {Event  },""
                 );
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return @""; } }
    }
    /// <summary>
    /// Crosses BPer with LZ, so the trigger level moves with the 30-bar mean and deviation instead
    /// of staying fixed.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pct_Buyer_vs_Sellers_XALZ : FormulaBase
    {
        public double N1;
        public double N2;
        public HK_Pct_Buyer_vs_Sellers_XALZ()
        {
            AddParam("N1", "5", "3", "100", "", FormulaParamType.Double);
            AddParam("N2", "5", "2", "100", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData BPer = ((MA(MA(MA(IF(HIGH - LOW == 0, 50.0, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2.0) * 100.0), N1), 2.0), 2.0)));
            BPer.Name = "BPer";
            BPer.SetAttrs("ColorBlack");
            FormulaData BPerAvg = (MA(BPer, N2));
            BPerAvg.Name = "BPerAvg";
            BPerAvg.SetAttrs("ColorBlue");
            FormulaData UZ = (MA(BPer, 30.0) + (1.3185 * STD(BPer, 30.0)));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(BPer, 30.0) - (1.3185 * STD(BPer, 30.0)));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");
            // With a 30-bar mean of 50 and a deviation of 10, LZ is 36.815, so the crossing is
            // tested against that value rather than 33.
            FormulaData Event = CROSS(BPer, LZ);
            Event.Name = "Event";
            return new FormulaPackage(
                 new FormulaData[] {Event  },""
                 );
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return @""; } }
    }
    /// <summary>
    /// Crosses BPer with its own N2-bar average; among the Event variants this is the only one
    /// whose output depends on N2.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pct_Buyer_vs_Sellers_LANDANIX : FormulaBase
    {
        public double N1;
        public double N2;
        public HK_Pct_Buyer_vs_Sellers_LANDANIX()
        {
            AddParam("N1", "5", "3", "100", "", FormulaParamType.Double);
            AddParam("N2", "5", "2", "100", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData BPer = ((MA(MA(MA(IF(HIGH - LOW == 0, 50.0, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2.0) * 100.0), N1), 2.0), 2.0)));
            BPer.Name = "BPer";
            BPer.SetAttrs("ColorBlack");
            FormulaData BPerAvg = (MA(BPer, N2));
            BPerAvg.Name = "BPerAvg";
            BPerAvg.SetAttrs("ColorBlue");
            FormulaData UZ = (MA(BPer, 30.0) + (1.3185 * STD(BPer, 30.0)));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(BPer, 30.0) - (1.3185 * STD(BPer, 30.0)));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");
            // Both operands move here, so the result depends on N1 and N2 together.
            FormulaData Event = CROSS(BPer, BPerAvg);
            Event.Name = "Event";
            return new FormulaPackage(
                 new FormulaData[] {Event  },""
                 );
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return @""; } }
    }
    /// <summary>
    /// Crosses BPer with UZ, the upper zone, whose level moves with the 30-bar statistics.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pct_Buyer_vs_Sellers_XAUZ : FormulaBase
    {
        public double N1;
        public double N2;
        public HK_Pct_Buyer_vs_Sellers_XAUZ()
        {
            AddParam("N1", "5", "3", "100", "", FormulaParamType.Double);
            AddParam("N2", "5", "2", "100", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData BPer = ((MA(MA(MA(IF(HIGH - LOW == 0, 50.0, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2.0) * 100.0), N1), 2.0), 2.0)));
            BPer.Name = "BPer";
            BPer.SetAttrs("ColorBlack");
            FormulaData BPerAvg = (MA(BPer, N2));
            BPerAvg.Name = "BPerAvg";
            BPerAvg.SetAttrs("ColorBlue");
            FormulaData UZ = (MA(BPer, 30.0) + (1.3185 * STD(BPer, 30.0)));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(BPer, 30.0) - (1.3185 * STD(BPer, 30.0)));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");
            FormulaData Event = CROSS(BPer, UZ);
            Event.Name = "Event";
            return new FormulaPackage(
                 new FormulaData[] {Event  },""
                 );
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return @""; } }
    }
    /// <summary>
    /// Uses level 33 like XA33 but with the operands of CROSS swapped, the constant first and BPer
    /// second.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pct_Buyer_vs_Sellers_XB33 : FormulaBase
    {
        public double N1;
        public double N2;
        public HK_Pct_Buyer_vs_Sellers_XB33()
        {
            AddParam("N1", "5", "3", "100", "", FormulaParamType.Double);
            AddParam("N2", "5", "2", "100", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData BPer = ((MA(MA(MA(IF(HIGH - LOW == 0, 50.0, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2.0) * 100.0), N1), 2.0), 2.0)));
            BPer.Name = "BPer";
            BPer.SetAttrs("ColorBlack");
            FormulaData BPerAvg = (MA(BPer, N2));
            BPerAvg.Name = "BPerAvg";
            BPerAvg.SetAttrs("ColorBlue");
            FormulaData UZ = (MA(BPer, 30.0) + (1.3185 * STD(BPer, 30.0)));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(BPer, 30.0) - (1.3185 * STD(BPer, 30.0)));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");
            FormulaData Event = CROSS(33.0, BPer);
            Event.Name = "Event";
            return new FormulaPackage(
                 new FormulaData[] {Event  },""
                 );
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return @""; } }
    }
}
