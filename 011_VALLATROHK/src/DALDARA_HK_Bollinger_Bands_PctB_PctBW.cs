/*
 * Builds a price-chart indicator from two band systems, short typical-price averages, and bar
 * colouring. The first system is an envelope of eight lines around a 60-bar average of lagged
 * typical price, spaced by multiples of an averaged ATR. The second is a Bollinger band of the
 * close, with 30%, 50% and 70% levels, shaded zones, the %B position B and a width figure PCTBW.
 * Run reads the N, P, BBN and DALDARA fields, which share names with the parameters the
 * constructor declares. Run chains every series from those inputs and returns only a chosen subset
 * for drawing.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_Bollinger_Bands_PctB_PctBW : FormulaBase
	{
 
      /// <summary>
      /// Window for both the close average MID and its population standard deviation (STDP), which
      /// together give HH and LL.
      /// </summary>
      public double N;
      /// <summary>
      /// Standard-deviation multiplier for the Bollinger band: with MID 100 and STDP 1.5, P = 2
      /// gives HH 103 and LL 97.
      /// </summary>
      public double P;
      /// <summary>
      /// Window of the typical-price average behind MID2. Base below uses a fixed 60 rather than
      /// this value.
      /// </summary>
      public double BBN;
      /// <summary>
      /// Compared against 1, 2 and 3 in Run to decide which group of AA series can hold bar data.
      /// </summary>
      public double DALDARA;
      /// <summary>
      /// Each AddParam passes name, default, minimum and maximum, and every parameter is typed
      /// Double.
      /// </summary>
      public DALDARA_HK_Bollinger_Bands_PctB_PctBW()
		{


            AddParam("N", "20", "10", "100", "", FormulaParamType.Double);
            AddParam("P", "2", "1.8", "3", "", FormulaParamType.Double);
            AddParam("BBN", "60", "20", "100", "", FormulaParamType.Double);
            // DALDARA selects the bar-colouring mode: 1 = B position, 2 = PCTBW, 3 = close against
            // DD/DD1. Any other value leaves every TALRETRA series NaN.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double);
		}

        public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first, ahead of every series expression in Run.
			DataProvider = DP;
 
            // Typical price (H+L+C)/3 averaged over BBN bars, then shifted back one bar so the
            // current bar does not feed the envelope centre.
            FormulaData MID2 = REF(MA((H + L + C) / 3, BBN), 1);MID2.Name = "MID2";
            MID2.SetAttrs(@"Width3,ColorBlue");
            // The envelope centre is a 60-bar average of MID2, so it lags the raw typical price
            // twice over.
            FormulaData Base = MA(MID2, 60);Base.Name = "Base";
            FormulaData A = 1 * ATR(10);A.Name = "A";
            // The 60-bar mean of the 10-bar ATR sets the envelope spacing, so the bands widen only
            // as volatility persists.
            FormulaData TR = MA(A, 60);TR.Name = "TR";
            // Offsets are symmetric around Base. With Base 100 and TR 2, UB4 is 113.7, UB3 108.5,
            // UB2 105.236 and UB1 103.236, and LB1 to LB4 mirror these below 100.
            FormulaData UB4 = Base + 6.85 * TR;UB4.Name = "UB4";
            UB4.SetAttrs(@"width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR;UB3.Name = "UB3";
            UB3.SetAttrs(@"width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR;UB2.Name = "UB2";
            UB2.SetAttrs(@"width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR;UB1.Name = "UB1";
            UB1.SetAttrs(@"width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Cen draws the Base values under its own name and style, and it is what the package
            // outputs in place of Base.
            FormulaData Cen = Base.Clone();Cen.Name = "Cen";
            Cen.SetAttrs(@"Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1.618 * TR;LB1.Name = "LB1";
            LB1.SetAttrs(@"width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR;LB2.Name = "LB2";
            LB2.SetAttrs(@"width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR;LB3.Name = "LB3";
            LB3.SetAttrs(@"width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR;LB4.Name = "LB4";
            LB4.SetAttrs(@"width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            FormulaData MID = MA(CLOSE, N);
            MID.Name = "MID";
            FormulaData HH = MID + P * STDP(CLOSE, N);HH.Name = "HH";
            HH.SetAttrs(@"width3,colorBlack");
            // STDP is evaluated again here rather than shared with HH, so both edges use the same
            // window N.
            FormulaData LL = MID - P * STDP(CLOSE, N);LL.Name = "LL";
            LL.SetAttrs(@"width3,colorBlack");
            // Height is the full band width. With LL 97 and HH 103, Height is 6, giving A3 98.8,
            // A5 100 and A7 101.2.
            FormulaData Height = HH - LL;Height.Name = "Height";
            FormulaData A3 = LL + Height * 0.3;A3.Name = "A3";
            A3.SetAttrs(@"Width2,ColorGreen");
            FormulaData A5 = LL + Height * 0.5;A5.Name = "A5";
            A5.SetAttrs(@"Width3,ColorBlack");
            FormulaData A7 = LL + Height * 0.7;A7.Name = "A7";
            A7.SetAttrs(@"Width2,ColorGreen");
            // The three fills shade HH–A7, A7–A3 and A3–LL with a constant condition of 1, in
            // place of the comparisons used by FillR4 and FillR5. A3 and A7 appear on the chart
            // only through these fills.
            FormulaData FillR1 = FILLRGN(1, HH, A7);
            FillR1.SetAttrs(@"ExtendLR,Brush#407FFF00");
            FormulaData FillR2 = FILLRGN(1, A3, A7);
            FillR2.SetAttrs(@"ExtendLR,Brush#20FFFF00");
            FormulaData FillR3 = FILLRGN(1, A3, LL);
            FillR3.SetAttrs(@"ExtendLR,Brush#20FF0000");
            SETTEXTVISIBLE(HH, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(A3, false);
            SETTEXTVISIBLE(A5, false);
            SETTEXTVISIBLE(A7, false);
            // %B: 0 at LL, 1 at HH, above 1 or below 0 outside the band. A close of 101.2 in the
            // 97–103 band gives 0.7.
            FormulaData B = (C - LL) / (HH - LL);B.Name = "B";
            B.SetAttrs(@"Width3,ColorBlack");
            // Width relative to the middle line: a 6-point band around MID 100 gives 0.06.
            FormulaData BW = (HH - LL) / MID;BW.Name = "BW";
            // This is %B times relative width, scaled by 100 and rounded to two decimals, not the
            // width alone. With B 0.7 and BW 0.06 it is 4.2, which lands in the top mode-2 group.
            FormulaData PCTBW = ROUND(B * BW * 100, 2);PCTBW.Name = "PCTBW";
            PCTBW.SetAttrs(@"Width2,ColorBlue");
            // A 3-bar typical-price average lagged one bar. DD1 lags it one more bar, and WD is
            // the 15-bar counterpart with the same lag.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);DD.Name = "DD";
            DD.SetAttrs(@"Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);DD1.Name = "DD1";
            DD1.SetAttrs(@"Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);WD.Name = "WD";
            WD.SetAttrs(@"Width3,ColorDarkRed");
            // PLmx and PLmn order the DD/DD1 pair for mode 3. With DD 50 and DD1 52, a close of 51
            // falls between them and is coloured gold.
            FormulaData PLmx = MAX(DD, DD1);PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Rising DD (above DD1) and falling DD get different shades. Bars where DD equals DD1
            // match neither condition.
            FormulaData FillR4 = FILLRGN(DD > DD1, DD, DD1);
            FillR4.SetAttrs(@"Brush#5000FF00");
            FormulaData FillR5 = FILLRGN(DD < DD1, DD, DD1);
            FillR5.SetAttrs(@"Brush#80008000");
            // Closeup counts an unchanged close as up, so Closeup and CloseDn together cover each
            // bar that has a prior close.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Each bar is drawn by at most one TALRETRA series in a given mode, because every pair
            // splits on Closeup versus CloseDn and the B ranges do not overlap. A bar whose series
            // holds NaN is left undrawn, so changing any bound means keeping the adjacent ranges
            // gap-free.
            FormulaData AA1 = IF(DALDARA == 1 & B >= 1 & Closeup, STOCK, double.NaN);AA1.Name = "AA1";
            AA1.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA2 = IF(DALDARA == 1 & B >= 1 & CloseDn, STOCK, double.NaN);AA2.Name = "AA2";
            AA2.SetAttrs(@"width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData AA3 = IF(DALDARA == 1 & B < 1 & B >= 0.7 & Closeup, STOCK, double.NaN);AA3.Name = "AA3";
            AA3.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORLime");
            FormulaData AA4 = IF(DALDARA == 1 & B < 1 & B >= 0.7 & CloseDn, STOCK, double.NaN);AA4.Name = "AA4";
            AA4.SetAttrs(@"width2,MONOSTOCK,BRUSHLime,COLORLime");
            FormulaData AA5 = IF(DALDARA == 1 & B < 0.7 & B >= 0.3 & Closeup, STOCK, double.NaN);AA5.Name = "AA5";
            AA5.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF(DALDARA == 1 & B < 0.7 & B >= 0.3 & CloseDn, STOCK, double.NaN);AA6.Name = "AA6";
            AA6.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
            FormulaData AA7 = IF(DALDARA == 1 & B < 0.3 & B >= 0 & Closeup, STOCK, double.NaN);AA7.Name = "AA7";
            AA7.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA8 = IF(DALDARA == 1 & B < 0.3 & B >= 0 & CloseDn, STOCK, double.NaN);AA8.Name = "AA8";
            AA8.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA9 = IF(DALDARA == 1 & B < 0 & Closeup, STOCK, double.NaN);AA9.Name = "AA9";
            AA9.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA10 = IF(DALDARA == 1 & B < 0 & CloseDn, STOCK, double.NaN);AA10.Name = "AA10";
            AA10.SetAttrs(@"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 2 splits PCTBW at 3.5 and 1, with the same hollow-versus-filled pairing as mode
            // 1.
            FormulaData AA11 = IF(DALDARA == 2 & PCTBW >= 3.5 & Closeup, STOCK, double.NaN);AA11.Name = "AA11";
            AA11.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA12 = IF(DALDARA == 2 & PCTBW >= 3.5 & CloseDn, STOCK, double.NaN);AA12.Name = "AA12";
            AA12.SetAttrs(@"width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA13 = IF(DALDARA == 2 & PCTBW < 3.5 & PCTBW >= 1 & Closeup, STOCK, double.NaN);AA13.Name = "AA13";
            AA13.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA14 = IF(DALDARA == 2 & PCTBW < 3.5 & PCTBW >= 1 & CloseDn, STOCK, double.NaN);AA14.Name = "AA14";
            AA14.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
            FormulaData AA15 = IF(DALDARA == 2 & PCTBW < 1 & Closeup, STOCK, double.NaN);AA15.Name = "AA15";
            AA15.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA16 = IF(DALDARA == 2 & PCTBW < 1 & CloseDn, STOCK, double.NaN);AA16.Name = "AA16";
            AA16.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Mode 3 compares the close against the DD/DD1 pair: below both, at or above both, or
            // in between.
            FormulaData AA17 = IF(DALDARA == 3 & CLOSE < PLmn & Closeup, STOCK, double.NaN);AA17.Name = "AA17";
            AA17.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA18 = IF(DALDARA == 3 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);AA18.Name = "AA18";
            AA18.SetAttrs(@"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA19 = IF(DALDARA == 3 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);AA19.Name = "AA19";
            AA19.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA20 = IF(DALDARA == 3 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);AA20.Name = "AA20";
            AA20.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA21 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);AA21.Name = "AA21";
            AA21.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA22 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);AA22.Name = "AA22";
            AA22.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the text labels of all 22 colouring series.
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
            // Only the series listed here are returned for drawing. MID2, Base, MID, A3, A7, B,
            // BW, PCTBW and the helper conditions are computed but serve only as inputs.
            return new FormulaPackage(new FormulaData[] {UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,HH,LL,A5,FillR1,FillR2,FillR3,DD,DD1,WD,FillR4,FillR5,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20,AA21,AA22}, "");
		}


 
        /// <summary>
        /// Short display name the platform reads for this formula.
        /// </summary>
        public override string LongName
        {
          get { return "Bands"; }
        }
        /// <summary>
        /// The description is left empty.
        /// </summary>
        public override string Description 
        {
          get { return ""; }
        }
	}
}
