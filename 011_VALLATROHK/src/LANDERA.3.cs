/*
 * Defines five chart formulas in the HK category. Each Run stores the given data provider on the
 * base class first, then builds named series from price data with FormulaBase arithmetic, REF,
 * averaging, SUM and STD functions, and returns the chosen series in a FormulaPackage. HK_CDP
 * draws two sets of price levels. HK_Center_of_Gravity plots a negated weighted ratio of a
 * midpoint and its REF copies. HK_Centered_MAs blends lagged exponential averages, and the two
 * Chande classes turn summed close changes into a bounded oscillator that is split into four
 * colour-coded regimes with bands.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Builds two families of five levels each: the R-prefixed set from REF-shifted prices at width
    /// 3, and the plain set from the current HIGH, LOW and CLOSE at width 2.
    /// </summary>
    [UserCategory("HK")]
    public class HK_CDP : FormulaBase
    {
        public HK_CDP()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // RCDP counts the close twice, so 4 is the total weight; REF prices H=10, L=6, C=8
            // give (10+6+16)/4 = 8.
            FormulaData RCDP = (REF(this.HIGH, 1) + REF(this.LOW, 1) + 2 * REF(this.CLOSE, 1)) / 4;
            RCDP.Name = "RCDP";
            RCDP.SetAttrs("width3,ColorBlack");
            // RAH and RAL sit symmetrically around RCDP, offset by the H-minus-LOW span taken at
            // REF depth 2, one step deeper than RCDP's own inputs; a span of 4 around RCDP 8 gives
            // 12 and 4.
            FormulaData RAH = RCDP + (REF(this.H, 2) - REF(this.LOW, 2));
            RAH.Name = "RAH";
            RAH.SetAttrs("width3,ColorRed");
            FormulaData RAL = RCDP - (REF(this.H, 2) - REF(this.LOW, 2));
            RAL.Name = "RAL";
            RAL.SetAttrs("width3,ColorRed");
            // RNH reflects the REF low through RCDP and RNL reflects the REF high: with RCDP 8,
            // low 6 and high 10 they give 16-6 = 10 and 16-10 = 6.
            FormulaData RNH = RCDP * 2 - REF(this.LOW, 1);
            RNH.Name = "RNH";
            RNH.SetAttrs(" Width3,ColorGreen");
            FormulaData RNL = RCDP * 2 - REF(this.HIGH, 1);
            RNL.Name = "RNL";
            RNL.SetAttrs(" Width3,ColorGreen");
            // The plain set repeats the same arithmetic one REF step shallower: CDP, NH and NL use
            // the current prices, while AH and AL take their span at REF depth 1.
            FormulaData CDP = (HIGH + LOW + 2 * CLOSE) / 4;
            CDP.Name = "CDP";
            CDP.SetAttrs("width2,ColorBlack");
            FormulaData AH = CDP + (REF(H, 1) - REF(LOW, 1));
            AH.Name = "AH";
            AH.SetAttrs("width2,ColorRed");
            FormulaData AL = CDP - (REF(H, 1) - REF(LOW, 1));
            AL.Name = "AL";
            AL.SetAttrs("width2,ColorRed");
            FormulaData NH = CDP * 2 - LOW;
            NH.Name = "NH";
            NH.SetAttrs(" Width2,ColorGreen");
            FormulaData NL = CDP * 2 - HIGH;
            NL.Name = "NL";
            NL.SetAttrs(" Width2,ColorGreen");
           

            return new FormulaPackage(new FormulaData[]
            {
                RCDP, RAH, RAL, RNH, RNL, CDP, AH, AL, NH, NL
            }, "");
        }

        public override string LongName
        {
            get { return "Lines"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

    /// <summary>
    /// CG is -Num/Denom, where Num weights D and its REF copies at depths 1 to 9 by 1 through 10,
    /// and Denom sums the same ten values without weights.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Center_of_Gravity : FormulaBase
    {
        public HK_Center_of_Gravity()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // D, the midpoint of H and L, is the only input to both sums.
            FormulaData D = (H + L) / 2;
            D.Name = "D";
            // Num and Denom each start from D.Clone() with weight 1 on D, and each later step adds
            // REF(D, k), weighted k+1 in Num.
            FormulaData Num = D.Clone();
            Num.Name = "Num";
            Num = Num + 2 * REF(D, 1);
            Num.Name = "Num";
            Num = Num + 3 * REF(D, 2);
            Num.Name = "Num";
            Num = Num + 4 * REF(D, 3);
            Num.Name = "Num";
            Num = Num + 5 * REF(D, 4);
            Num.Name = "Num";
            Num = Num + 6 * REF(D, 5);
            Num.Name = "Num";
            Num = Num + 7 * REF(D, 6);
            Num.Name = "Num";
            Num = Num + 8 * REF(D, 7);
            Num.Name = "Num";
            Num = Num + 9 * REF(D, 8);
            Num.Name = "Num";
            // With D constant at 5, the ten weighted terms total 5 × 55 = 275.
            Num = Num + 10 * REF(D, 9);
            Num.Name = "Num";
            FormulaData Denom = D.Clone();
            Denom.Name = "Denom";
            Denom = Denom + REF(D, 1);
            Denom.Name = "Denom";
            Denom = Denom + REF(D, 2);
            Denom.Name = "Denom";
            Denom = Denom + REF(D, 3);
            Denom.Name = "Denom";
            Denom = Denom + REF(D, 4);
            Denom.Name = "Denom";
            Denom = Denom + REF(D, 5);
            Denom.Name = "Denom";
            Denom = Denom + REF(D, 6);
            Denom.Name = "Denom";
            Denom = Denom + REF(D, 7);
            Denom.Name = "Denom";
            Denom = Denom + REF(D, 8);
            Denom.Name = "Denom";
            // With D constant at 5, Denom reaches 50 after all ten terms.
            Denom = Denom + REF(D, 9);
            Denom.Name = "Denom";
            // The -1 flips the sign, so the constant example gives -275 / 50 = -5.5; for any
            // constant nonzero D the result is -5.5, because Num is 55D and Denom is 10D.
            FormulaData CG = Num / Denom * (-1);
            CG.Name = "CG";
            CG.SetAttrs("width2,ColorGreen");
            // CG1 is CG at REF depth 1, drawn red beside the green CG.
            FormulaData CG1 = REF(CG, 1);
            CG1.Name = "CG1";
            CG1.SetAttrs("width2,ColorRed");
            return new FormulaPackage(new FormulaData[]
            {
                CG,CG1

            }, "");
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Blends eighteen exponential averages of the open-close midpoint into TCM; seventeen of them
    /// are REF-shifted by the same count as their EMA period.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Centered_MAs : FormulaBase
    {
        public HK_Centered_MAs()
        {
        }
    	
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData Price = (O + C) / 2;
            Price.Name = "Price";   
            // CM1 through CM17 run from period 17 down to 1, each shifted by its own period, so
            // CMk uses period and shift 18 - k.
            FormulaData CM1 = REF(EMA(Price, 17), 17);
            CM1.Name = "CM1";
            FormulaData CM2 = REF(EMA(Price, 16), 16);
            CM2.Name = "CM2";
            FormulaData CM3 = REF(EMA(Price, 15), 15);
            CM3.Name = "CM3";
            FormulaData CM4 = REF(EMA(Price, 14), 14);
            CM4.Name = "CM4";
            FormulaData CM5 = REF(EMA(Price, 13), 13);
            CM5.Name = "CM5";
            FormulaData CM6 = REF(EMA(Price, 12), 12);
            CM6.Name = "CM6";
            FormulaData CM7 = REF(EMA(Price, 11), 11);
            CM7.Name = "CM7";
            FormulaData CM8 = REF(EMA(Price, 10), 10);
            CM8.Name = "CM8";
            FormulaData CM9 = REF(EMA(Price, 9), 9);
            CM9.Name = "CM9";
            FormulaData CM10 = REF(EMA(Price, 8), 8);
            CM10.Name = "CM10";
            FormulaData CM11 = REF(EMA(Price, 7), 7);
            CM11.Name = "CM11";
            FormulaData CM12 = REF(EMA(Price, 6), 6);
            CM12.Name = "CM12";
            FormulaData CM13 = REF(EMA(Price, 5), 5);
            CM13.Name = "CM13";
            FormulaData CM14 = REF(EMA(Price, 4), 4);
            CM14.Name = "CM14";
            FormulaData CM15 = REF(EMA(Price, 3), 3);
            CM15.Name = "CM15";
            FormulaData CM16 = REF(EMA(Price, 2), 2);
            CM16.Name = "CM16";
            FormulaData CM17 = REF(EMA(Price, 1), 1);
            CM17.Name = "CM17";
            // CM18 is the only unshifted average, and its period of 34 lies outside the 1-to-17
            // sequence.
            FormulaData CM18 = EMA(Price, 34);
            CM18.Name = "CM18";
            // Weights fall from 18 on CM1 to 2 on CM17, with 1 on CM18; 2 + 3 + ... + 18 = 170,
            // plus 1 gives 171, so dividing by 171 makes the weights sum to one and TCM stays a
            // weighted average of its inputs.
            FormulaData TCM =
                ( 18 * CM1 +
                  17 * CM2 +
                  16 * CM3 +
                  15 * CM4 +
                  14 * CM5 +
                  13 * CM6 +
                  12 * CM7 +
               	  11 * CM8 +
                  10 *  CM9 +
                   9 *  CM10 +
				   8 *  CM11 +
                   7 *  CM12 +
                   6 *  CM13 +
                   5 *  CM14 +
                   4 *  CM15 +
                   3 *  CM16 +
                   2 *  CM17 +
                       CM18 
                   ) / 171;
            TCM.Name = "TCM";
            TCM.SetAttrs("Width3,ColorBlue");
            // Every CM series is returned along with TCM, but only TCM gets width and colour
            // attributes.
            return new FormulaPackage(new FormulaData[]
            {
                CM1,CM2,CM3,CM4,CM5,CM6,CM7,CM8,CM9,CM10,CM11,CM12,CM13,CM14,CM15,CM16,CM17,CM18,TCM

            }, "");

        }
        public override string LongName
        {
            get { return ""; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Computes an oscillator B from summed up and down close changes, then splits it into four
    /// sign-and-direction regimes with fills, a MA(B, 5) signal, fixed lines at 50, 0 and -50, and
    /// bands around MA(B, 34).
    /// </summary>
    [UserCategory("HK")]
    public class HK_Chande_Momentum_Osc : FormulaBase
    {
        /// <summary>
        /// LENGTH is the SUM window for both change totals; the constructor registers a Length
        /// parameter with text values 20, 5 and 100.
        /// </summary>
        public double LENGTH;
        public HK_Chande_Momentum_Osc()
        {
            base.AddParam("Length", "20", "5", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // inc keeps only rises from the REF close and dec only falls, so both are zero or
            // positive, and an unchanged close adds 0 to each; a close of 12 after 10 gives inc 2
            // and dec 0.
            FormulaData inc = IF(C > REF(C, 1), C - REF(C, 1), 0);
            inc.Name = "inc";
            FormulaData dec = IF(REF(C, 1) > C, REF(C, 1) - C, 0);
            dec.Name = "dec";
            FormulaData sumInc = SUM(inc, LENGTH);
            sumInc.Name = "sumInc";
            FormulaData sumDec = SUM(dec, LENGTH);
            sumDec.Name = "sumDec";
            // Because both sums are non-negative, B stays within -100 to 100; sumInc 30 and sumDec
            // 10 give 20 / 40 × 100 = 50, and when both sums are 0 the IF yields 0 instead of
            // dividing.
            FormulaData B = IF(sumInc + sumDec == 0, 0, (sumInc - sumDec) / (sumInc + sumDec) * 100);
            B.Name = "B";
            FormulaData Signal = MA(B, 5);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");
            // Con1 and Con2 split bars by sign, counting 0 as bullish; Con3 and Con4 split by
            // direction against REF(B, 1), and when B equals it neither holds.
            FormulaData Con1 = B >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = B < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = B > REF(B, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = B < REF(B, 1);
            Con4.Name = "Con4";
            // At most one regime series carries B on a bar while the rest are 0, and a bar where B
            // is unchanged leaves all four at 0.
            FormulaData BullRise = IF(Con1 & Con3, B, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, B, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, B, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorDarkRed");
            FormulaData BearRise = IF(Con2 & Con3, B, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorRed");

            FormulaData Fifty = 50;
            Fifty.Name = "Fifty";
            Fifty.SetAttrs("ColorBlack");
            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");
            FormulaData NFifty = -50;
            NFifty.Name = "NFifty";
            NFifty.SetAttrs("ColorBlack");

            // The bands sit 1.3185 times STD(B, 34) on either side of MA(B, 34); an average of 10
            // and a deviation of 20 give 36.37 and -16.37.
            FormulaData UpperZone = MA(B, 34) + 1.3185 * STD(B, 34);
            UpperZone.Name = "UpperZone";
            UpperZone.SetAttrs("Width2,ColorViolet");
            FormulaData LowerZone = MA(B, 34) - 1.3185 * STD(B, 34);
            LowerZone.Name = "LowerZone";
            LowerZone.SetAttrs("Width2,ColorViolet");


            // Each FILLRGN call pairs one regime series with 0 under condition 1, and the brush
            // string sets its fill.
            FormulaData FILLRGN1 = FILLRGN(1, BullRise, 0);
            FILLRGN1.SetAttrs("Brush#5000FF00");
            FormulaData FILLRGN2 = FILLRGN(1, BullFall, 0);
            FILLRGN2.SetAttrs("Brush#50006400");
            FormulaData FILLRGN4 = FILLRGN(1, BearRise, 0);
            FILLRGN4.SetAttrs("Brush#50FF0000");
            FormulaData FILLRGN3 = FILLRGN(1, BearFall, 0);
            FILLRGN3.SetAttrs("Brush#508B0000");
            // B itself is not returned; it shows only through the regime series, the signal and
            // the bands.
            return new FormulaPackage(new FormulaData[]
            {
                Signal,BullRise,BullFall,BearFall,BearRise,Fifty,ZeroLine,NFifty,UpperZone,LowerZone,FILLRGN1,FILLRGN2,FILLRGN4,FILLRGN3

            }, "");

        }

        public override string LongName
        {
            get { return "OSC"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

    /// <summary>
    /// Uses the same regime, line, band and fill scheme as HK_Chande_Momentum_Osc, but builds B
    /// from floored moves and smooths it twice.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Chande_Momentum_Osc_Filtered : FormulaBase
    {
        public double PER1;
        public HK_Chande_Momentum_Osc_Filtered()
        {
            base.AddParam("Per1", "20", "2", "200", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // momu and momd split rises and falls like inc and dec, and their STD over 100 gives
            // A1 and A2, the floors for Mup and Mdn.
            FormulaData momu = IF(C > REF(C, 1), (C - REF(C, 1)), 0);
            momu.Name = "momu";

            FormulaData momd = IF(C < REF(C, 1), (REF(C, 1) - C), 0);
            momd.Name = "momd";

            FormulaData A1 = STD(momu, 100);
            A1.Name = "A1";

            FormulaData A2 = STD(momd, 100);
            A2.Name = "A2";

            // Mup is the close change when it exceeds A1 and A1 otherwise, so with A1 = 1 a change
            // of 3 stays 3, while 0.5 or -2 becomes 1; Mdn applies the same rule to the fall with
            // A2.
            FormulaData Mup = IF(C - REF(C, 1) > A1, (C - REF(C, 1)), A1);
            Mup.Name = "Mup";

            FormulaData Mdn = IF(REF(C, 1) - C > A2, (REF(C, 1) - C), A2);
            Mdn.Name = "Mdn";

            // The ratio is computed as in the unfiltered B, yielding 0 unless the PER1 sums of Mup
            // and Mdn total more than 0, then passes through MA(…, 2) twice; sums of 30 and 10
            // give 50 before smoothing.
            FormulaData B = MA(MA(IF(SUM(Mup, PER1) + SUM(Mdn, PER1) > 0, 100 *
                                  ((SUM(Mup, PER1) - SUM(Mdn, PER1)) / (SUM(Mup, PER1) + SUM(Mdn, PER1))), 0), 2), 2);
            B.Name = "B";
            FormulaData Signal = MA(B, 5);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");
            FormulaData Con1 = B >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = B < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = B > REF(B, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = B < REF(B, 1);
            Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, B, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, B, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, B, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, B, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");

            FormulaData Fifty = 50;
            Fifty.Name = "Fifty";
            Fifty.SetAttrs("ColorBlack");
            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");
            FormulaData NFifty = -50;
            NFifty.Name = "NFifty";
            NFifty.SetAttrs("ColorBlack");

            FormulaData UpperZone = MA(B, 34) + 1.3185 * STD(B, 34);
            UpperZone.Name = "UpperZone";
            UpperZone.SetAttrs("Width2,ColorViolet");
            FormulaData LowerZone = MA(B, 34) - 1.3185 * STD(B, 34);
            LowerZone.Name = "LowerZone";
            LowerZone.SetAttrs("Width2,ColorViolet");


            FormulaData FILLRGN1 = FILLRGN(1, BullRise, 0);
            FILLRGN1.SetAttrs("Brush#5000FF00");
            FormulaData FILLRGN2 = FILLRGN(1, BullFall, 0);
            FILLRGN2.SetAttrs("Brush#50006400");
            FormulaData FILLRGN4 = FILLRGN(1, BearRise, 0);
            FILLRGN4.SetAttrs("Brush#508B0000");
            FormulaData FILLRGN3 = FILLRGN(1, BearFall, 0);
            FILLRGN3.SetAttrs("Brush#50FF0000");
            return new FormulaPackage(new FormulaData[]
            {
                Signal,BullRise,BullFall,BearFall,BearRise,Fifty,ZeroLine,NFifty,UpperZone,LowerZone,FILLRGN1,FILLRGN2,FILLRGN4,FILLRGN3

            }, "");

        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
