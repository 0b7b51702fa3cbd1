/*
 * Draws four EMAs of the close on the price chart, with shading between pairs of them. It also
 * draws bands around the slowest EMA, a retracement grid over the high–low range of the last N
 * bars, and candles recoloured by where the close sits against the EMAs. Run builds every series
 * in one pass from the data provider. The grid levels come from HH and LL, the bands from MA4 and
 * a smoothed ATR, and the candle overlays from the min/max of EMA pairs plus each bar's close
 * direction. Only series placed in the returned FormulaPackage array are output; the rest are
 * intermediates.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

//Four EMAs plus ATR Bands and AutoFib

namespace VALLATRO.HK
{
    /// <summary>
    /// The public double fields hold the parameter values that Run reads; DALDARA is tested only
    /// with == 1 and == 2.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_4_EMA_TradeView_w_ATR_Bands_w_AutoFib : FormulaBase
    {
        //P1 = period for moving average 1
        //P2 = period for moving average 2
        //P3 = period for moving average 3
        //P4 = base case moving average line 
        //DALDARA = Option for bar colouring: 1 is Area Volume, 2 is Snake (Blue = Trending area. Gold is retracement)
        //N = Number of bars to be Fibbed
        public double P1, P2, P3, P4, DALDARA, N;
		
		//Parameters are the name of the variables, the default value, the minimum value, and the maximum value.
        public DALDARA_HK_4_EMA_TradeView_w_ATR_Bands_w_AutoFib()
        {
            base.AddParam("P1", "8", "2", "100", "", FormulaParamType.Default);         //EMA P1: 8
            base.AddParam("P2", "9", "3", "100", "", FormulaParamType.Default);         //EMA P2: 9
            base.AddParam("P3", "24", "10", "100", "", FormulaParamType.Default);      //EMA P3: 24
            base.AddParam("P4", "50", "30", "200", "", FormulaParamType.Default);     //EMA P4: 50 (Base Case)
            // A DALDARA of 0 (allowed by the range) matches neither mode, so all twelve candle
            // overlays are NaN and no bars are recoloured.
            base.AddParam("DALDARA", "1", "0", "2", "", FormulaParamType.Default);         //Stock Color: 1 is Volume, 2 is Snake
            // N sets both the HHV/LLV lookback and how many trailing bars carry the grid; with the
            // default 265 the grid covers the last 265 bars.
            base.AddParam("N", "265", "0", "600", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built so that H, L, CLOSE and the indicator functions
            // below work on this provider's data.
            base.DataProvider = DP;

            //***Autofib prep work***
            FormulaData A = HHV(H, N);               A.Name = "A";
            FormulaData B = LLV(L, N);               B.Name = "B";
            // BACKSET(ISLASTBAR, N) is 1 on the last N bars and 0 before them, so HH is the final
            // N-bar highest high on those bars and 0 elsewhere; LL follows the same rule with the
            // lowest low.
            FormulaData HH = BACKSET(ISLASTBAR, N)* A.LASTDATA; HH.Name = "HH"; HH.SetAttrs("Width3,ColorBlack");
            FormulaData LL = BACKSET(ISLASTBAR, N) * B.LASTDATA;   LL.Name = "LL"; LL.SetAttrs("Width3,ColorBlack");
            FormulaData Rng = HH - LL;   Rng.Name = "Rng";
            // Example with HH=110 and LL=100 (Rng=10): L7=107.64, L6=106.18, L5=105, L3=103.82,
            // L2=102.36, so L7/L2 and L6/L3 mirror each other about L5.
            FormulaData L7 = (HH - (0.236 * Rng));  L7.Name = "L7"; L7.SetAttrs("Width1,ColorBlack");
            FormulaData L6 = (HH - (0.382 * Rng));  L6.Name = "L6"; L6.SetAttrs("Width1,ColorBlack");
            FormulaData L5 = (HH - (0.5 * Rng));    L5.Name = "L5"; L5.SetAttrs("Width3,ColorBlack");
            FormulaData L3 = (LL + (0.382 * Rng));  L3.Name = "L3"; L3.SetAttrs("Width1,ColorBlack");
            FormulaData L2 = (LL + (0.236 * Rng));  L2.Name = "L2"; L2.SetAttrs("Width1,ColorBlack");
            // The five fills stack from HH down to LL with no gap; the outer pair and the
            // second/fourth pair share brushes, so the shading is symmetric about the middle.
            FormulaData aaFill1 = FILLRGN(1, HH, L7); aaFill1.SetAttrs("Brush#10FF0000");
            FormulaData aaFill2 = FILLRGN(1, L7, L6); aaFill2.SetAttrs("Brush#100000FF");
            FormulaData aaFill3 = FILLRGN(1, L6, L3); aaFill3.SetAttrs("Brush#10008000");
            FormulaData aaFill4 = FILLRGN(1, L3, L2); aaFill4.SetAttrs("Brush#100000FF");
            FormulaData aaFill5 = FILLRGN(1, L2, LL); aaFill5.SetAttrs("Brush#10FF0000");

            //***MA section: ABC Snaker***
            FormulaData EmaTgt1 = EMA(CLOSE, P1);         EmaTgt1.Name = "MA1"; 	EmaTgt1.SetAttrs("width3,ColorBlue");
            // The ranges let P1 exceed P2 or P3, so the fast-to-slow order of MA1..MA4 holds only
            // at settings such as the defaults.
            FormulaData EmaTgt2 = EMA(CLOSE, P2);         EmaTgt2.Name = "MA2"; 	EmaTgt2.SetAttrs("width3,ColorRed");
            FormulaData EmaTgt3 = EMA(CLOSE, P3);         EmaTgt3.Name = "MA3"; 	EmaTgt3.SetAttrs("width3,ColorRed");
            FormulaData EmaTgt4 = EMA(CLOSE, P4);         EmaTgt4.Name = "MA4"; 	EmaTgt4.SetAttrs("width4,ColorBlack");
            SETTEXTVISIBLE(EmaTgt1, false);
            SETTEXTVISIBLE(EmaTgt2, false);
            SETTEXTVISIBLE(EmaTgt3, false);
            SETTEXTVISIBLE(EmaTgt4, false);

            //***ABC Snaker Definition Section
            FormulaData a1 = FILLRGN(EmaTgt1 > EmaTgt2, EmaTgt1, EmaTgt2); a1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData a2 = FILLRGN(EmaTgt2 > EmaTgt1, EmaTgt2, EmaTgt1); a2.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            // a3/a4 (MA2 vs MA3) and a5/a6 (MA3 vs MA4) use strict > and <, so equal values leave
            // that region unfilled.
            FormulaData a3 = FILLRGN(EmaTgt2 > EmaTgt3, EmaTgt2, EmaTgt3); a3.SetAttrs("ExtendLR,Brush#400000FF");
            FormulaData a4 = FILLRGN(EmaTgt2 < EmaTgt3, EmaTgt3, EmaTgt2); a4.SetAttrs("ExtendLR,Brush#25FF0000");

            FormulaData a5 = FILLRGN(EmaTgt3 > EmaTgt4, EmaTgt3, EmaTgt4); a5.SetAttrs("ExtendLR,Brush#200000FF");
            FormulaData a6 = FILLRGN(EmaTgt3 < EmaTgt4, EmaTgt4, EmaTgt3); a6.SetAttrs("ExtendLR,Brush#159932CC");

            // Mx1/Mn1 bound the MA1–MA2 band used by mode 1; Mx2/Mn2 bound the MA1–MA3 band used
            // by mode 2.
            FormulaData Mx1 = MAX(EmaTgt1, EmaTgt2); Mx1.Name = "Mx1";
            FormulaData Mn1 = MIN(EmaTgt1, EmaTgt2); Mn1.Name = "Mn1";

            FormulaData Mx2 = MAX(EmaTgt1, EmaTgt3); Mx2.Name = "Mx2";
            FormulaData Mn2 = MIN(EmaTgt1, EmaTgt3); Mn2.Name = "Mn2";


			//***ATR Bands***
            //*Base Case Section*
            FormulaData Base = (EmaTgt4).Clone(); Base.Name = "Base";

            //Bands are the base line +- multiples of the averaged ATR
            A = 1 * ATR(25); A.Name = "A";
            // A now holds ATR(25), a new series; HH and LL already took the earlier A.LASTDATA, so
            // the grid is unaffected. TR is a 50-bar simple average of that ATR.
            FormulaData TR = MA(A, 50); TR.Name = "TR";
            // Example with Base=100 and TR=2: UB1=103.236, UB2=105.236, UB3=108.5, UB4=113.7; the
            // LB lines mirror these below Base.
            FormulaData UB4 = Base + (6.85 * TR); UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + (4.25 * TR); UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + (2.618 * TR); UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + (1.618 * TR); UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            // Cen has the same values as MA4; it is a clone so it can carry its own name and
            // style.
            FormulaData Cen = (Base).Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width4,ColorBlack");
            SETTEXTVISIBLE(Cen, false);

            FormulaData LB1 = Base - (1.618 * TR); LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - (2.618 * TR); LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - (4.25 * TR); LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - (6.85 * TR); LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            //*Snake Section*
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            //Trend Area///////////////////////////////////////////////////////////////////////////////

            //a1 Stock Section:
            FormulaData AA1 = IF((DALDARA == 1) & CLOSE < Mn1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // In mode 1 a close below Mn1 gives AA1 (white body, up close) or AA2 (filled body,
            // down close); AA3/AA4 do the same for a close at or above Mx1.
            FormulaData AA2 = IF((DALDARA == 1) & CLOSE < Mn1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            //a2 Stock Section:
            FormulaData AA3 = IF((DALDARA == 1) & CLOSE >= Mx1 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF((DALDARA == 1) & CLOSE >= Mx1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            //Retracement Area///////////////////////////////////////////////////////////////
            //a5 Stock Section:
            FormulaData AA5 = IF((DALDARA == 1) & CLOSE < Mx1 & CLOSE >= Mn1 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // The gold zone is Mn1 <= close < Mx1, so with the two zones above it every close
            // falls in exactly one zone. Example: MA1=101, MA2=99, close 100 after 99.5 gives AA5.
            FormulaData AA6 = IF((DALDARA == 1) & CLOSE < Mx1 & CLOSE >= Mn1 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            /////////////////////////////////////////////////////////////////////////////////
            //Snake 2!!!!////////////////////////////////////////////////////////////////////
            ////////////////////////////////////////////////////////////////////////////////
            //Snake 2 !!!!!!!A1 A2  - These are the red "downtrending below the lower MA.

            //Trend Area///////////////////////////////////////////////////////////////////////////////
            //a1 Stock Section:
            FormulaData AA7 = IF((DALDARA == 2) & CLOSE < Mn2 & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Mode 2 repeats the same three zones and up/down split, using the MA1–MA3 band in
            // place of MA1–MA2.
            FormulaData AA8 = IF((DALDARA == 2) & CLOSE < Mn2 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            //a2 Stock Section:
            FormulaData AA9 = IF((DALDARA == 2) & CLOSE >= Mx2 & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF((DALDARA == 2) & CLOSE >= Mx2 & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            /////////////////////////////////////////////////////////////////////////////////
            //Snake 2!!!!////////////////////////////////////////////////////////////////////
            ////////////////////////////////////////////////////////////////////////////////
						
            //Retracement Area///////////////////////////////////////////////////////////////
            //a5 Stock Section:
            FormulaData AA11 = IF((DALDARA == 2) & CLOSE < Mx2 & CLOSE >= Mn2 & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = IF((DALDARA == 2) & CLOSE < Mx2 & CLOSE >= Mn2 & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the twelve overlay values from the chart text, as was done above for the EMAs
            // and bands.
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
				

            // Intermediates such as A, B, Rng, TR, Base, the Mx/Mn series and Closeup/CloseDn are
            // not in this array, so they are not output.
            return new FormulaPackage(new FormulaData[] {//Add Everything here!
                HH, LL, L7, L6, L5, L3, L2, aaFill1, aaFill2, aaFill3, aaFill4, aaFill5,//autofib
                 EmaTgt1, EmaTgt2, EmaTgt3, EmaTgt4, 
                 a1, a2, a3, a4, a5, a6, 
                 UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12
                }, "");
        }
        public override string LongName
        {
            // Returns a short display name unrelated to the class name.
            get { return "MAs"; }
        }

        public override string Description
        {
            // Returns an empty description.
            get { return ""; }
        }
    }
}
