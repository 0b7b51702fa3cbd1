/*
 * Draws a chart overlay from the bar data. Five moving averages of the close are drawn, with
 * shaded bands between each pair of neighbouring averages. A channel is built from the previous
 * PER bars' highs and lows, with levels at 30, 50 and 70 percent of its height, and every zone is
 * filled. Candles are then redrawn in colours chosen by one of four DALDARA modes. Run builds
 * every series in one pass and hands the chosen ones back in a single FormulaPackage.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_5_MA_Basic_Acorn_Donchain_Channel_30_70 : FormulaBase
    {
        /// <summary>
        /// DALDARA picks the bar-colouring mode from 1 to 4. Any other value matches none of the AA
        /// series, so no bars are recoloured. PER is the channel lookback in bars.
        /// </summary>
        public double DALDARA, PER;
        /// <summary>
        /// Registers the two numeric inputs as strings with the base class; Run reads their values
        /// through the DALDARA and PER fields.
        /// </summary>
        public DALDARA_HK_5_MA_Basic_Acorn_Donchain_Channel_30_70() : base()
        {
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Number);
            AddParam("per", "60", "0", "100", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before anything else, because the series calls below take no provider
            // argument and get their bars through the base class.
            DataProvider = DP;
            var M1 = EMA(CLOSE, 5);
            M1.Name = "M1";
            M1.SetAttrs("Width2,ColorGreen");
            var M2 = EMA(CLOSE, 9);
            M2.Name = "M2";
            M2.SetAttrs("Width2,ColorRed");
            var M3 = MA(CLOSE, 20);
            M3.Name = "M3";
            M3.SetAttrs("Width2,ColorBlue");
            var M4 = MA(CLOSE, 50);
            M4.Name = "M4";
            M4.SetAttrs("Width2,ColorOrange");
            var M5 = MA(CLOSE, 100);
            M5.Name = "M5";
            M5.SetAttrs("Width2,ColorBlack");
            // Per bar, the upper and lower of the two exponential averages. Only mode 3 uses them,
            // as a band the close can sit above, below or inside.
            var Mx = MAX(M1, M2);
            Mx.Name = "Mx";
            var Mn = MIN(M1, M2);
            Mn.Name = "Mn";
            SETTEXTVISIBLE(M1, false);
            SETTEXTVISIBLE(M2, false);
            SETTEXTVISIBLE(M3, false);
            SETTEXTVISIBLE(M4, false);
            SETTEXTVISIBLE(M5, false);
            // Each neighbouring pair of averages gets two fills, one where the faster line is
            // above and one where it is below, so the shade shows the order. On a bar where the
            // pair is equal, neither condition holds and nothing is filled.
            var Band01 = FILLRGN(M1 > M2, M1, M2);
            Band01.SetAttrs("Brush#20008000");
            var Band02 = FILLRGN(M1 < M2, M1, M2);
            Band02.SetAttrs("Brush#50008000");
            var Band03 = FILLRGN(M2 > M3, M2, M3);
            Band03.SetAttrs("Brush#20FF0000");
            var Band04 = FILLRGN(M2 < M3, M2, M3);
            Band04.SetAttrs("Brush#50FF0000");
            var Band05 = FILLRGN(M3 > M4, M3, M4);
            Band05.SetAttrs("Brush#200000FF");
            var Band06 = FILLRGN(M3 < M4, M3, M4);
            Band06.SetAttrs("Brush#500000FF");
            var Band07 = FILLRGN(M4 > M5, M4, M5);
            Band07.SetAttrs("Brush#20FF8000");
            var Band08 = FILLRGN(M4 < M5, M4, M5);
            Band08.SetAttrs("Brush#50FF8000");
            // REF(...,1) shifts by one bar, so the channel spans the PER bars before the current
            // one, and the current bar can close outside it. hh and ll are the outer edges, while
            // hl and lh are the highest low and lowest high.
            var hh = HHV(REF(HIGH, 1), PER);
            hh.Name = "hh";
            hh.SetAttrs("Width2,ColorBlack");
            var hl = HHV(REF(LOW, 1), PER);
            hl.Name = "hl";
            hl.SetAttrs("Width2,ColorBlack");
            var lh = LLV(REF(HIGH, 1), PER);
            lh.Name = "lh";
            lh.SetAttrs("Width2,ColorBlack");
            var ll = LLV(REF(LOW, 1), PER);
            ll.Name = "ll";
            ll.SetAttrs("Width2,ColorBlack");
            // Example: ll = 100 and hh = 150 give Height 50, so DCA1 = 115, DCA2 = 125 and DCA3 =
            // 135.
            var Height = hh - ll;
            Height.Name = "Height";
            var DCA1 = ll + Height * 0.30;
            DCA1.Name = "DCA1";
            DCA1.SetAttrs("Width2,ColorRed");
            var DCA2 = ll + Height * 0.50;
            DCA2.Name = "DCA2";
            DCA2.SetAttrs("Width2,ColorBlue");
            var DCA3 = ll + Height * 0.70;
            DCA3.Name = "DCA3";
            DCA3.SetAttrs("Width2,ColorGreen");
            // A condition of 1 fills on every bar. The five fills stack from hh down through hl,
            // DCA3, DCA1 and lh to ll, so the channel is split into shaded zones.
            var zzz1 = FILLRGN(1, hl, DCA3);
            zzz1.SetAttrs("ExtendLR,Brush#20008000");
            var zzz2 = FILLRGN(1, DCA3, DCA1);
            zzz2.SetAttrs("ExtendLR,Brush#30FFFF00");
            var zzz3 = FILLRGN(1, DCA1, lh);
            zzz3.SetAttrs("ExtendLR,Brush#20FF0000");
            var zzz4 = FILLRGN(1, hh, hl);
            zzz4.SetAttrs("ExtendLR,Brush#40FF0000");
            var zzz5 = FILLRGN(1, lh, ll);
            zzz5.SetAttrs("ExtendLR,Brush#4098FB98");
            SETTEXTVISIBLE(hh, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(lh, false);
            SETTEXTVISIBLE(DCA1, false);
            SETTEXTVISIBLE(DCA2, false);
            SETTEXTVISIBLE(DCA3, false);
            // A close equal to the previous close counts as up. Because CloseDn is strictly below,
            // each bar falls into exactly one of the two.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Each AA series passes the bar through where its condition holds and gives NaN
            // elsewhere, so it draws only those candles in its own colours. Up closes use a white
            // brush and down closes a solid brush. Example for mode 1: close 10.5, previous close
            // 10.2 and M1 at 10.3 select AA1.
            var AA1 = IF((DALDARA == 1) & (CLOSE >= M1) & Closeup, STOCK, Double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA2 = IF((DALDARA == 1) & (CLOSE >= M1) & CloseDn, STOCK, Double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA3 = IF((DALDARA == 1) & (CLOSE < M1) & Closeup, STOCK, Double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA4 = IF((DALDARA == 1) & (CLOSE < M1) & CloseDn, STOCK, Double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 2 repeats mode 1, with the 9-bar average M2 as the reference line.
            var AA5 = IF((DALDARA == 2) & (CLOSE >= M2) & Closeup, STOCK, Double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA6 = IF((DALDARA == 2) & (CLOSE >= M2) & CloseDn, STOCK, Double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA7 = IF((DALDARA == 2) & (CLOSE < M2) & Closeup, STOCK, Double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA8 = IF((DALDARA == 2) & (CLOSE < M2) & CloseDn, STOCK, Double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // In mode 3, a close equal to Mx counts as above. A close exactly on Mn, below Mx,
            // is gold.
            var AA9 = IF((DALDARA == 3) & (CLOSE >= Mx) & Closeup, STOCK, Double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA10 = IF((DALDARA == 3) & (CLOSE >= Mx) & CloseDn, STOCK, Double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA11 = IF((DALDARA == 3) & (CLOSE < Mn) & Closeup, STOCK, Double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA12 = IF((DALDARA == 3) & (CLOSE < Mn) & CloseDn, STOCK, Double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Example: M1 10.4, M2 10.1, a close of 10.2 and a previous close of 10.3 fall between
            // the averages on a down close, so AA14 draws the bar with a gold brush.
            var AA13 = IF((DALDARA == 3) & (CLOSE < Mx) & (CLOSE >= Mn) & Closeup, STOCK, Double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA14 = IF((DALDARA == 3) & (CLOSE < Mx) & (CLOSE >= Mn) & CloseDn, STOCK, Double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 4 ignores where the close sits and colours by which average leads. M1 at or
            // above M2 is blue and below is dark red. Example: M1 10.4 and M2 10.1 on a down close
            // select AA16.
            var AA15 = IF((DALDARA == 4) & (M1 >= M2) & Closeup, STOCK, Double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA16 = IF((DALDARA == 4) & (M1 >= M2) & CloseDn, STOCK, Double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA17 = IF((DALDARA == 4) & (M1 < M2) & Closeup, STOCK, Double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA18 = IF((DALDARA == 4) & (M1 < M2) & CloseDn, STOCK, Double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // The labels for the bar series are hidden, like those of the averages and the channel
            // lines.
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
            // Only the listed series are returned. Mx, Mn, Height, DCA1, DCA3, Closeup and CloseDn
            // only feed the fills and conditions, and the last argument is an empty string.
            return new FormulaPackage(new[] { M1, M2, M3, M4, M5,
                  Band01, Band02, Band03, Band04, Band05, Band06, Band07, Band08,
                  hh, hl, lh, ll, DCA2, zzz1, zzz2, zzz3, zzz4, zzz5,
                  AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18 }, "");
        }

        /// <summary>
        /// Display name reported to the platform; it differs from the class name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
