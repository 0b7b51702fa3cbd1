/*
 * Draws five moving averages of the close with shaded regions between neighbouring pairs, a mid
 * line lagged by one bar with two pairs of bands around it, and eighteen bar series of which only
 * the block for the chosen DALDARA mode can hold bars. The constructor registers four parameters,
 * and Run reads them through the public fields and builds every series from the provider's bars.
 * Mx, Mn, Closeup and CloseDn are intermediate series that feed the later conditions but are not
 * returned to the chart.
 */
#region Using directives

using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
#endregion

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator script listed under the "LANDERA" category; draws five averages with shaded
    /// bands, a lagged mid line with two pairs of deviation bands, and bar colours chosen by the
    /// DALDARA mode.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_5_MA_Basic_Acorn_BB60 : FormulaBase
    {
        /// <summary>
        /// Public fields matched by name to the AddParam entries; DALDARA selects the bar colouring
        /// mode 1 to 4, so a value of 0 leaves every AA series NaN and no bars are coloured.
        /// </summary>
        public double DALDARA, BBN, PZ1, PZ2;
        public DALDARA_HK_5_MA_Basic_Acorn_BB60()    // constructor
        {
            // DALDARA range 0 to 4 with default 1; each mode owns its own block of AA series below.
            AddParam("DALDARA","1","0","4","");
// BBN sets both the averaging length of MID and the window of the deviation behind all four bands.
AddParam("BBN","60","0","100","");
// Pz1 may range from .8 to 3 and Pz2 from 1.8 to 4, so between 1.8 and 3 the inner band pair can
// be set wider than the outer one.
AddParam("Pz1","1",".8","3","");
AddParam("Pz2","2","1.8","4","");

        }                       // constructor
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that CLOSE, H, L, C and STOCK in the formulas below refer to the
            // bars of DP.
            DataProvider = DP;
            FormulaData M1, M2, M3, M4, M5, Mx, Mn, FILL1, FILL2, FILL3, FILL4, FILL5, FILL6, FILL7, FILL8, MID, HL, LL, HL2, LL2, Closeup, CloseDn, AA01, AA02, AA03, AA04, AA05, AA06, AA07, AA08, AA09, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18;
            M1 = EMA(CLOSE, 5); M1.Name= "M1" ;M1.SetAttrs("Width2,ColorGreen");
M2 = EMA(CLOSE, 9); M2.Name= "M2" ;M2.SetAttrs("Width2,ColorRed");
M3 = MA(CLOSE, 20); M3.Name= "M3" ;M3.SetAttrs("Width2,ColorBlue");
M4 = MA(CLOSE, 50); M4.Name= "M4" ;M4.SetAttrs("Width2,ColorOrange");
M5 = MA(CLOSE, 100); M5.Name= "M5" ;M5.SetAttrs("Width2,ColorBlack");
// Mx and Mn are the higher and lower of M1 and M2 on each bar, and mode 3 uses them to place the
// close against both fast averages at once.
Mx = MAX( M1, M2); Mx.Name= "Mx" ;
Mn = MIN( M1, M2); Mn.Name= "Mn" ;
SETTEXTVISIBLE( M1,false);
SETTEXTVISIBLE( M2,false);
SETTEXTVISIBLE( M3,false);
SETTEXTVISIBLE( M4,false);
SETTEXTVISIBLE( M5,false);
// Each neighbouring pair of averages gets two fills with strict comparisons, one for each order.
// Their colour codes differ only in the leading digits, so the shade changes when the pair
// crosses, and neither fill applies on a bar where the two are equal.
FILL1 = FILLRGN( M1 > M2, M1, M2); FILL1.SetAttrs("Brush#20008000");
FILL2 = FILLRGN( M1 < M2, M1, M2); FILL2.SetAttrs("Brush#50008000");
FILL3 = FILLRGN( M2 > M3, M2, M3); FILL3.SetAttrs("Brush#20FF0000");
FILL4 = FILLRGN( M2 < M3, M2, M3); FILL4.SetAttrs("Brush#50FF0000");
FILL5 = FILLRGN( M3 > M4, M3, M4); FILL5.SetAttrs("Brush#200000FF");
FILL6 = FILLRGN( M3 < M4, M3, M4); FILL6.SetAttrs("Brush#500000FF");
FILL7 = FILLRGN( M4 > M5, M4, M5); FILL7.SetAttrs("Brush#20FF8000");
FILL8 = FILLRGN( M4 < M5, M4, M5); FILL8.SetAttrs("Brush#50FF8000");
// MID on bar t is the BBN-bar average of (H+L+C)/3 taken one bar back, so with BBN 60 it covers
// bars t-60 to t-1.
MID = REF(MA((H+L+C)/3,BBN),1); MID.Name= "MID" ;MID.SetAttrs("Width3,ColorBlue");
// The deviation is taken on the current bar and is not lagged like MID; with MID 100, deviation 2,
// PZ1 1 and PZ2 2 the bands are HL 102, LL 98, HL2 104 and LL2 96.
HL = MID + (PZ1)*STDP(CLOSE,BBN); HL.Name= "HL" ;HL.SetAttrs("Width2,ColorBlack");
LL = MID - PZ1*STDP(CLOSE,BBN); LL.Name= "LL" ;LL.SetAttrs("Width2,ColorBlack");
HL2 = MID + (PZ2)*STDP(CLOSE,BBN); HL2.Name= "HL2" ;HL2.SetAttrs("Width2,ColorBlack");
LL2 = MID - PZ2*STDP(CLOSE,BBN); LL2.Name= "LL2" ;LL2.SetAttrs("Width2,ColorBlack");
SETTEXTVISIBLE( MID,false);
SETTEXTVISIBLE( HL,false);
SETTEXTVISIBLE( LL,false);
SETTEXTVISIBLE( HL2,false);
SETTEXTVISIBLE( LL2,false);
// An unchanged close counts as up because of >=, so Closeup and CloseDn never hold together.
Closeup = CLOSE >= REF(CLOSE,1); Closeup.Name= "Closeup" ;
CloseDn = CLOSE < REF(CLOSE,1); CloseDn.Name= "CloseDn" ;
// Each AA series is the bar where its condition holds and NaN elsewhere; up-close rows use a white
// brush and down-close rows a brush that matches their outline.
AA01 = IF(DALDARA == 1 & CLOSE >= M1 & Closeup,STOCK,double.NaN);       AA01.Name= "AA1" ; AA01.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
AA02 = IF(DALDARA == 1 & CLOSE >= M1 & CloseDn,STOCK,double.NaN);       AA02.Name= "AA2" ; AA02.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
AA03 = IF(DALDARA == 1 & CLOSE < M1 & Closeup,STOCK,double.NaN);   AA03.Name= "AA3" ; AA03.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
AA04 = IF(DALDARA == 1 & CLOSE < M1 & CloseDn,STOCK,double.NaN);  AA04.Name= "AA4" ; AA04.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
AA05 = IF(DALDARA == 2 & CLOSE >= M2 & Closeup,STOCK,double.NaN);       AA05.Name= "AA5" ; AA05.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
AA06 = IF(DALDARA == 2 & CLOSE >= M2 & CloseDn,STOCK,double.NaN);       AA06.Name= "AA6" ; AA06.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
AA07 = IF(DALDARA == 2 & CLOSE < M2 & Closeup,STOCK,double.NaN);   AA07.Name= "AA7" ; AA07.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
AA08 = IF(DALDARA == 2 & CLOSE < M2 & CloseDn,STOCK,double.NaN);  AA08.Name= "AA8" ; AA08.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// With M1 10 and M2 12, a close of 12.5 is blue, 9 is dark red and 11 is gold; when M1 equals M2
// the gold rows can never match.
AA09 = IF(DALDARA == 3 & CLOSE >= Mx & Closeup,STOCK,double.NaN);       AA09.Name= "AA9" ; AA09.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
AA10 = IF(DALDARA == 3 & CLOSE >= Mx & CloseDn,STOCK,double.NaN);       AA10.Name= "AA10" ; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
AA11 = IF(DALDARA == 3 & CLOSE < Mn & Closeup,STOCK,double.NaN);   AA11.Name= "AA11" ; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
AA12 = IF(DALDARA == 3 & CLOSE < Mn & CloseDn,STOCK,double.NaN);  AA12.Name= "AA12" ; AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// In mode 3 a close exactly on Mn, below Mx, is gold.
AA13 = IF(DALDARA == 3 & CLOSE < Mx & CLOSE >= Mn & Closeup,STOCK,double.NaN);       AA13.Name= "AA13" ; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
AA14 = IF(DALDARA == 3 & CLOSE < Mx & CLOSE >= Mn & CloseDn,STOCK,double.NaN);       AA14.Name= "AA14" ; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Mode 4 ignores the close's position and colours by the order of M1 and M2 alone, with ties
// counted as blue.
AA15 = IF(DALDARA == 4 & M1 >= M2 & Closeup,STOCK,double.NaN);     AA15.Name= "AA15" ; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
AA16 = IF(DALDARA == 4 & M1 >= M2 & CloseDn,STOCK,double.NaN);     AA16.Name= "AA16" ; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
AA17 = IF(DALDARA == 4 & M1 < M2 & Closeup,STOCK,double.NaN); AA17.Name= "AA17" ; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
AA18 = IF(DALDARA == 4 & M1 < M2 & CloseDn,STOCK,double.NaN);AA18.Name= "AA18" ; AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
SETTEXTVISIBLE( AA01,false);
SETTEXTVISIBLE( AA02,false);
SETTEXTVISIBLE( AA03,false);
SETTEXTVISIBLE( AA04,false);
SETTEXTVISIBLE( AA05,false);
SETTEXTVISIBLE( AA06,false);
SETTEXTVISIBLE( AA07,false);
SETTEXTVISIBLE( AA08,false);
SETTEXTVISIBLE( AA09,false);
SETTEXTVISIBLE( AA10,false);
SETTEXTVISIBLE( AA11,false);
SETTEXTVISIBLE( AA12,false);
SETTEXTVISIBLE( AA13,false);
SETTEXTVISIBLE( AA14,false);
SETTEXTVISIBLE( AA15,false);
SETTEXTVISIBLE( AA16,false);
SETTEXTVISIBLE( AA17,false);
SETTEXTVISIBLE( AA18,false);
// The order is averages, fills, bands, then AA01 to AA18.
return new FormulaPackage(
new FormulaData[] { M1,M2,M3,M4,M5,FILL1,FILL2,FILL3,FILL4,FILL5,FILL6,FILL7,FILL8,MID,HL,LL,HL2,LL2 ,  AA01 , AA02 , AA03 , AA04 , AA05 , AA06 , AA07 , AA08 , AA09 , AA10 , AA11 , AA12 , AA13 , AA14 , AA15 , AA16 , AA17 , AA18 },"");

        }

        /// <summary>
        /// The TelneVia script returns the same LongName, so the two can only be told apart by
        /// class name.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }     // DALDARA_HK_5_MA_Basic_Acorn_BB60
}
