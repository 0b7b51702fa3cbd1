/*
 * Draws a chart indicator over the price bars: five moving averages of the close with shaded bands
 * between neighbouring pairs, a channel built from the previous PER bars' highs and lows with
 * levels at 20%, 50% and 80% of its height, and bar colouring chosen by the DALDARA mode. Run
 * builds every series from the data provider it is given and returns them all in one package.
 * Within each mode 1 to 4 the colouring conditions are mutually exclusive and together cover every
 * bar, so each bar is drawn by exactly one aa series.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_5_MA_Basic_TelneVia_Donchain_Channel_20_80 : FormulaBase
    {
        public double DALDARA;
        /// <summary>
        /// Bar count of the HHV/LLV windows behind the channel. The constructor registers a default
        /// of 60 and a range of 0 to 100.
        /// </summary>
        public double PER;
        public DALDARA_HK_5_MA_Basic_TelneVia_Donchain_Channel_20_80()
        {
            // DALDARA selects the bar-colour mode 1–4; 0 matches no aa condition, so bars are left
            // uncoloured.
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Int);
            AddParam("per", "60", "0", "100", "", FormulaParamType.Int);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is read, so CLOSE, HIGH and LOW below come from DP.
            this.DataProvider = DP;
            FormulaData M1 = EMA(CLOSE, 3);
            M1.Name = "M1";
            M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = EMA(CLOSE, 6);
            M2.Name = "M2";
            M2.SetAttrs("Width2,ColorRed");
            FormulaData M3 = EMA(CLOSE, 18);
            M3.Name = "M3";
            M3.SetAttrs("Width2,ColorBlue");
            FormulaData M4 = MA(CLOSE, 50);
            M4.Name = "M4";
            M4.SetAttrs("Width2,ColorOrange");
            FormulaData M5 = MA(CLOSE, 200);
            M5.Name = "M5";
            M5.SetAttrs("Width2,ColorBlack");
            // Bar-by-bar upper and lower of M1 and M2. Only mode 3 uses them, to split closes into
            // above both, below both or between.
            FormulaData Mx = MAX(M1, M2);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(M1, M2);
            Mn.Name = "Mn";
            this.SETTEXTVISIBLE(M1, false);
            this.SETTEXTVISIBLE(M2, false);
            this.SETTEXTVISIBLE(M3, false);
            this.SETTEXTVISIBLE(M4, false);
            this.SETTEXTVISIBLE(M5, false);
            // Each pair of fills shades the gap between two neighbouring averages. The two brushes
            // share a colour and differ only in the first two hex digits, so the shade shows which
            // line is on top.
            FormulaData Fillrgn1 = FILLRGN(M1 > M2, M1, M2);
            Fillrgn1.SetAttrs("Brush#20008000");
            FormulaData Fillrgn2 = FILLRGN(M1 < M2, M1, M2);
            Fillrgn2.SetAttrs("Brush#50008000");
            FormulaData Fillrgn3 = FILLRGN(M2 > M3, M2, M3);
            Fillrgn3.SetAttrs("Brush#20FF0000");
            FormulaData Fillrgn4 = FILLRGN(M2 < M3, M2, M3);
            Fillrgn4.SetAttrs("Brush#50FF0000");
            FormulaData Fillrgn5 = FILLRGN(M3 > M4, M3, M4);
            Fillrgn5.SetAttrs("Brush#200000FF");
            FormulaData Fillrgn6 = FILLRGN(M3 < M4, M3, M4);
            Fillrgn6.SetAttrs("Brush#500000FF");
            FormulaData Fillrgn7 = FILLRGN(M4 > M5, M4, M5);
            Fillrgn7.SetAttrs("Brush#20FF8000");
            FormulaData Fillrgn8 = FILLRGN(M4 < M5, M4, M5);
            Fillrgn8.SetAttrs("Brush#50FF8000");
            // REF(...,1) shifts the series back one bar, so the current bar never widens its own
            // channel. hh and ll are the outer edges (highest high, lowest low), and hl and lh are
            // the inner ones (highest low, lowest high).
            FormulaData hh = HHV(REF(HIGH, 1), PER);
            hh.Name = "hh";
            hh.SetAttrs("Width2,ColorBlack");
            FormulaData hl = HHV(REF(LOW, 1), PER);
            hl.Name = "hl";
            hl.SetAttrs("Width2,ColorBlack");
            FormulaData lh = LLV(REF(HIGH, 1), PER);
            lh.Name = "lh";
            lh.SetAttrs("Width2,ColorBlack");
            FormulaData ll = LLV(REF(LOW, 1), PER);
            ll.Name = "ll";
            ll.SetAttrs("Width2,ColorBlack");
            // Example: hh = 120 and ll = 100 give Height 20, so DCA1 = 104, DCA2 = 110 and DCA3 =
            // 116.
            FormulaData Height = hh - ll;
            Height.Name = "Height";
            FormulaData DCA1 = ll + Height * 0.2;
            DCA1.Name = "DCA1";
            DCA1.SetAttrs("Width2,ColorRed");
            FormulaData DCA2 = ll + Height * 0.5;
            DCA2.Name = "DCA2";
            DCA2.SetAttrs("Width2,ColorBlue");
            FormulaData DCA3 = ll + Height * 0.8;
            DCA3.Name = "DCA3";
            DCA3.SetAttrs("Width2,ColorGreen");
            // A constant condition of 1 fills on every bar. From top to bottom the fills run
            // hh–hl, hl–DCA3, DCA3–DCA1, DCA1–lh and lh–ll. DCA1 and DCA3 appear only as fill
            // edges, because only DCA2 is returned as a line.
            FormulaData Fillrgn12 = FILLRGN(1, hl, DCA3);
            Fillrgn12.SetAttrs("ExtendLR,Brush#20008000");
            FormulaData Fillrgn14 = FILLRGN(1, DCA3, DCA1);
            Fillrgn14.SetAttrs("ExtendLR,Brush#30FFFF00");
            FormulaData Fillrgn13 = FILLRGN(1, DCA1, lh);
            Fillrgn13.SetAttrs("ExtendLR,Brush#20FF0000");
            FormulaData Fillrgn10 = FILLRGN(1, hh, hl);
            Fillrgn10.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData Fillrgn11 = FILLRGN(1, lh, ll);
            Fillrgn11.SetAttrs("ExtendLR,Brush#4098FB98");
            this.SETTEXTVISIBLE(hh, false);
            this.SETTEXTVISIBLE(ll, false);
            this.SETTEXTVISIBLE(hl, false);
            this.SETTEXTVISIBLE(lh, false);
            this.SETTEXTVISIBLE(DCA1, false);
            this.SETTEXTVISIBLE(DCA2, false);
            this.SETTEXTVISIBLE(DCA3, false);
            // Equality counts as up, so an unchanged close is Closeup. CloseDn is its strict
            // complement.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // Each aa series carries STOCK where its condition holds and NaN elsewhere, so it
            // draws only the matching bars. Up-closing bars get a white body, and down-closing
            // bars a body filled with the outline colour: blue when price is on the strong side,
            // dark red otherwise.
            FormulaData aa1 = IF((DALDARA == 1) & CLOSE >= M1 & Closeup, STOCK, Double.NaN);
            aa1.Name = "AA1";
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa2 = IF((DALDARA == 1) & CLOSE >= M1 & CloseDn, STOCK, Double.NaN);
            aa2.Name = "AA2";
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa3 = IF((DALDARA == 1) & CLOSE < M1 & Closeup, STOCK, Double.NaN);
            aa3.Name = "AA3";
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData aa4 = IF((DALDARA == 1) & CLOSE < M1 & CloseDn, STOCK, Double.NaN);
            aa4.Name = "AA4";
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 2 is mode 1 with the slower M2 as the reference line.
            FormulaData aa5 = IF((DALDARA == 2) & CLOSE >= M2 & Closeup, STOCK, Double.NaN);
            aa5.Name = "AA5";
            aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa6 = IF((DALDARA == 2) & CLOSE >= M2 & CloseDn, STOCK, Double.NaN);
            aa6.Name = "AA6";
            aa6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa7 = IF((DALDARA == 2) & CLOSE < M2 & Closeup, STOCK, Double.NaN);
            aa7.Name = "AA7";
            aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData aa8 = IF((DALDARA == 2) & CLOSE < M2 & CloseDn, STOCK, Double.NaN);
            aa8.Name = "AA8";
            aa8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Example: M1 = 10.2 and M2 = 10.0 give Mx = 10.2 and Mn = 10.0. A rising close of
            // 10.3 falls here, 9.9 falls to aa11, and 10.1 falls to aa13.
            FormulaData aa9 = IF((DALDARA == 3) & CLOSE >= Mx & Closeup, STOCK, Double.NaN);
            aa9.Name = "AA9";
            aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa10 = IF((DALDARA == 3) & CLOSE >= Mx & CloseDn, STOCK, Double.NaN);
            aa10.Name = "AA10";
            aa10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa11 = IF((DALDARA == 3) & CLOSE < Mn & Closeup, STOCK, Double.NaN);
            aa11.Name = "AA11";
            aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData aa12 = IF((DALDARA == 3) & CLOSE < Mn & CloseDn, STOCK, Double.NaN);
            aa12.Name = "AA12";
            aa12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 3 leaves a gap between Mn and Mx: a close inside the M1/M2 band is gold. A
            // close exactly on Mn, below Mx, is gold.
            FormulaData aa13 = IF((DALDARA == 3) & CLOSE < Mx & CLOSE >= Mn & Closeup, STOCK, Double.NaN);
            aa13.Name = "AA13";
            aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa14 = IF((DALDARA == 3) & CLOSE < Mx & CLOSE >= Mn & CloseDn, STOCK, Double.NaN);
            aa14.Name = "AA14";
            aa14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 4 ignores where the close sits and colours by the order of the two fast
            // averages alone. A tie, M1 == M2, counts as blue.
            FormulaData aa15 = IF((DALDARA == 4) & M1 >= M2 & Closeup, STOCK, Double.NaN);
            aa15.Name = "AA15";
            aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa16 = IF((DALDARA == 4) & M1 >= M2 & CloseDn, STOCK, Double.NaN);
            aa16.Name = "AA16";
            aa16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa17 = IF((DALDARA == 4) & M1 < M2 & Closeup, STOCK, Double.NaN);
            aa17.Name = "AA17";
            aa17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData aa18 = IF((DALDARA == 4) & M1 < M2 & CloseDn, STOCK, Double.NaN);
            aa18.Name = "AA18";
            aa18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Hides the value labels of the colouring series, as done earlier for the averages and
            // channel lines.
            this.SETTEXTVISIBLE(aa1, false);
            this.SETTEXTVISIBLE(aa2, false);
            this.SETTEXTVISIBLE(aa3, false);
            this.SETTEXTVISIBLE(aa4, false);
            this.SETTEXTVISIBLE(aa5, false);
            this.SETTEXTVISIBLE(aa6, false);
            this.SETTEXTVISIBLE(aa7, false);
            this.SETTEXTVISIBLE(aa8, false);
            this.SETTEXTVISIBLE(aa9, false);
            this.SETTEXTVISIBLE(aa10, false);
            this.SETTEXTVISIBLE(aa11, false);
            this.SETTEXTVISIBLE(aa12, false);
            this.SETTEXTVISIBLE(aa13, false);
            this.SETTEXTVISIBLE(aa14, false);
            this.SETTEXTVISIBLE(aa15, false);
            this.SETTEXTVISIBLE(aa16, false);
            this.SETTEXTVISIBLE(aa17, false);
            this.SETTEXTVISIBLE(aa18, false);
            // The package holds the lines, fills and aa series. DCA1, DCA3, Mx, Mn, Height and the
            // two direction flags are left out and serve only as inputs to other series.
            return new
            FormulaPackage(new FormulaData[] { M1, M2, M3, M4, M5,
            Fillrgn1, Fillrgn2, Fillrgn3, Fillrgn4, Fillrgn5, Fillrgn6,
            Fillrgn7, Fillrgn8, hh, hl, lh, ll, DCA2, Fillrgn12,
            Fillrgn14, Fillrgn13, Fillrgn10, Fillrgn11, aa1, aa2, aa3,
            aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14,
            aa15, aa16, aa17, aa18 }, "");
        }
        /// <summary>
        /// Display name shown for this formula.
        /// </summary>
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
