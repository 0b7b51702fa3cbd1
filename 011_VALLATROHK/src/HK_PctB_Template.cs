/*
 * Computes Bollinger-style %B from the close and derives chart series and crossing signals from
 * it. Run builds a middle line and bands from CLOSE using the period N and multiplier P, then
 * normalises the close into B. Lagged copies of B, a product of B and an external bandwidth
 * series, coloured fill regions and two moving averages of B follow. Each crossing of B against
 * fixed levels, its averages or the product is folded into a -1/0/1 signal. All results go back in
 * one FormulaPackage.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class that is listed under the "HK" category; the constructor registers its
    /// parameters and Run builds every output.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PctB_Template : FormulaBase
    {
        /// <summary>
        /// LN1 and LN2 are the periods of the two averages of B, N is the band period, and P is the
        /// band width multiplier; each field shares its name with a parameter registered in the
        /// constructor.
        /// </summary>
        public double LN1;
        public double LN2;
        public double N;
        public double P;

        public HK_PctB_Template()
            : base()
        {
            AddParam("LN1", "3", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("LN2", "5", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("N", "20", "20", "100", "", FormulaParamType.DEFAULT);
            AddParam("P", "2", "1", "10", "", FormulaParamType.DEFAULT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, so the inherited series and functions used below
            // work on this provider's data.
            DataProvider = DP;

            FormulaData MID = MA(CLOSE, N);
            MID.Name = "MID";
            FormulaData upper = MID + P * STDP(CLOSE, N);
            upper.Name = "UPPER";
            FormulaData lower = MID - P * STDP(CLOSE, N);
            lower.Name = "LOWER";
            // B puts the close on the band scale: a close on the lower band gives 0, on MID gives
            // 0.5 and on the upper band gives 1. With lower 90 and upper 110, a close of 105 gives
            // 15 / 20 = 0.75.
            FormulaData B = (C - lower) / (upper - lower);
            B.Name = "B";
            B.SetAttrs("width2,ColorBlue");

            // The band formulas called by expression string take fixed arguments 20 and 2, so
            // changing N or P does not change B1DC or BW.
            FormulaData B1DC = FML(DP, "PercentBChg(20,2)[Chg]");
            B1DC.Name = "B1DC";
            FormulaData RB = REF(B, 1);
            RB.Name = "RB";
            FormulaData RB2 = REF(B, 2);
            RB2.Name = "RB2";
            FormulaData RB3 = REF(B, 3);
            RB3.Name = "RB3";
            FormulaData RB4 = REF(B, 4);
            RB4.Name = "RB4";
            FormulaData RB5 = REF(B, 5);
            RB5.Name = "RB5";

            // Bounded copies of B serve only as edges for the two fills around 0.5 and are not
            // returned themselves.
            FormulaData minB = MIN(100, B); minB.Name = "MinB";
            FormulaData maxB = MAX(0, B); maxB.Name = "MaxB";

            FormulaData BW = FML(DP, "BandWidth(20,2)[BandWidth]");
            BW.Name = "BW";
            // Woodie scales B by the bandwidth series, and its thresholds 0.01 and 0.035 are
            // tested further down.
            FormulaData woodie = B * BW;
            woodie.Name = "Woodie";
            FormulaData RW = REF(woodie, 1); RW.Name = "R1W";
            FormulaData RW2 = REF(woodie, 2); RW2.Name = "R2W";
            FormulaData RW3 = REF(woodie, 3); RW3.Name = "R3W";
            FormulaData RW4 = REF(woodie, 4); RW4.Name = "R4W";
            FormulaData RW5 = REF(woodie, 5); RW5.Name = "R5W";

            SETHLINE(1, 0);

            // Four regions are filled: B above 1, B below 0, and the parts of B above and below
            // the 0.5 midpoint.
            FormulaData filB1 = FILLRGN(B > 1, B, 1);
            filB1.SetAttrs("Brush#80008000");
            FormulaData filB0 = FILLRGN(B < 0, B, 0);
            filB0.SetAttrs("Brush#80800000");//Maroon
            FormulaData filB2 = FILLRGN(B > 0.5, minB, 0.5);
            filB2.SetAttrs("Brush#300000FF");
            FormulaData filB3 = FILLRGN(B <= 0.5, maxB, 0.5);
            filB3.SetAttrs("Brush#30FF7F50");//Coral

            FormulaData M1 = MA(B, LN1);
            M1.Name = "M1"; M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = MA(B, LN2);
            M2.Name = "M2"; M2.SetAttrs("Width2,ColorRed");

            // Level crossings run from 0 to 1 in steps of 0.1 in both directions and are paired by
            // level into the CX series below.
            FormulaData Ca0 = CROSSABOVE(B, 0);
            Ca0.Name = "Ca0";
            FormulaData Ca1 = CROSSABOVE(B, 0.1);
            Ca1.Name = "Ca1";
            FormulaData Ca2 = CROSSABOVE(B, 0.2);
            Ca2.Name = "Ca2";
            FormulaData Ca3 = CROSSABOVE(B, 0.3);
            Ca3.Name = "Ca3";
            FormulaData Ca4 = CROSSABOVE(B, 0.4);
            Ca4.Name = "Ca4";
            FormulaData Ca5 = CROSSABOVE(B, 0.5);
            Ca5.Name = "Ca5";
            FormulaData Ca6 = CROSSABOVE(B, 0.6);
            Ca6.Name = "Ca6";
            FormulaData Ca7 = CROSSABOVE(B, 0.7);
            Ca7.Name = "Ca7";
            FormulaData Ca8 = CROSSABOVE(B, 0.8);
            Ca8.Name = "Ca8";
            FormulaData Ca9 = CROSSABOVE(B, 0.9);
            Ca9.Name = "Ca9";
            FormulaData Ca10 = CROSSABOVE(B, 1);
            Ca10.Name = "Ca10";

            FormulaData Cb10 = CROSSBELOW(B, 1);
            Cb10.Name = "Cb10";
            FormulaData Cb9 = CROSSBELOW(B, 0.9);
            Cb9.Name = "Cb9";
            FormulaData Cb8 = CROSSBELOW(B, 0.8);
            Cb8.Name = "Cb8";
            FormulaData Cb7 = CROSSBELOW(B, 0.7);
            Cb7.Name = "Cb7";
            FormulaData Cb6 = CROSSBELOW(B, 0.6);
            Cb6.Name = "Cb6";
            FormulaData Cb5 = CROSSBELOW(B, 0.5);
            Cb5.Name = "Cb5";
            FormulaData Cb4 = CROSSBELOW(B, 0.4);
            Cb4.Name = "Cb4";
            FormulaData Cb3 = CROSSBELOW(B, 0.3);
            Cb3.Name = "Cb3";
            FormulaData Cb2 = CROSSBELOW(B, 0.2);
            Cb2.Name = "Cb2";
            FormulaData Cb1 = CROSSBELOW(B, 0.1);
            Cb1.Name = "Cb1";
            FormulaData Cb0 = CROSSBELOW(B, 0);
            Cb0.Name = "Cb0";

            FormulaData CaM1 = CROSSABOVE(B, M1);
            CaM1.Name = "CaM1";
            FormulaData CbM1 = CROSSBELOW(B, M1);
            CbM1.Name = "CbM1";
            FormulaData CaM2 = CROSSABOVE(B, M2);
            CaM2.Name = "CaM2";
            FormulaData CbM2 = CROSSBELOW(B, M2);
            CbM2.Name = "CbM2";
            FormulaData M1aM2 = CROSSABOVE(M1, M2);
            M1aM2.Name = "M1aM2";
            FormulaData M1bM2 = CROSSBELOW(M1, M2);
            M1bM2.Name = "M1bM2";

            FormulaData WXa1 = CROSSABOVE(woodie, 0.01); WXa1.Name = "WXa1";
            FormulaData WXa3 = CROSSABOVE(woodie, 0.035); WXa3.Name = "WXa3";
            FormulaData WXb3 = CROSSBELOW(woodie, 0.035); WXb3.Name = "WXb3";
            FormulaData WXb1 = CROSSBELOW(woodie, 0.01); WXb1.Name = "WXb1";

            // Each signal is 1 on a bar where the up-cross holds, -1 on a bar where the down-cross
            // holds and 0 otherwise; the up-cross is tested first, so it wins if both are true.
            // For example, CX5 is 1 on the bar where B crosses above 0.5.
            FormulaData CX0 = IF(Ca0, 1, IF(Cb0, -1, 0));
            CX0.Name = "CX0";
            FormulaData CX1 = IF(Ca1, 1, IF(Cb1, -1, 0));
            CX1.Name = "CX1";
            FormulaData CX2 = IF(Ca2, 1, IF(Cb2, -1, 0));
            CX2.Name = "CX2";
            FormulaData CX3 = IF(Ca3, 1, IF(Cb3, -1, 0));
            CX3.Name = "CX3";
            FormulaData CX4 = IF(Ca4, 1, IF(Cb4, -1, 0));
            CX4.Name = "CX4";
            FormulaData CX5 = IF(Ca5, 1, IF(Cb5, -1, 0));
            CX5.Name = "CX5";
            FormulaData CX6 = IF(Ca6, 1, IF(Cb6, -1, 0));
            CX6.Name = "CX6";
            FormulaData CX7 = IF(Ca7, 1, IF(Cb7, -1, 0));
            CX7.Name = "CX7";
            FormulaData CX8 = IF(Ca8, 1, IF(Cb8, -1, 0));
            CX8.Name = "CX8";
            FormulaData CX9 = IF(Ca9, 1, IF(Cb9, -1, 0));
            CX9.Name = "CX9";
            FormulaData CX10 = IF(Ca10, 1, IF(Cb10, -1, 0));
            CX10.Name = "CX10";
            FormulaData CXM1 = IF(CaM1, 1, IF(CbM1, -1, 0));
            CXM1.Name = "CXM1";
            FormulaData CXM2 = IF(CaM2, 1, IF(CbM2, -1, 0));
            CXM2.Name = "CXM2";
            FormulaData CM1XM2 = IF(M1aM2, 1, IF(M1bM2, -1, 0));
            // The exported name is M1XM2, not the variable name.
            CM1XM2.Name = "M1XM2";
            FormulaData WX1 = IF(WXa1, 1, IF(WXb1, -1, 0));
            WX1.Name = "WX1";
            FormulaData WX3 = IF(WXa3, 1, IF(WXb3, -1, 0));
            WX3.Name = "WX3";

            // Only the series listed here are returned, 35 in all. MID, the bands, BW, the bounded
            // copies and the raw crossing series only feed the values computed from them.
            return new FormulaPackage(new FormulaData[]{ B,B1DC,
                RB,RB2,RB3,RB4,RB5,
                woodie,RW,RW2,RW3,RW4,RW5,
                filB1,filB0,filB2,filB3,
                M1,M2,
                CX0,CX1,CX2,CX3,CX4,CX5,CX6,CX7,CX8,CX9,CX10,CXM1,CXM2,CM1XM2,WX1,WX3 }, "");

        }

        public override string LongName
        {
            // Returns the short name "%B" for the formula.
            get { return "%B"; }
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
