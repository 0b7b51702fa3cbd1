/*
 * Draws a price-chart overlay from one data provider. It plots five moving averages of the close
 * and shades the regions between neighbouring pairs. It also builds an ATR-scaled envelope around
 * the 200-bar average and colours the bars by a rule chosen with the DALDARA parameter. Run sets
 * the provider first, derives every series from CLOSE and ATR, and returns the plotted ones
 * together in one FormulaPackage. The envelope reaches the chart only through B1 to B4, which
 * switch between upper and lower bands by where recent closes sit against the 200-bar average.
 */
using JalveVel.Edge;

using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK

{

    [UserCategory("HK")]

    public class DALDARA_HK_5_MA_Basic_TelneVia_ATR_Bands : FormulaBase

    {

        /// <summary>
        /// Bound to the DALDARA parameter registered in the constructor, default 1 with range 0 to 4,
        /// selecting the bar colouring mode.
        /// </summary>
        public double DALDARA;



        public DALDARA_HK_5_MA_Basic_TelneVia_ATR_Bands()

        {

            //Define formula parameters, if any

            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Default);

        }

      

        public override string LongName => "Bands";



        public override string Description => "";



        public override FormulaPackage Run(IDataProvider DP)

        {

        	// Set before any series call, since CLOSE, EMA, MA and ATR below take their bars from
        	// this provider.
        	DataProvider=DP;

            FormulaData M1 = EMA(CLOSE,3);

            M1.Name = "M1";

            M1.SetAttrs("Width2,ColorGreen");

            FormulaData M2 = EMA(CLOSE,6);

            M2.Name = "M2";

            M2.SetAttrs("Width2,ColorRed");

            FormulaData M3 = EMA(CLOSE,18);

            M3.Name = "M3";

            M3.SetAttrs("Width2,ColorBlue");

            FormulaData M4 = MA(CLOSE,50);

            M4.Name = "M4";

            M4.SetAttrs("Width2,ColorOrange");

            FormulaData M5 = MA(CLOSE,200);

            M5.Name = "M5";

            M5.SetAttrs("Width2,ColorBlack");

            // Mx and Mn are the higher and lower of the 3-bar and 6-bar EMAs on each bar. They are
            // not plotted and serve only as the thresholds of mode 3.
            FormulaData Mx = MAX(M1, M2);

            Mx.Name = "Mx";

            FormulaData Mn = MIN(M1, M2);

            Mn.Name = "Mn";

            SETTEXTVISIBLE(M1, false);

            SETTEXTVISIBLE(M2, false);

            SETTEXTVISIBLE(M3, false);

            SETTEXTVISIBLE(M4, false);

            SETTEXTVISIBLE(M5, false);

            

            

            // Each pair of neighbouring averages gets two fills: one where the faster average is
            // above and one where it is below. The up and down brushes differ only in their
            // leading byte, so the two states shade differently. Where the two averages are equal,
            // neither condition holds and the bar is left unshaded.
            FormulaData MAGreenUp = FILLRGN(M1 > M2, M1, M2);

            MAGreenUp.SetAttrs("Brush#20008000");



            FormulaData MAGreenDn = FILLRGN(M1 < M2, M1, M2);

            MAGreenDn.SetAttrs("Brush#50008000");



            FormulaData MARedUp = FILLRGN(M2 > M3, M2, M3);

            MARedUp.SetAttrs("Brush#20FF0000");



            FormulaData MARedDn = FILLRGN(M2 < M3, M2, M3);

            MARedDn.SetAttrs("Brush#50FF0000");



            FormulaData MABlueUp = FILLRGN(M3 > M4, M3, M4);

            MABlueUp.SetAttrs("Brush#200000FF");



            FormulaData MABlueDn = FILLRGN(M3 < M4, M3, M4);

            MABlueDn.SetAttrs("Brush#500000FF");



            FormulaData MAOrangeUp = FILLRGN(M4 > M5, M4, M5);

            MAOrangeUp.SetAttrs("Brush#20FF8000");



            FormulaData MAOrangeDn = FILLRGN(M4 < M5, M4, M5);

            MAOrangeDn.SetAttrs("Brush#50FF8000");



			// Base is a copy of the 200-bar simple average and serves as the centre of the
			// envelope.
			FormulaData Base = M5.Clone();

			Base.Name="Base";



			// The band unit is 1.3 times the 100-bar ATR, smoothed again over 200 bars, so the
			// bands widen and narrow slowly. For example, a steady ATR of 2.0 gives an A of 2.6
			// and, once enough bars exist, a TR of 2.6.
			FormulaData A = (FormulaData)1.3 * ATR(100);

			A.Name="A";

			FormulaData TR = MA(A,200);

			TR.Name="TR";



			// Four upper and four lower bands sit at 1.618, 2.618, 4.25 and 6.85 TR from Base.
			// With Base 100 and TR 2, UB1 is 103.236, UB2 is 105.236, UB3 is 108.5 and UB4 is
			// 113.7. LB1 to LB4 mirror these below 100.
			FormulaData UB4 = Base + 6.85 * TR;

			UB4.Name="UB4";

			UB4.SetAttrs("crossdot,colorViolet");

			FormulaData UB3 = Base + 4.25 * TR;

			UB3.Name="UB3";

			UB3.SetAttrs("ColorOrange");

			FormulaData UB2 = Base + 2.618 * TR;

			UB2.Name="UB2";

			UB2.SetAttrs("crossdot,ColorViolet");

			FormulaData UB1 = Base + 1.618 * TR;

			UB1.Name="UB1";

			UB1.SetAttrs("ColorOrange");



			FormulaData Cen = Base.Clone();

			Cen.Name="Cen";

			Cen.SetAttrs("Width2,ColorBlack");



			FormulaData LB1 = Base - 1.618 * TR;

			LB1.Name="LB1";

			LB1.SetAttrs("ColorOrange");

			FormulaData LB2 = Base - 2.618 * TR;

			LB2.Name="LB2";

			LB2.SetAttrs("crossdot,ColorViolet");

			FormulaData LB3 = Base - 4.25 * TR;

			LB3.Name="LB3";

			LB3.SetAttrs("ColorOrange");

			FormulaData LB4 = Base - 6.85 * TR;

			LB4.Name="LB4";

			LB4.SetAttrs("Crossdot,ColorViolet");



			// SUM over 2 bars counts how many of the current and previous closes pass the test, so
			// "> 1" means both do. Two closes at or above Base select the upper band and two below
			// select the lower band. A mixed pair gives NaN, which leaves a gap where price
			// crosses Base. For example, closes of 101 then 99 against a Base of 100 give counts
			// of 1 and 1, so B1 is NaN on that bar.
			FormulaData B1 = IF(SUM(CLOSE >= Base, 2) > 1, UB1, IF(SUM(CLOSE < Base, 2) > 1, LB1, double.NaN));

			B1.Name="B1";

			B1.SetAttrs("Width2,ColorBlack");

			FormulaData B2 = IF(SUM(CLOSE >= Base, 2) > 1, UB2, IF(SUM(CLOSE < Base, 2) > 1, LB2, double.NaN));

			B2.Name="B2";

			B2.SetAttrs("Width2,ColorBlack");

			FormulaData B3 = IF(SUM(CLOSE >= Base, 2) > 1, UB3, IF(SUM(CLOSE < Base, 2) > 1, LB3, double.NaN));

			B3.Name="B3";

			B3.SetAttrs("Width2,ColorBlack");

			FormulaData B4 = IF(SUM(CLOSE >= Base, 2) > 1, UB4, IF(SUM(CLOSE < Base, 2) > 1, LB4, double.NaN));

			B4.Name="B4";

			B4.SetAttrs("Width2,ColorBlack");



			SETTEXTVISIBLE(B1, false);

			SETTEXTVISIBLE(B2, false);

			SETTEXTVISIBLE(B3, false);

			SETTEXTVISIBLE(B4, false);



			// A close equal to the previous close counts as up, so an unchanged bar takes the up
			// colouring.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);

			Closeup.Name="Closeup";

			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);

			CloseDn.Name="CloseDn";



		    // Each AA series returns STOCK only when DALDARA matches its mode and NaN otherwise, so
		    // only one mode's four or six series ever paint a bar. DALDARA 0 or any value outside 1 to
		    // 4 leaves the bars uncoloured.
		    FormulaData AA1 = IF((DALDARA==1) & (CLOSE >= M1) & Closeup, STOCK, double.NaN);

			AA1.Name="AA1";

			// Within each mode, up closes get the white brush and down closes get the filled
			// brush, while the colour shows where the close sits against the mode's threshold.
			// Blue marks a close at or above the threshold and dark red a close below it.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");



			FormulaData AA2 = IF((DALDARA==1) & (CLOSE >= M1) & CloseDn, STOCK, double.NaN);

			AA2.Name="AA2";

			AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");



			FormulaData AA3 = IF((DALDARA==1) & (CLOSE < M1) & Closeup, STOCK, double.NaN);

			AA3.Name="AA3";

			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");



			FormulaData AA4 = IF((DALDARA==1) & (CLOSE < M1) & CloseDn, STOCK, double.NaN);

			AA4.Name="AA4";

			AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");



			// Mode 2 repeats mode 1 with the 6-bar EMA as the threshold in place of the 3-bar EMA.
			FormulaData AA5 = IF((DALDARA==2) & (CLOSE >= M2) & Closeup, STOCK, double.NaN);

			AA5.Name="AA5";

			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");



			FormulaData AA6 = IF((DALDARA==2) & (CLOSE >= M2) & CloseDn, STOCK, double.NaN);

			AA6.Name="AA6";

			AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");



			FormulaData AA7 = IF((DALDARA==2) & (CLOSE < M2) & Closeup, STOCK, double.NaN);

			AA7.Name="AA7";

			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");



			FormulaData AA8 = IF((DALDARA==2) & (CLOSE < M2) & CloseDn, STOCK, double.NaN);

			AA8.Name="AA8";

			AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");



			// Mode 3 paints a bar blue only when the close is at or above both short EMAs, and
			// dark red only when it is below both.
			FormulaData AA9 = IF((DALDARA==3) & (CLOSE >= Mx) & Closeup, STOCK, double.NaN);

			AA9.Name="AA9";

			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");



			FormulaData AA10 = IF((DALDARA==3) & (CLOSE >= Mx) & CloseDn, STOCK, double.NaN);

			AA10.Name="AA10";

			AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");



			FormulaData AA11 = IF((DALDARA==3) & (CLOSE < Mn) & Closeup, STOCK, double.NaN);

			AA11.Name="AA11";

			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");



			FormulaData AA12 = IF((DALDARA==3) & (CLOSE < Mn) & CloseDn, STOCK, double.NaN);

			AA12.Name="AA12";

			AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");



			// Mode 3 has a neutral zone: a close between Mn and Mx (or on Mn) is gold. A close
			// exactly on Mn, below Mx, is gold.
			FormulaData AA13 = IF((DALDARA==3) & (CLOSE < Mx) & (CLOSE >= Mn) & Closeup, STOCK, double.NaN);

			AA13.Name="AA13";

			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");



			FormulaData AA14 = IF((DALDARA==3) & (CLOSE < Mx) & (CLOSE >= Mn) & CloseDn, STOCK, double.NaN);

			AA14.Name="AA14";

			AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");



			// Mode 4 ignores where the close sits. It colours by whether the 3-bar EMA is at or
			// above the 6-bar EMA, and a tie counts as blue.
			FormulaData AA15 = IF((DALDARA==4) & (M1 >= M2) & Closeup, STOCK, double.NaN);

			AA15.Name="AA15";

			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");



			FormulaData AA16 = IF((DALDARA==4) & (M1 >= M2) & CloseDn, STOCK, double.NaN);

			AA16.Name="AA16";

			AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");



			FormulaData AA17 = IF((DALDARA==4) & (M1 < M2) & Closeup, STOCK, double.NaN);

			AA17.Name="AA17";

			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");



			FormulaData AA18 = IF((DALDARA==4) & (M1 < M2) & CloseDn, STOCK, double.NaN);

			AA18.Name="AA18";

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



            // The package carries 35 series: the five averages, eight fills, the four switching
            // band lines and eighteen colouring series. The separate UB and LB lines appear only
            // through B1 to B4.
            return new FormulaPackage(new FormulaData[] { M1, M2, M3, M4, M5,

            				MAGreenUp, MAGreenDn, MARedUp, MARedDn, MABlueUp, MABlueDn, MAOrangeUp, MAOrangeDn, 

                              B1, B2, B3, B4, AA1, AA2, AA3, AA4, AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,

                              AA15,AA16,AA17,AA18

                                    },"");

        }

    }

}
