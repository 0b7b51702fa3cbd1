/*
 * Draws price bands and bar colouring on a price chart in one formula pass. Run assigns the
 * DataProvider it receives before building any series. It then derives 65-bar channels from the
 * previous bar's highs and lows, and three two-pole Butterworth filters of each bar's open-close
 * midpoint. Bars are coloured either by where the close sits against the two faster filters or by
 * a three-bar count against the slowest, as DALDARA selects. The returned package holds the
 * channel lines, filters, fills and painted bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
using System.ComponentModel;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_3_6_65_Buttered_MA_Donchain_Channel : FormulaBase
    {
        /// <summary>
        /// LBACK is the bar shift applied to all three filters; DALDARA picks the bar-colouring
        /// scheme, 1 or 2.
        /// </summary>
        public double LBACK = 0;
        public double DALDARA = 0;

        public DALDARA_HK_3_6_65_Buttered_MA_Donchain_Channel()
        {
            AddParam("LBack", "1", "0", "10", "", FormulaParamType.Float);
            AddParam("DALDARA", "1", "0", "2", "", FormulaParamType.Float);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // REF(...,1) leaves out the current bar, so each channel spans the 65 bars before it
            // and the current bar can close outside it; hh and ll are the outer edges, hl (highest
            // low) and lh (lowest high) the inner ones.
            FormulaData hh = HHV(REF(HIGH, 1), 65);
            hh.Name = "hh";
            hh.SetAttrs("Width2,ColorBlack");
            FormulaData hl = HHV(REF(LOW, 1), 65);
            hl.Name = "hl";
            hl.SetAttrs("Width2,ColorBlack");
            FormulaData lh = LLV(REF(HIGH, 1), 65);
            lh.Name = "lh";
            lh.SetAttrs("Width2,ColorBlack");
            FormulaData ll = LLV(REF(LOW, 1), 65);
            ll.Name = "ll";
            ll.SetAttrs("Width2,ColorBlack");
            // Height is the gap between the inner edges and DCA2 its midpoint, e.g. lh 100 and hl
            // 110 give Height 10 and DCA2 105.
            FormulaData Height = hl - lh;
            Height.Name = "Height";
            FormulaData DCA2 = lh + Height * 0.5;
            DCA2.Name = "DCA2";
            DCA2.SetAttrs("Width2,ColorBlue");
            // The two fills shade the upper zone between hh and hl and the lower zone between lh
            // and ll; condition 1 draws them on every bar.
            FormulaData cc266 = FILLRGN(1, hh, hl);
            cc266.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData cc267 = FILLRGN(1, lh, ll);
            cc267.SetAttrs("ExtendLR,Brush#4098FB98");
            SETTEXTVISIBLE(hh, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(lh, false);
            SETTEXTVISIBLE(DCA2, false);
            // Each filter smooths (OPEN+CLOSE)/2 with period 3, 6 or 65 and is then shifted LBACK
            // bars back, so with LBACK 1 every test below compares the current close with the
            // previous bar's filter values.
            FormulaData BF1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3), LBACK);
            BF1.Name = "BF1";
            BF1.SetAttrs("width2,ColorBlue");
            FormulaData BF2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6), LBACK);
            BF2.Name = "BF2";
            BF2.SetAttrs("width2,ColorRed");
            FormulaData BF3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 65), LBACK);
            BF3.Name = "BF3";
            BF3.SetAttrs("Width2,ColorBlue");
            FormulaData Mn = MIN(BF1, BF2);
            Mn.Name = "Mn";
            FormulaData Mx = MAX(BF1, BF2);
            Mx.Name = "Mx";
            // The first pair of fills colours the gap between BF1 and BF2 by which is on top; the
            // second pair shades the gap to BF3 only while both fast filters lie on the same side
            // of it, so a BF3 between them gets no outer fill.
            FormulaData cc268 = FILLRGN((BF1 > BF2), BF1, BF2);
            cc268.SetAttrs("Brush#900000FF");
            FormulaData cc269 = FILLRGN((BF2 > BF1), BF2, BF1);
            cc269.SetAttrs("Brush#90FF0000");
            FormulaData cc270 = FILLRGN((Mn > BF3), Mn, BF3);
            cc270.SetAttrs("Brush#300000FF");
            FormulaData cc271 = FILLRGN((BF3 > Mx), BF3, Mx);
            cc271.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(BF1, false);
            SETTEXTVISIBLE(BF2, false);
            // threeCC is 1 when each of the last three closes is at or above BF3 (sum 3 > 2), -1
            // when each is below, else 0; e.g. above, above, below gives sums 2 and 1, so 0.
            FormulaData threeCC = IF((SUM((CLOSE >= BF3), 3) > 2), 1, IF((SUM((CLOSE < BF3), 3) > 2), -1, 0));
            threeCC.Name = "threeCC";
            // Closeup and CloseDn split bars by the previous close, and a flat close counts as up.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // With DALDARA 1 a bar is painted only when exactly one of the AA1-AA6 conditions holds; a
            // close exactly on Mn, below Mx, is gold.
            FormulaData AA1 = IF((((DALDARA == 1) & (CLOSE >= Mx)) & Closeup), STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Each AA series yields the bar itself (STOCK) where its condition holds and NaN
            // elsewhere, so only matching bars are drawn in its MONOSTOCK colours; a white brush
            // marks an up close, a solid brush a down close.
            FormulaData AA2 = IF((((DALDARA == 1) & (CLOSE >= Mx)) & CloseDn), STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA3 = IF((((DALDARA == 1) & (CLOSE < Mn)) & Closeup), STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA4 = IF((((DALDARA == 1) & (CLOSE < Mn)) & CloseDn), STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // The gold zone runs from Mn up to, but not including, Mx, which is the space between
            // the two fast filters.
            FormulaData AA5 = IF((((((DALDARA == 1) & (CLOSE >= Mn)) & (CLOSE < Mx)) & Closeup)), STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF((((((DALDARA == 1) & (CLOSE >= Mn)) & (CLOSE < Mx)) & CloseDn)), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // With DALDARA 2 colour follows threeCC; DALDARA values other than 1 or 2, e.g. 0 or 1.5,
            // paint no bars at all.
            FormulaData AA7 = IF(((DALDARA == 2) & (threeCC == 1) & Closeup), STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // threeCC 1 paints blue and -1 dark red, the same colours the DALDARA 1 scheme uses
            // above Mx and below Mn.
            FormulaData AA8 = IF(((DALDARA == 2) & (threeCC == 1) & CloseDn), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF(((DALDARA == 2) & (threeCC == -1) & Closeup), STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA10 = IF(((DALDARA == 2) & (threeCC == -1) & CloseDn), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // A neutral threeCC bar is painted gold only when it closes below Mx; closing at or
            // above Mx it matches none of AA7-AA12 and is left unpainted by these series.
            FormulaData AA11 = IF((((DALDARA == 2) & (threeCC == 0) & (CLOSE < Mx)) & Closeup), STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = IF((((DALDARA == 2) & (threeCC == 0) & (CLOSE < Mx)) & CloseDn), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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

            // Height, Mn, Mx, threeCC, Closeup and CloseDn are not in the package; they serve only
            // as inputs to the series above.
            return new FormulaPackage(new FormulaData[] { hh, hl, lh, ll, DCA2, 
                cc266, cc267, BF1, BF2, BF3, cc268, cc269, cc270, cc271, AA1, AA2, AA3, AA4, 
                AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12 }, "");
        }
        public override string LongName
        {
            get { return "Bands"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
