/*
 * Builds a chart overlay of a price channel, four smoothed lines and recoloured price bars, all in
 * one pass of Run over the data provider. The channel comes from the highest and lowest prior
 * highs and lows over PER bars. It is split at 20, 50 and 80 percent of its height and shaded in
 * five zones. Four displaced Butterworth-smoothed lines of typical price have fills between each
 * pair. Bar colouring follows DALDARA: 1 to 10 compare scaled buying and selling distances over
 * lookbacks of 5 to 50 bars, and 11 compares the close with the band of the two fastest lines.
 * Every colouring series is built in every mode, but each includes its DALDARA test, so series
 * outside the selected mode hold NaN on every bar.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Donchain_Channel_20_80_w_Speedlines_Market_Energy: FormulaBase
    {
        /// <summary>
        /// Registers nine parameters, each as a name followed by three numeric strings. In every
        /// call the first number lies between the second and third, which the DALDARA comment below
        /// treats as a default inside an allowed range.
        /// </summary>
        public DALDARA_HK_Donchain_Channel_20_80_w_Speedlines_Market_Energy()
        {
            // Per feeds PER, the window of the four channel extremes. Because they read REF(...,
            // 1), the default 60 covers the 60 bars before the current one and never the current
            // bar itself.
            AddParam("Per", "60", "10", "100", "");
            // N1 to N4 set the Butterworth periods of SL1 to SL4. With the defaults 3, 5, 15 and
            // 25, SL1 and SL2 form the faster pair and SL3 and SL4 the slower one.
            AddParam("N1", "3", "1", "10", "");
            AddParam("N2", "5", "2", "20", "");
            // Displace delays all four speed lines by that many bars. With the default 2, each
            // line's value on a bar is the filter's value two bars earlier.
            AddParam("Displace", "2", "0", "10", "");
            // Type picks how buying and selling distances are measured. Only the exact value 1
            // selects the close-based form. Any other value, including the lower bound 0, compares
            // this bar's extreme with the range of the bars before it.
            AddParam("Type", "1", "0", "1", "");
            // Length is the averaging window that scales every buying and selling distance before
            // the two sides are compared.
            AddParam("Length", "150", "100", "200", "");
            // DALDARA 1 to 10 colours bars by pressure over a lookback of 5 times DALDARA bars (DALDARA 3
            // means 15 bars). DALDARA 11 colours by close against speed lines SL1 and SL2. DALDARA 0
            // matches no branch below, so no bar is coloured.
            AddParam("DALDARA", "1", "0", "11", "");
            AddParam("N3", "15", "3", "30", "");
            AddParam("N4", "25", "4", "50", "");
        }

        //--------------------------------------------------------------------------------------------------------------
        public double PER;
        /// <summary>
        /// Run reads its settings from these fields, whose names match the constructor's parameters
        /// in upper case.
        /// </summary>
        public double N1;
        public double N2;
        /// <summary>
        /// Passed straight to REF as the shift of all four speed lines, so both pairs carry the
        /// same delay.
        /// </summary>
        public double DISPLACE;
        /// <summary>
        /// Tested only with == 1 below, so every other value takes the second branch of each VBuy
        /// and VSell.
        /// </summary>
        public double TYPE;
        /// <summary>
        /// The window of all twenty averages, AvgBP1 to AvgBP10 and AvgSP1 to AvgSP10.
        /// </summary>
        public double LENGTH;
        /// <summary>
        /// Compared by exact equality with the whole numbers 1 to 11, so a fractional value colours
        /// no bar.
        /// </summary>
        public double DALDARA;
        public double N3;
        public double N4;

        //--------------------------------------------------------------------------------------------------------------
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored first, ahead of every price series read below.
            DataProvider = DP;

            // Highest high of the PER bars before this one. REF(HIGH, 1) leaves the current bar
            // out, so a new high cannot move the channel on the bar that makes it.
            FormulaData HH = HHV(REF(HIGH, 1), PER);
            HH.Name = "hh";
            HH.SetAttrs("Width2,ColorBlack");

            // Highest low over the same window, which is never above HH; with HH it bounds the top
            // zone DSO4.
            FormulaData HL = HHV(REF(LOW, 1), PER);
            HL.Name = "hl";
            HL.SetAttrs("Width2,ColorBlack");

            // Lowest high over the window, which is never below LL; with LL it bounds the bottom
            // zone DST1.
            FormulaData LH = LLV(REF(HIGH, 1), PER);
            LH.Name = "lh";
            LH.SetAttrs("Width2,ColorBlack");

            // Lowest low, the channel floor from which DCA1 to DCA3 are measured.
            FormulaData LL = LLV(REF(LOW, 1), PER);
            LL.Name = "ll";
            LL.SetAttrs("Width2,ColorBlack");

            // Full channel height. For example, HH 120 and LL 100 give 20, which puts DCA1, DCA2
            // and DCA3 at 104, 110 and 116.
            FormulaData Height = HH - LL;
            Height.Name = "Height";

            // Each level is LL plus a fixed fraction of Height, so all three stay inside the
            // channel and move whenever HH or LL moves.
            FormulaData DCA1 = LL + Height * 0.2;
            DCA1.Name = "DCA1";
            DCA1.SetAttrs("Width2,ColorRed");

            FormulaData DCA2 = LL + Height * 0.5;
            DCA2.Name = "DCA2";
            DCA2.SetAttrs("Width2,ColorBlue");

            FormulaData DCA3 = LL + Height * 0.8;
            DCA3.Name = "DCA3";
            DCA3.SetAttrs("Width2,ColorGreen");

            // A constant condition of 1 fills on every bar. The five fills cover HH to HL, HL to
            // DCA3, DCA3 to DCA1, DCA1 to LH and LH to LL. Nothing keeps HL above DCA3 or LH below
            // DCA1, so neighbouring fills can overlap on a narrow channel.
            FormulaData DSO1 = FILLRGN((FormulaData)1d, HL, DCA3);
            DSO1.SetAttrs("ExtendLR,Brush#20008000");

            FormulaData DSO2 = FILLRGN((FormulaData)1d, DCA3, DCA1);
            DSO2.SetAttrs("ExtendLR,Brush#30FFFF00");

            FormulaData DSO3 = FILLRGN((FormulaData)1d, DCA1, LH);
            DSO3.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData DSO4 = FILLRGN((FormulaData)1d, HH, HL);
            DSO4.SetAttrs("ExtendLR,Brush#40FF0000");

            FormulaData DST1 = FILLRGN((FormulaData)1d, LH, LL);
            DST1.SetAttrs("ExtendLR,Brush#4098FB98");

            // Turns off the text display of the channel lines.
            SETTEXTVISIBLE(HH, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LH, false);
            SETTEXTVISIBLE(DCA1, false);
            SETTEXTVISIBLE(DCA2, false);
            SETTEXTVISIBLE(DCA3, false);

            // Smooths the typical price (HIGH + LOW + CLOSE) / 3 with a two-pole Butterworth
            // filter of period N1. REF then delays the result by DISPLACE bars, so with DISPLACE 0
            // the line is not shifted at all.
            FormulaData SL1 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N1), DISPLACE);
            SL1.Name = "SL1";
            SL1.SetAttrs("width3,ColorCyan");

            // The same recipe as SL1 with period N2. SL1 and SL2 together form the fast band that
            // DALDARA mode 11 tests against.
            FormulaData SL2 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N2), DISPLACE);
            SL2.Name = "SL2";
            SL2.SetAttrs("width3,ColorMagenta");

            // SL3 and SL4 repeat the recipe with the longer periods N3 and N4, which gives the
            // slower pair.
            FormulaData SL3 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N3), DISPLACE);
            SL3.Name = "SL3";
            SL3.SetAttrs("width3,ColorBlue");

            FormulaData SL4 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N4), DISPLACE);
            SL4.Name = "SL4";
            SL4.SetAttrs("width3,ColorRed");

            // SSO1 fills between SL1 and SL2 only on bars where SL1 is above, and SSO2 only where
            // SL2 is above. On bars where the two are equal, neither fill applies.
            FormulaData SSO1 = FILLRGN((SL1 > SL2), SL1, SL2);
            SSO1.SetAttrs("Brush#6000FFFF");

            FormulaData SSO2 = FILLRGN((SL2 > SL1), SL1, SL2);
            SSO2.SetAttrs("Brush#60FF00FF");

            // The same pair of opposite fills, applied to SL3 and SL4.
            FormulaData SSO3 = FILLRGN((SL3 > SL4), SL3, SL4);
            SSO3.SetAttrs("Brush#500000FF");

            FormulaData SSO4 = FILLRGN((SL4 > SL3), SL3, SL4);
            SSO4.SetAttrs("Brush#50FF0000");

            // SLMx and SLMn are the upper and lower edges of the SL1/SL2 band, whichever line is
            // on top. DALDARA mode 11 reads them.
            FormulaData SLMx = MAX(SL1, SL2);
            SLMx.Name = "SLMx";

            FormulaData SLMn = MIN(SL1, SL2);
            SLMn.Name = "SLMn";

            FormulaData SLMx2 = MAX(SL3, SL4);
            SLMx2.Name = "SLMx2";

            FormulaData SLMn2 = MIN(SL3, SL4);
            SLMn2.Name = "SLMn2";

            SETTEXTVISIBLE(SL1, false);
            SETTEXTVISIBLE(SL2, false);
            SETTEXTVISIBLE(SL3, false);
            SETTEXTVISIBLE(SL4, false);

            // With TYPE 1, VBuy1 is how far the close sits above the lowest low of the last 5
            // bars, this one included, so it is never negative: a close of 105 against a low of
            // 100 gives 5. Otherwise it is this bar's low minus the lowest low of the 5 bars
            // before it: 102 against 100 gives 2, and a fresh low of 98 gives -2.
            FormulaData VBuy1 = IF((TYPE == 1), CLOSE - LLV(LOW, 5), LOW - REF(LLV(LOW, 5), 1));
            VBuy1.Name = "VBuy1";

            // VBuy2 to VBuy10 repeat VBuy1 with lookbacks growing by 5 bars, so index n uses 5n
            // bars, up to 50 for VBuy10.
            FormulaData VBuy2 = IF((TYPE == 1), CLOSE - LLV(LOW, 10), LOW - REF(LLV(LOW, 10), 1));
            VBuy2.Name = "VBuy2";

            FormulaData VBuy3 = IF((TYPE == 1), CLOSE - LLV(LOW, 15), LOW - REF(LLV(LOW, 15), 1));
            VBuy3.Name = "VBuy3";

            FormulaData VBuy4 = IF((TYPE == 1), CLOSE - LLV(LOW, 20), LOW - REF(LLV(LOW, 20), 1));
            VBuy4.Name = "VBuy4";

            FormulaData VBuy5 = IF((TYPE == 1), CLOSE - LLV(LOW, 25), LOW - REF(LLV(LOW, 25), 1));
            VBuy5.Name = "VBuy5";

            FormulaData VBuy6 = IF((TYPE == 1), CLOSE - LLV(LOW, 30), LOW - REF(LLV(LOW, 30), 1));
            VBuy6.Name = "VBuy6";

            FormulaData VBuy7 = IF((TYPE == 1), CLOSE - LLV(LOW, 35), LOW - REF(LLV(LOW, 35), 1));
            VBuy7.Name = "VBuy7";

            FormulaData VBuy8 = IF((TYPE == 1), CLOSE - LLV(LOW, 40), LOW - REF(LLV(LOW, 40), 1));
            VBuy8.Name = "VBuy8";

            FormulaData VBuy9 = IF((TYPE == 1), CLOSE - LLV(LOW, 45), LOW - REF(LLV(LOW, 45), 1));
            VBuy9.Name = "VBuy9";

            FormulaData VBuy10 = IF((TYPE == 1), CLOSE - LLV(LOW, 50), LOW - REF(LLV(LOW, 50), 1));
            VBuy10.Name = "VBuy10";

            // Each distance is averaged over LENGTH bars, and that average later sets the scale
            // for the same distance.
            FormulaData AvgBP1 = SMA(VBuy1, LENGTH);
            AvgBP1.Name = "AvgBP1";

            FormulaData AvgBP2 = SMA(VBuy2, LENGTH);
            AvgBP2.Name = "AvgBP2";

            FormulaData AvgBP3 = SMA(VBuy3, LENGTH);
            AvgBP3.Name = "AvgBP3";

            FormulaData AvgBP4 = SMA(VBuy4, LENGTH);
            AvgBP4.Name = "AvgBP4";

            FormulaData AvgBP5 = SMA(VBuy5, LENGTH);
            AvgBP5.Name = "AvgBP5";

            FormulaData AvgBP6 = SMA(VBuy6, LENGTH);
            AvgBP6.Name = "AvgBP6";

            FormulaData AvgBP7 = SMA(VBuy7, LENGTH);
            AvgBP7.Name = "AvgBP7";

            FormulaData AvgBP8 = SMA(VBuy8, LENGTH);
            AvgBP8.Name = "AvgBP8";

            FormulaData AvgBP9 = SMA(VBuy9, LENGTH);
            AvgBP9.Name = "AvgBP9";

            FormulaData AvgBP10 = SMA(VBuy10, LENGTH);
            AvgBP10.Name = "AvgBP10";

            // Doubles the average and substitutes 1 when the product is exactly zero, so the
            // division below never divides by zero. A LENGTH-bar run of zero distances triggers
            // the substitute, for example closes sitting on the 5-bar low under TYPE 1.
            FormulaData VarZB1 = IF((2 * AvgBP1) == 0, 1, 2 * AvgBP1);
            VarZB1.Name = "VarZB1";

            FormulaData VarZB2 = IF((2 * AvgBP2) == 0, 1, 2 * AvgBP2);
            VarZB2.Name = "VarZB2";

            FormulaData VarZB3 = IF((2 * AvgBP3) == 0, 1, 2 * AvgBP3);
            VarZB3.Name = "VarZB3";

            FormulaData VarZB4 = IF((2 * AvgBP4) == 0, 1, 2 * AvgBP4);
            VarZB4.Name = "VarZB4";

            FormulaData VarZB5 = IF((2 * AvgBP5) == 0, 1, 2 * AvgBP5);
            VarZB5.Name = "VarZB5";

            FormulaData VarZB6 = IF((2 * AvgBP6) == 0, 1, 2 * AvgBP6);
            VarZB6.Name = "VarZB6";

            FormulaData VarZB7 = IF((2 * AvgBP7) == 0, 1, 2 * AvgBP7);
            VarZB7.Name = "VarZB7";

            FormulaData VarZB8 = IF((2 * AvgBP8) == 0, 1, 2 * AvgBP8);
            VarZB8.Name = "VarZB8";

            FormulaData VarZB9 = IF((2 * AvgBP9) == 0, 1, 2 * AvgBP9);
            VarZB9.Name = "VarZB9";

            FormulaData VarZB10 = IF((2 * AvgBP10) == 0, 1, 2 * AvgBP10);
            VarZB10.Name = "VarZB10";

            // Scores the distance against twice its average. VBuy1 of 5 with AvgBP1 of 4 gives 5 /
            // 8 * 100 = 62.5, and a distance equal to its average scores 50. When VarZB1 fell back
            // to 1, the score is the raw distance times 100.
            FormulaData BuyPCT1 = (VBuy1 / VarZB1) * 100;
            BuyPCT1.Name = "BuyPCT1";

            FormulaData BuyPCT2 = (VBuy2 / VarZB2) * 100;
            BuyPCT2.Name = "BuyPCT2";

            FormulaData BuyPCT3 = (VBuy3 / VarZB3) * 100;
            BuyPCT3.Name = "BuyPCT3";

            FormulaData BuyPCT4 = (VBuy4 / VarZB4) * 100;
            BuyPCT4.Name = "BuyPCT4";

            FormulaData BuyPCT5 = (VBuy5 / VarZB5) * 100;
            BuyPCT5.Name = "BuyPCT5";

            FormulaData BuyPCT6 = (VBuy6 / VarZB6) * 100;
            BuyPCT6.Name = "BuyPCT6";

            FormulaData BuyPCT7 = (VBuy7 / VarZB7) * 100;
            BuyPCT7.Name = "BuyPCT7";

            FormulaData BuyPCT8 = (VBuy8 / VarZB8) * 100;
            BuyPCT8.Name = "BuyPCT8";

            FormulaData BuyPCT9 = (VBuy9 / VarZB9) * 100;
            BuyPCT9.Name = "BuyPCT9";

            FormulaData BuyPCT10 = (VBuy10 / VarZB10) * 100;
            BuyPCT10.Name = "BuyPCT10";

            // Mirror of VBuy for sellers. With TYPE 1 it is how far the close sits below the
            // highest high of the last 5 bars, so it is never negative: a high of 110 and a close
            // of 105 give 5. Otherwise it is the highest high of the 5 previous bars minus this
            // bar's high, which goes negative when this bar sets a new high.
            FormulaData VSell1 = IF((TYPE == 1), HHV(HIGH, 5) - CLOSE, REF(HHV(HIGH, 5), 1) - HIGH);
            VSell1.Name = "VSell1";

            FormulaData VSell2 = IF((TYPE == 1), HHV(HIGH, 10) - CLOSE, REF(HHV(HIGH, 10), 1) - HIGH);
            VSell2.Name = "VSell2";

            FormulaData VSell3 = IF((TYPE == 1), HHV(HIGH, 15) - CLOSE, REF(HHV(HIGH, 15), 1) - HIGH);
            VSell3.Name = "VSell3";

            FormulaData VSell4 = IF((TYPE == 1), HHV(HIGH, 20) - CLOSE, REF(HHV(HIGH, 20), 1) - HIGH);
            VSell4.Name = "VSell4";

            FormulaData VSell5 = IF((TYPE == 1), HHV(HIGH, 25) - CLOSE, REF(HHV(HIGH, 25), 1) - HIGH);
            VSell5.Name = "VSell5";

            FormulaData VSell6 = IF((TYPE == 1), HHV(HIGH, 30) - CLOSE, REF(HHV(HIGH, 30), 1) - HIGH);
            VSell6.Name = "VSell6";

            FormulaData VSell7 = IF((TYPE == 1), HHV(HIGH, 35) - CLOSE, REF(HHV(HIGH, 35), 1) - HIGH);
            VSell7.Name = "VSell7";

            FormulaData VSell8 = IF((TYPE == 1), HHV(HIGH, 40) - CLOSE, REF(HHV(HIGH, 40), 1) - HIGH);
            VSell8.Name = "VSell8";

            FormulaData VSell9 = IF((TYPE == 1), HHV(HIGH, 45) - CLOSE, REF(HHV(HIGH, 45), 1) - HIGH);
            VSell9.Name = "VSell9";

            FormulaData VSell10 = IF((TYPE == 1), HHV(HIGH, 50) - CLOSE, REF(HHV(HIGH, 50), 1) - HIGH);
            VSell10.Name = "VSell10";

            // Averaged over the same LENGTH window as the buying side, so both sides are scaled in
            // the same way and their scores can be compared.
            FormulaData AvgSP1 = SMA(VSell1, LENGTH);
            AvgSP1.Name = "AvgSP1";

            FormulaData AvgSP2 = SMA(VSell2, LENGTH);
            AvgSP2.Name = "AvgSP2";

            FormulaData AvgSP3 = SMA(VSell3, LENGTH);
            AvgSP3.Name = "AvgSP3";

            FormulaData AvgSP4 = SMA(VSell4, LENGTH);
            AvgSP4.Name = "AvgSP4";

            FormulaData AvgSP5 = SMA(VSell5, LENGTH);
            AvgSP5.Name = "AvgSP5";

            FormulaData AvgSP6 = SMA(VSell6, LENGTH);
            AvgSP6.Name = "AvgSP6";

            FormulaData AvgSP7 = SMA(VSell7, LENGTH);
            AvgSP7.Name = "AvgSP7";

            FormulaData AvgSP8 = SMA(VSell8, LENGTH);
            AvgSP8.Name = "AvgSP8";

            FormulaData AvgSP9 = SMA(VSell9, LENGTH);
            AvgSP9.Name = "AvgSP9";

            FormulaData AvgSP10 = SMA(VSell10, LENGTH);
            AvgSP10.Name = "AvgSP10";

            // The same zero guard as VarZB1, kept separate so each side is divided by its own
            // average.
            FormulaData VarZS1 = IF((2 * AvgSP1) == 0, 1, 2 * AvgSP1);
            VarZS1.Name = "VarZS1";

            FormulaData VarZS2 = IF((2 * AvgSP2) == 0, 1, 2 * AvgSP2);
            VarZS2.Name = "VarZS2";

            FormulaData VarZS3 = IF((2 * AvgSP3) == 0, 1, 2 * AvgSP3);
            VarZS3.Name = "VarZS3";

            FormulaData VarZS4 = IF((2 * AvgSP4) == 0, 1, 2 * AvgSP4);
            VarZS4.Name = "VarZS4";

            FormulaData VarZS5 = IF((2 * AvgSP5) == 0, 1, 2 * AvgSP5);
            VarZS5.Name = "VarZS5";

            FormulaData VarZS6 = IF((2 * AvgSP6) == 0, 1, 2 * AvgSP6);
            VarZS6.Name = "VarZS6";

            FormulaData VarZS7 = IF((2 * AvgSP7) == 0, 1, 2 * AvgSP7);
            VarZS7.Name = "VarZS7";

            FormulaData VarZS8 = IF((2 * AvgSP8) == 0, 1, 2 * AvgSP8);
            VarZS8.Name = "VarZS8";

            FormulaData VarZS9 = IF((2 * AvgSP9) == 0, 1, 2 * AvgSP9);
            VarZS9.Name = "VarZS9";

            FormulaData VarZS10 = IF((2 * AvgSP10) == 0, 1, 2 * AvgSP10);
            VarZS10.Name = "VarZS10";

            // Scored like BuyPCT1. The colouring compares the two scores of one index: BuyPCT1
            // 62.5 against SellPCT1 40 marks buyers ahead, and the reverse marks sellers ahead.
            FormulaData SellPCT1 = (VSell1 / VarZS1) * 100;
            SellPCT1.Name = "SellPCT1";

            FormulaData SellPCT2 = (VSell2 / VarZS2) * 100;
            SellPCT2.Name = "SellPCT2";

            FormulaData SellPCT3 = (VSell3 / VarZS3) * 100;
            SellPCT3.Name = "SellPCT3";

            FormulaData SellPCT4 = (VSell4 / VarZS4) * 100;
            SellPCT4.Name = "SellPCT4";

            FormulaData SellPCT5 = (VSell5 / VarZS5) * 100;
            SellPCT5.Name = "SellPCT5";

            FormulaData SellPCT6 = (VSell6 / VarZS6) * 100;
            SellPCT6.Name = "SellPCT6";

            FormulaData SellPCT7 = (VSell7 / VarZS7) * 100;
            SellPCT7.Name = "SellPCT7";

            FormulaData SellPCT8 = (VSell8 / VarZS8) * 100;
            SellPCT8.Name = "SellPCT8";

            FormulaData SellPCT9 = (VSell9 / VarZS9) * 100;
            SellPCT9.Name = "SellPCT9";

            FormulaData SellPCT10 = (VSell10 / VarZS10) * 100;
            SellPCT10.Name = "SellPCT10";

            // Splits each bar by its close against the previous close, with an unchanged close
            // counting as up. One test uses >= and the other <, so the two never hold together,
            // and each colouring pair below picks exactly one body style per bar.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Each active DALDARA value produces four series: sellers ahead and up close, sellers
            // ahead and down close, buyers ahead and up close, buyers ahead and down close. An up
            // close is drawn with a white body, and a down close is filled with the line colour.
            FormulaData AA1 = IF((DALDARA == 1) & (BuyPCT1 < SellPCT1) & Closeup, STOCK, double.NaN);
            // Each AA series yields the STOCK bar where its condition holds and NaN elsewhere, so
            // only matching bars are drawn in its colours. When BuyPCT1 equals SellPCT1, neither <
            // nor > holds, and no series in mode 1 draws that bar.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2 = IF((DALDARA == 1) & (BuyPCT1 < SellPCT1) & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA3 = IF((DALDARA == 1) & (BuyPCT1 > SellPCT1) & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF((DALDARA == 1) & (BuyPCT1 > SellPCT1) & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Each block of four repeats the pattern with the next lookback index. Keep the DALDARA
            // value and the percentage index in step when editing: DALDARA n reads BuyPCTn and
            // SellPCTn.
            FormulaData AA5 = IF((DALDARA == 2) & (BuyPCT2 < SellPCT2) & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA6 = IF((DALDARA == 2) & (BuyPCT2 < SellPCT2) & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA7 = IF((DALDARA == 2) & (BuyPCT2 > SellPCT2) & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF((DALDARA == 2) & (BuyPCT2 > SellPCT2) & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA9 = IF((DALDARA == 3) & (BuyPCT3 < SellPCT3) & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA10 = IF((DALDARA == 3) & (BuyPCT3 < SellPCT3) & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA11 = IF((DALDARA == 3) & (BuyPCT3 > SellPCT3) & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA12 = IF((DALDARA == 3) & (BuyPCT3 > SellPCT3) & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA13 = IF((DALDARA == 4) & (BuyPCT4 < SellPCT4) & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA14 = IF((DALDARA == 4) & (BuyPCT4 < SellPCT4) & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA15 = IF((DALDARA == 4) & (BuyPCT4 > SellPCT4) & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA16 = IF((DALDARA == 4) & (BuyPCT4 > SellPCT4) & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA17 = IF((DALDARA == 5) & (BuyPCT5 < SellPCT5) & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA18 = IF((DALDARA == 5) & (BuyPCT5 < SellPCT5) & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA19 = IF((DALDARA == 5) & (BuyPCT5 > SellPCT5) & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA20 = IF((DALDARA == 5) & (BuyPCT5 > SellPCT5) & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA21 = IF((DALDARA == 6) & (BuyPCT6 < SellPCT6) & Closeup, STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA22 = IF((DALDARA == 6) & (BuyPCT6 < SellPCT6) & CloseDn, STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA23 = IF((DALDARA == 6) & (BuyPCT6 > SellPCT6) & Closeup, STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA24 = IF((DALDARA == 6) & (BuyPCT6 > SellPCT6) & CloseDn, STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA25 = IF((DALDARA == 7) & (BuyPCT7 < SellPCT7) & Closeup, STOCK, double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA26 = IF((DALDARA == 7) & (BuyPCT7 < SellPCT7) & CloseDn, STOCK, double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA27 = IF((DALDARA == 7) & (BuyPCT7 > SellPCT7) & Closeup, STOCK, double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA28 = IF((DALDARA == 7) & (BuyPCT7 > SellPCT7) & CloseDn, STOCK, double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA29 = IF((DALDARA == 8) & (BuyPCT8 < SellPCT8) & Closeup, STOCK, double.NaN);
            AA29.Name = "AA29";
            AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA30 = IF((DALDARA == 8) & (BuyPCT8 < SellPCT8) & CloseDn, STOCK, double.NaN);
            AA30.Name = "AA30";
            AA30.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA31 = IF((DALDARA == 8) & (BuyPCT8 > SellPCT8) & Closeup, STOCK, double.NaN);
            AA31.Name = "AA31";
            AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA32 = IF((DALDARA == 8) & (BuyPCT8 > SellPCT8) & CloseDn, STOCK, double.NaN);
            AA32.Name = "AA32";
            AA32.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA33 = IF((DALDARA == 9) & (BuyPCT9 < SellPCT9) & Closeup, STOCK, double.NaN);
            AA33.Name = "AA33";
            AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA34 = IF((DALDARA == 9) & (BuyPCT9 < SellPCT9) & CloseDn, STOCK, double.NaN);
            AA34.Name = "AA34";
            AA34.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA35 = IF((DALDARA == 9) & (BuyPCT9 > SellPCT9) & Closeup, STOCK, double.NaN);
            AA35.Name = "AA35";
            AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA36 = IF((DALDARA == 9) & (BuyPCT9 > SellPCT9) & CloseDn, STOCK, double.NaN);
            AA36.Name = "AA36";
            AA36.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 10 uses the longest lookback, 50 bars, through BuyPCT10 and SellPCT10.
            FormulaData AA37 = IF((DALDARA == 10) & (BuyPCT10 < SellPCT10) & Closeup, STOCK, double.NaN);
            AA37.Name = "AA37";
            AA37.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA38 = IF((DALDARA == 10) & (BuyPCT10 < SellPCT10) & CloseDn, STOCK, double.NaN);
            AA38.Name = "AA38";
            AA38.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA39 = IF((DALDARA == 10) & (BuyPCT10 > SellPCT10) & Closeup, STOCK, double.NaN);
            AA39.Name = "AA39";
            AA39.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA40 = IF((DALDARA == 10) & (BuyPCT10 > SellPCT10) & CloseDn, STOCK, double.NaN);
            AA40.Name = "AA40";
            AA40.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA mode 11 ignores the pressure percentages. A close below the lower speed line is
            // dark red, a close at or above the upper one is blue, and a close between them (or on
            // SLMn) is gold.
            FormulaData AA41 = IF((DALDARA == 11) & (CLOSE < SLMn) & Closeup, STOCK, double.NaN);
            // When SL1 equals SL2, SLMn equals SLMx. The gold test then cannot hold, so every bar
            // is either dark red or blue.
            AA41.Name = "AA41";
            AA41.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA42 = IF((DALDARA == 11) & (CLOSE < SLMn) & CloseDn, STOCK, double.NaN);
            AA42.Name = "AA42";
            AA42.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Uses >= against the upper edge, so a close exactly on SLMx is blue rather than gold.
            FormulaData AA43 = IF((DALDARA == 11) & (CLOSE >= SLMx) & Closeup, STOCK, double.NaN);
            AA43.Name = "AA43";
            AA43.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA44 = IF((DALDARA == 11) & (CLOSE >= SLMx) & CloseDn, STOCK, double.NaN);
            AA44.Name = "AA44";
            AA44.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // A close exactly on SLMn, below SLMx, is gold.
            FormulaData AA45 = IF((DALDARA == 11) & (CLOSE < SLMx) & (CLOSE >= SLMn) & Closeup, STOCK, double.NaN);
            // Gold covers closes from SLMn up to but not including SLMx. With SL1 100 and SL2 102,
            // a close of 101 is gold, 99 is dark red and 102 is blue.
            AA45.Name = "AA45";
            AA45.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA46 = IF((DALDARA == 11) & (CLOSE < SLMx) & (CLOSE >= SLMn) & CloseDn, STOCK, double.NaN);
            AA46.Name = "AA46";
            AA46.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Also turns off the text display of all 46 colouring series.
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);
            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false);
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false);
            SETTEXTVISIBLE(AA29, false);
            SETTEXTVISIBLE(AA30, false);
            SETTEXTVISIBLE(AA31, false);
            SETTEXTVISIBLE(AA32, false);
            SETTEXTVISIBLE(AA33, false);
            SETTEXTVISIBLE(AA34, false);
            SETTEXTVISIBLE(AA35, false);
            SETTEXTVISIBLE(AA36, false);
            SETTEXTVISIBLE(AA37, false);
            SETTEXTVISIBLE(AA38, false);
            SETTEXTVISIBLE(AA39, false);
            SETTEXTVISIBLE(AA40, false);
            SETTEXTVISIBLE(AA41, false);
            SETTEXTVISIBLE(AA42, false);
            SETTEXTVISIBLE(AA43, false);
            SETTEXTVISIBLE(AA44, false);
            SETTEXTVISIBLE(AA45, false);
            SETTEXTVISIBLE(AA46, false);

            // Only the series listed here are handed back. The distances, averages and scores feed
            // the AA conditions but are not returned themselves, and DCA1 and DCA3 appear only as
            // edges of the fills.
            return new FormulaPackage(new FormulaData[]
            {
                HH, HL, LH, LL, DCA2,
                DSO1, DSO2, DSO3, DSO4, DST1, SL1, SL2, SL3, SL4,
                SSO1, SSO2, SSO3, SSO4, AA1, AA2, AA3, AA4, AA5,
                AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16,
                AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28,
                AA29, AA30, AA31, AA32, AA33, AA34, AA35, AA36, AA37, AA38, AA39, AA40,
                AA41, AA42, AA43, AA44, AA45, AA46
            }, "");
        }

        public override string LongName => "Bands";
        public override string Description => "";
    }
}
