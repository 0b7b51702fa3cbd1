/*
 * Builds a price-chart overlay in one pass of Run: five moving averages with translucent fills
 * between neighbours, a channel from the highs and lows of the previous PER bars with bands at 20,
 * 50 and 80 percent of its height, and candle series recoloured by a rule chosen with DALDARA. Run
 * stores the data provider first, derives every series from CLOSE, HIGH and LOW, and returns the
 * drawn ones in one FormulaPackage. Series left out of that package, such as Mx, Mn and Height,
 * serve only as inputs to others.
 */
using static JalveVel.Edge.Scripting.FormulaBase;
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart overlay formula, listed under the HK category.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_5_MA_Basic_Acorn_Donchain_Channel_20_80 : FormulaBase
    {
            /// <summary>
            /// Candle-colouring mode, compared with 1 to 4 in Run; any other value, including the
            /// allowed 0, leaves every AA series empty.
            /// </summary>
            public double DALDARA;
            /// <summary>
            /// Bar count for the channel's look-back windows in Run.
            /// </summary>
            public double PER;
        public DALDARA_HK_5_MA_Basic_Acorn_Donchain_Channel_20_80()
        {
            // Arguments are name, default, minimum and maximum. DALDARA selects the candle-colouring
            // mode.
            AddParam("DALDARA","1","0","4","",FormulaParamType.Integer);
            // Look-back length for the channel, from 0 to 100 bars, defaulting to 60.
            AddParam("per", "60", "0", "100", "", FormulaParamType.Integer);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any price series below is read.
            this.DataProvider = DP;

            // Two exponential averages (5 and 9 bars) and three simple ones (20, 50 and 100 bars),
            // ordered fastest to slowest; the fills below pair neighbours in this order.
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
            // Upper and lower envelope of the two fast averages, used only by mode 3; the first is
            // named Mx, and neither is returned.
            var My = MAX(M1,M2);
            My.Name = "Mx";
            var Mn = MIN(M1,M2);
            Mn.Name = "Mn";
            SETTEXTVISIBLE(M1, false);
            SETTEXTVISIBLE(M2, false);
            SETTEXTVISIBLE(M3, false);
            SETTEXTVISIBLE(M4, false);
            SETTEXTVISIBLE(M5, false);
            

            // Each adjacent pair has two fills with opposite strict conditions, so at most one
            // shows per bar. The fill takes the faster line's colour, and its leading alpha byte
            // is lighter (0x20) when the faster average is on top and denser (0x50) when it is
            // below.
            var BG1 = FILLRGN(M1>M2, M1, M2);
            BG1.SetAttrs("Brush#20008000");
            var BG2 = FILLRGN(M1<M2, M1, M2);
            BG2.SetAttrs("Brush#50008000");
            var BG3 = FILLRGN(M2>M3, M2, M3);
            BG3.SetAttrs("Brush#20FF0000");
            var BG4 = FILLRGN(M2<M3, M2, M3);
            BG4.SetAttrs("Brush#50FF0000");
            var BG5 = FILLRGN(M3>M4, M3, M4);
            BG5.SetAttrs("Brush#200000FF");
            var BG6 = FILLRGN(M3<M4, M3, M4);
            BG6.SetAttrs("Brush#500000FF");
            var BG7 = FILLRGN(M4>M5, M4, M5);
            BG7.SetAttrs("Brush#20FF8000");
            var BG8 = FILLRGN(M4<M5, M4, M5);
            BG8.SetAttrs("Brush#50FF8000");

            // REF shifts by one bar so the current bar never widens its own channel. hh and ll are
            // the highest high and lowest low, while hl (highest low) and lh (lowest high) mark
            // the inner edges of the top and bottom zones.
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
            var Height = hh - ll;
            Height.Name = "Height";
            // Example: hh 110 and ll 90 give Height 20, so DCA1 is 94, DCA2 is 100 and DCA3 is
            // 106.
            var DCA1 = ll + Height * 0.2;
            DCA1.Name = "DCA1";
            DCA1.SetAttrs("Width2,ColorRed");
            var DCA2 = ll + Height * 0.5;
            DCA2.Name = "DCA2";
            DCA2.SetAttrs("Width2,ColorBlue");
            var DCA3 = ll + Height * 0.8;
            DCA3.Name = "DCA3";
            DCA3.SetAttrs("Width2,ColorGreen");
            // A constant 1 condition fills every bar. The five zones span hh to hl, hl to DCA3,
            // DCA3 to DCA1, DCA1 to lh and lh to ll; DCA1 and DCA3 are not returned, so they show
            // only as fill edges.
            var DCAF1 = FILLRGN(1,hl, DCA3);
            DCAF1.SetAttrs("ExtendLR,Brush#20008000");
            var DCAF2 = FILLRGN(1,DCA3, DCA1);
            DCAF2.SetAttrs("ExtendLR,Brush#30FFFF00");
            var DCAF3 = FILLRGN(1,DCA1, lh);
            DCAF3.SetAttrs("ExtendLR,Brush#20FF0000");
            var DCAF4 = FILLRGN(1, hh,hl);
            DCAF4.SetAttrs("ExtendLR,Brush#40FF0000");
            var DCAF5 = FILLRGN(1, lh,ll);
            DCAF5.SetAttrs("ExtendLR,Brush#4098FB98");
            SETTEXTVISIBLE(hh, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(lh, false);
            SETTEXTVISIBLE(DCA1, false);
            SETTEXTVISIBLE(DCA2, false);
            SETTEXTVISIBLE(DCA3, false);

            // An unchanged close counts as up, so Closeup and CloseDn split every bar that has a
            // previous close. In all modes they choose between a white-brushed (hollow) and a
            // filled candle.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Each AA series is the candle where its condition holds and NaN elsewhere, leaving
            // gaps. Within a mode the conditions are disjoint and cover all cases, so one series
            // draws each bar that has a previous close. Mode 1 colours by the close against M1:
            // blue at or above, dark red below.
            var AA1 = IF((DALDARA==1 & CLOSE>=M1 & Closeup), STOCK, Double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA2 = IF((DALDARA==1 & CLOSE>=M1 & CloseDn), STOCK, Double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA3 = IF((DALDARA == 1 & CLOSE < M1 & Closeup), STOCK, Double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA4 = IF((DALDARA==1 & CLOSE < M1& CloseDn), STOCK, Double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 2 is mode 1 with the slower M2 (9-bar EMA) as the reference.
            var AA5 = IF((DALDARA == 2 & CLOSE >= M2& Closeup), STOCK, Double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA6 = IF((DALDARA == 2 & CLOSE >= M2 & CloseDn), STOCK, Double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA7 = IF((DALDARA == 2 & CLOSE < M2 & Closeup), STOCK, Double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA8 = IF((DALDARA == 2 & CLOSE < M2 & CloseDn), STOCK, Double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 3 compares the close with both fast averages. Above the higher one is blue,
            // below the lower one is dark red, and between them (or on Mn) is gold.
            var AA9 = IF(DALDARA == 3 & CLOSE >= My & Closeup, STOCK, Double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA10 = IF(DALDARA == 3 & CLOSE >= My & CloseDn, STOCK, Double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA11 = IF(DALDARA == 3 & CLOSE < Mn & Closeup, STOCK, Double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA12 = IF(DALDARA == 3 & CLOSE < Mn & CloseDn, STOCK, Double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Example: M1 10 and M2 12 give My 12 and Mn 10, so closes of 10 and 11 are gold, 12
            // is blue and 9 is dark red.
            var AA13 = IF(DALDARA == 3 & CLOSE < My & CLOSE >= Mn & Closeup, STOCK, Double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA14 = IF(DALDARA == 3 & CLOSE < My & CLOSE >= Mn & CloseDn, STOCK, Double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 4 ignores where the close sits and colours by the order of the fast averages:
            // blue while M1 is at or above M2, dark red otherwise.
            var AA15 = IF(DALDARA == 4 & M1 >= M2 & Closeup, STOCK, Double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA16 = IF(DALDARA == 4 & M1 >= M2 & CloseDn, STOCK, Double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA17 = IF(DALDARA == 4 & M1 < M2 & Closeup, STOCK, Double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA18 = IF(DALDARA == 4 & M1 < M2 & CloseDn, STOCK, Double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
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
            // Only these series reach the chart. All eighteen candle series are returned in every
            // mode, and DALDARA decides which of them hold values.
            return new FormulaPackage(new FormulaData[] { M1, M2, M3, M4, M5, BG1, BG2, BG3, BG4, BG5, BG6, BG7, BG8,
            hh, hl, lh, ll,DCA2, DCAF1, DCAF2, DCAF3, DCAF4, DCAF5,
            AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18
            },
            "");
        }

        /// <summary>
        /// Display name shown for the indicator.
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
