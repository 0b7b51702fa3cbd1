/*
 * Measures how wide a price band is now compared with its own range over the last 125 bars, and
 * draws the result as a ribbon. Run builds a band of MID plus and minus P times STDP(CLOSE,N),
 * turns its width into BW relative to MID, and rescales BW between its 125-bar LLV and HHV into
 * PCTBW. PCTBW is compared with itself REF'd by RN bars to shade the gap between the two lines,
 * and five PCTBW ranges each fill a colour band behind them.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_BB_PctBW: FormulaBase
    {
        /// <summary>
        /// N, P and RN are not assigned in this class; Run reads them, and the constructor
        /// registers params under the same names.
        /// </summary>
        public double N;
        public double P;
        public double RN;


        public HK_BB_PctBW()
        {
            base.AddParam("N", "20","5","300");
            base.AddParam("P", "2", ".1", "10");
            base.AddParam("RN", "1", "0", "100");
        }   

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData MID = MA(CLOSE,N);
            MID.Name = "MID";
            FormulaData UPPER = MID + P * STDP(CLOSE,N);
            UPPER.Name = "UPPER";
            FormulaData LOWER = MID - P * STDP(CLOSE,N);
            LOWER.Name = "LOWER";
            // Width as a fraction of MID: with MID 100, STDP 2.5 and P 2, UPPER is 105, LOWER is
            // 95 and BW is 10/100 = 0.1.
            FormulaData BW = (UPPER - LOWER) / MID;
            BW.Name = "BW";
            FormulaData LLBW = LLV(BW,125);
            LLBW.Name = "LLBW";
            FormulaData HHBW = HHV(BW,125);
            HHBW.Name = "HHBW";
            // Rescales BW against its 125-bar extremes: if LLBW is 0.05 and HHBW is 0.15, a BW of
            // 0.1 gives PCTBW (0.1-0.05)/0.1 = 0.5.
            FormulaData PCTBW = (BW - LLBW) / (HHBW - LLBW);
            PCTBW.Name = "PCTBW";
            PCTBW.SetAttrs("Width2,ColorBlue");
            FormulaData RPCTBW = REF(PCTBW,RN);
            RPCTBW.Name = "RPCTBW";
            RPCTBW.SetAttrs("Width2,ColorRed");
            this.SETTEXTVISIBLE(RPCTBW,false);
            // Where RPCTBW equals PCTBW, neither strict comparison holds, so neither P1 nor P2 is
            // shaded on that bar.
            FormulaData P1 = FILLRGN(PCTBW>RPCTBW,PCTBW,RPCTBW);
            P1.SetAttrs("Brush#FF0000FF");
            FormulaData P2 = FILLRGN(RPCTBW>PCTBW,RPCTBW,PCTBW);
            P2.SetAttrs("Brush#FFFF0000");

            // The five Con ranges split at 0.9, 0.7, 0.4 and 0.1, so each non-NaN PCTBW falls in
            // exactly one of them, and each fill spans 0 to 1.
            FormulaData Con1 = (PCTBW >= 0.9);
            Con1.Name = "Con1";
            FormulaData FillCon1 = FILLRGN(Con1 == 1, 0,1);
            FillCon1.SetAttrs("ExtendLR,Brush#60006400");
            FormulaData Con2 = ((PCTBW < 0.9) & (PCTBW >= 0.7));
            Con2.Name = "Con2";
            FormulaData FillCon2 = FILLRGN(Con2 == 1, 0,1);
            FillCon2.SetAttrs("ExtendLR,Brush#6000FF00");
            FormulaData Con3 = ((PCTBW < 0.7) & (PCTBW >= 0.4));
            Con3.Name = "Con3";
            FormulaData FillCon3 = FILLRGN(Con3 == 1, 0,1);
            FillCon3.SetAttrs("ExtendLR,Brush#60FFFF00");
            FormulaData Con4 = ((PCTBW < 0.4) & (PCTBW >= 0.1));
            Con4.Name = "Con4";
            FormulaData FillCon4 = FILLRGN(Con4 == 1, 0,1);
            FillCon4.SetAttrs("ExtendLR,Brush#60E9967A");
            FormulaData Con5 = (PCTBW < 0.1);
            Con5.Name = "Con5";
            FormulaData FillCon5 = FILLRGN(Con5 == 1, 0,1);
            FillCon5.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData Half = 0.5;
            Half.Name = "Half";
            Half.SetAttrs("width1,ColorBlack");
            this.SETTEXTVISIBLE(Half, false);

            return new FormulaPackage([PCTBW,RPCTBW,P1,P2,FillCon1,FillCon2,FillCon3,FillCon4,FillCon5,Half], "");
        }

        public override string LongName
        {
            get
            {
                return "BandWidth Ribbon";
            }
        }

        public override string Description  
        {
            get
            {
                return "Bandwidth is a relative measure of the width of the Bollinger Bands.";
            }
        }
    }
}
