/*
 * Builds a chart overlay from bar prices: ATR bands around a doubly smoothed typical price,
 * Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded fills, a short pivot band, and
 * price bars coloured by one rule that DALDARA chooses. Run computes every series in one pass and
 * in dependency order: averages and ranges first, then the bands and lines, then twenty
 * Butterworth filters whose slope signs become 0/1 votes, then the coloured bar series that read
 * those votes or bands. Each coloured series holds the bar (STOCK) where its test holds and NaN
 * elsewhere, so only matching bars are drawn. The returned package lists the plotted series, and
 * everything else in Run feeds them.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_MINOZO_Slope_Buttered_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// BBN is the averaging length for MID, so it moves the centre of all eight bands.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// TENKANPERIOD is the HHV/LLV window for Tenkan.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// KIJUNPERIOD is the Kijun window, is doubled for SenkouB, and is the shift for SenkouA,
		/// SenkouB and Chikou.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// CHIKOU_PLT at 0 makes Chikou NaN on every bar, and any other value lets it plot.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// DALDARA selects which group of coloured bar series can hold values, as described at the
		/// colouring chains.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_OB20_MINOZO_Slope_Buttered_5_Thru_100_IC_ATR_Bands_PL_Dots() : base()
		{
			// Each parameter is given as name, default, then two bounds. DALDARA runs from 0 to 23 to
			// cover the rule numbers used further down.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Standard);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Standard);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Standard);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Standard);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Standard);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Standard);
			// DALDARA values: 1 uses the vote count, 2 to 21 use a single filter's vote, 22 uses the
			// pivot band, 23 uses the Tenkan/Kijun band. Other values leave bars uncoloured.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Standard);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stores the provider for this run before any series is built.
			DataProvider = DP;

			// MID averages the typical price (H+L+C)/3 over BBN bars and shifts it back one bar,
			// so the current bar never enters its own centre line.
			FormulaData MID = REF( MA( (H + L + C ) / 3, BBN ),1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// Base smooths MID again over a fixed 60 bars. It is the centre for all eight bands
			// and is what Cen plots.
			FormulaData Base = MA(MID,60);
			Base.Name = "Base";
			// A is the 10-bar ATR times 1. TR averages it over 60 bars to give the band unit.
			FormulaData A = 1 * ATR( 10 );
			A.Name = "A";
            FormulaData TR = MA(A,60);
			TR.Name = "TR";
			// Bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 units of TR. With Base
			// 100 and TR 2: UB1 103.236, UB2 105.236, UB3 108.5, UB4 113.7, and the lower bands
			// mirror them, LB1 96.764 down to LB4 86.3.
			FormulaData UB4 = Base + 6.85 * TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);
			FormulaData UB3 = Base + 4.25 * TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);
			FormulaData UB2 = Base + 2.618 * TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);
			FormulaData UB1 = Base + 1.618 * TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);
			FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen, false);
			FormulaData LB1 = Base - 1.618 * TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);
			FormulaData LB2 = Base - 2.618 * TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);
			FormulaData LB3 = Base - 4.25 * TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);
			FormulaData LB4 = Base - 6.85 * TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);
			// Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
			// window. With a 9-bar high of 110 and low of 100, Tenkan is 105.
			FormulaData Tenkan = (HHV( H , TENKANPERIOD) + LLV ( L , TENKANPERIOD) )/ 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV( H , KIJUNPERIOD ) + LLV ( L , KIJUNPERIOD ) ) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// Because REF gets -KIJUNPERIOD, Chikou is the close shifted the opposite way from the
			// Senkou lines, which REF gets with +KIJUNPERIOD.
			FormulaData Chikou = IF( CHIKOU_PLT == 0 , Double.NaN, REF( C , -KIJUNPERIOD ));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan/Kijun band. The first fills below and the DALDARA 23
			// bars both test against this band.
			FormulaData MnTK = MIN ( Tenkan , Kijun );
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX ( Tenkan , Kijun );
			MxTK.Name = "MxTK";
			FormulaData BLTK = Tenkan >= Kijun ;
			BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun ;
			BRTK.Name = "BRTK";
			// SenkouA averages Tenkan and Kijun. SenkouB is the midpoint over twice KIJUNPERIOD
			// (52 bars at the default 26). Both are shifted by KIJUNPERIOD.
			FormulaData SenkouA = REF ( ( Tenkan + Kijun ) / 2 , KIJUNPERIOD ) ;
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB = REF ( ( HHV ( H , 2 * KIJUNPERIOD ) + LLV ( L , 2 * KIJUNPERIOD ) ) / 2 , KIJUNPERIOD );
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN ( SenkouA , SenkouB );
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX ( SenkouA , SenkouB );
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = SenkouA >= SenkouB ;
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA < SenkouB ;
			BRSAB.Name = "BRSAB";
			// Fills between the Tenkan/Kijun band and the Senkou band only when the lower of
			// Tenkan and Kijun is above the higher Senkou line. The next fill is the mirror case,
			// and bars where the two bands overlap get neither.
			FormulaData FILLUpCT = FILLRGN( MnTK > MxSAB, MnTK, MxSAB );
			FILLUpCT.SetAttrs("Brush#307FFF00");
			FormulaData FILLDnCT = FILLRGN( MxTK < MnSAB, MxTK, MnSAB );
			FILLDnCT.SetAttrs("Brush#30F4A460");
			// These two fill between SenkouA and SenkouB according to which is higher, and equal
			// values get no fill. The following pair applies the same rule to Tenkan and Kijun.
			FormulaData FILLUpCL = FILLRGN( SenkouA > SenkouB, SenkouA, SenkouB);
			FILLUpCL.SetAttrs("Brush#300000FF");
			FormulaData FILLDnCL = FILLRGN( SenkouB > SenkouA, SenkouA, SenkouB );
			FILLDnCL.SetAttrs("Brush#30FF0000");
			FormulaData FILLUpL = FILLRGN( Tenkan > Kijun, Tenkan, Kijun );
			FILLUpL.SetAttrs("Brush#3500FFFF");
			FormulaData FILLDnL = FILLRGN( Kijun > Tenkan, Tenkan, Kijun );
			FILLDnL.SetAttrs("Brush#30FF00FF");

		 SETTEXTVISIBLE(Tenkan, false);
		 SETTEXTVISIBLE(Kijun, false);
		 SETTEXTVISIBLE(Chikou, false);
		 SETTEXTVISIBLE(SenkouA, false);
		 SETTEXTVISIBLE(SenkouB, false);

		// DD is the 3-bar average of the typical price, shifted back one bar the same way as MID.
		FormulaData DD = REF(MA( (H + L + C ) / 3, 3 ),1);
		DD.Name = "DD";
		DD.SetAttrs("Width2,ColorDarkGreen");
		// DD one bar further back. PLmx and PLmn are the upper and lower of the two and form the
		// pivot band used by DALDARA 22.
		FormulaData DD1 = REF(DD,1);
		DD1.Name = "DD1";
		DD1.SetAttrs("Width2,ColorDarkGreen");
		// WD applies the same one-bar-back typical-price average over 15 bars and is plotted only.
		FormulaData WD = REF(MA( (H + L + C ) / 3, 15 ),1);
		WD.Name = "WD";
		WD.SetAttrs("Width3,ColorRed");
		FormulaData PLmx = MAX(DD,DD1);
		PLmx.Name = "PLmx";
		FormulaData PLmn = MIN(DD,DD1);
		PLmn.Name = "PLmn";

		 SETTEXTVISIBLE(DD, false);
		 SETTEXTVISIBLE(DD1, false);
		 SETTEXTVISIBLE(WD, false);

		 // Shades between DD and DD1. FILLDN fills where DD is above DD1 and FILLUP where it is
		 // below, while equal values get no fill.
		 FormulaData FILLDN = FILLRGN( DD > DD1, DD , DD1 );
		 FILLDN.SetAttrs("Brush#5000FF00");
		 FormulaData FILLUP = FILLRGN( DD < DD1 ,  DD , DD1 );
		 FILLUP.SetAttrs("Brush#80008000");


		// Butterworth Filters
		FormulaData B1 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 5 );
		B1.Name = "B1";
		// B1 to B20 apply a two-pole Butterworth filter to the open/close midpoint with periods 5
		// to 100 in steps of 5, so Bn uses period 5n. For example, B12 uses 60.
		FormulaData B2 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 10 );
		B2.Name = "B2";
		FormulaData B3 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 15 );
		B3.Name = "B3";
		FormulaData B4 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 20 );
		B4.Name = "B4";
		FormulaData B5 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 25 );
		B5.Name = "B5";
		FormulaData B6 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 30 );
		B6.Name = "B6";
		FormulaData B7 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 35 );
		B7.Name = "B7";
		FormulaData B8 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 40 );
		B8.Name = "B8";
		FormulaData B9 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 45 );
		B9.Name = "B9";
		FormulaData B10 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 50 );
		B10.Name = "B10";
		FormulaData B11 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 55 );
		B11.Name = "B11";
		FormulaData B12 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 60 );
		B12.Name = "B12";
		FormulaData B13 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 65 );
		B13.Name = "B13";
		FormulaData B14 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 70 );
		B14.Name = "B14";
		FormulaData B15 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 75 );
		B15.Name = "B15";
		FormulaData B16 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 80 );
		B16.Name = "B16";
		FormulaData B17 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 85 );
		B17.Name = "B17";
		FormulaData B18 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 90 );
		B18.Name = "B18";
		FormulaData B19 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 95 );
		B19.Name = "B19";
		FormulaData B20 = BUTTERWORTHFILTER_2POLE(( OPEN + CLOSE)/ 2, 100 );
		B20.Name = "B20";
		// Each SLOPE is ROR of its filter over 2 bars. Only its sign matters afterwards, through
		// the >= 0 test on the votes.
		FormulaData SLOPE1 = ROR( B1 , 2 );
		SLOPE1.Name = "SLOPE1";
		FormulaData SLOPE2 = ROR( B2 , 2 );
		SLOPE2.Name = "SLOPE2";
		FormulaData SLOPE3 = ROR( B3 , 2 );
		SLOPE3.Name = "SLOPE3";
		FormulaData SLOPE4 = ROR( B4 , 2 );
		SLOPE4.Name = "SLOPE4";
		FormulaData SLOPE5 = ROR( B5 , 2 );
		SLOPE5.Name = "SLOPE5";
		FormulaData SLOPE6 = ROR( B6 , 2 );
		SLOPE6.Name = "SLOPE6";
		FormulaData SLOPE7 = ROR( B7 , 2 );
		SLOPE7.Name = "SLOPE7";
		FormulaData SLOPE8 = ROR( B8 , 2 );
		SLOPE8.Name = "SLOPE8";
		FormulaData SLOPE9 = ROR( B9 , 2 );
		SLOPE9.Name = "SLOPE9";
		FormulaData SLOPE10 = ROR( B10 , 2 );
		SLOPE10.Name = "SLOPE10";
		FormulaData SLOPE11 = ROR( B11 , 2 );
		SLOPE11.Name = "SLOPE11";
		FormulaData SLOPE12 = ROR( B12 , 2 );
		SLOPE12.Name = "SLOPE12";
		FormulaData SLOPE13 = ROR( B13 , 2 );
		SLOPE13.Name = "SLOPE13";
		FormulaData SLOPE14 = ROR( B14 , 2 );
		SLOPE14.Name = "SLOPE14";
		FormulaData SLOPE15 = ROR( B15 , 2 );
		SLOPE15.Name = "SLOPE15";
		FormulaData SLOPE16 = ROR( B16 , 2 );
		SLOPE16.Name = "SLOPE16";
		FormulaData SLOPE17 = ROR( B17 , 2 );
		SLOPE17.Name = "SLOPE17";
		FormulaData SLOPE18 = ROR( B18 , 2 );
		SLOPE18.Name = "SLOPE18";
		FormulaData SLOPE19 = ROR( B19 , 2 );
		SLOPE19.Name = "SLOPE19";
		FormulaData SLOPE20 = ROR( B20 , 2 );
		SLOPE20.Name = "SLOPE20";

		// Each vote An is 1 when its slope is zero or positive and 0 when negative, so a flat
		// filter counts as rising.
		FormulaData A1 = IF( SLOPE1 >= 0, 1, 0 );
		A1.Name = "A1";
		FormulaData A2 = IF( SLOPE2 >= 0, 1, 0 );
		A2.Name = "A2";
		FormulaData A3 = IF( SLOPE3 >= 0, 1, 0 );
		A3.Name = "A3";
		FormulaData A4 = IF( SLOPE4 >= 0, 1, 0 );
		A4.Name = "A4";
		FormulaData A5 = IF( SLOPE5 >= 0, 1, 0 );
		A5.Name = "A5";
		FormulaData A6 = IF( SLOPE6 >= 0, 1, 0 );
		A6.Name = "A6";
		FormulaData A7 = IF( SLOPE7 >= 0, 1, 0 );
		A7.Name = "A7";
		FormulaData A8 = IF( SLOPE8 >= 0, 1, 0 );
		A8.Name = "A8";
		FormulaData A9  = IF( SLOPE9 >= 0, 1, 0 );
		A9.Name = "A9";
		FormulaData A10 = IF( SLOPE10 >= 0, 1, 0 );
		A10.Name = "A10";
		FormulaData A11 = IF( SLOPE11 >= 0, 1, 0 );
		A11.Name = "A11";
		FormulaData A12 = IF( SLOPE12 >= 0, 1, 0 );
		A12.Name = "A12";
		FormulaData A13 = IF( SLOPE13 >= 0, 1, 0 );
		A13.Name = "A13";
		FormulaData A14 = IF( SLOPE14 >= 0, 1, 0 );
		A14.Name = "A14";
		FormulaData A15 = IF( SLOPE15 >= 0, 1, 0 );
		A15.Name = "A15";
		FormulaData A16 = IF( SLOPE16 >= 0, 1, 0 );
		A16.Name = "A16";
		FormulaData A17 = IF( SLOPE17 >= 0, 1, 0 );
		A17.Name = "A17";
		FormulaData A18 = IF( SLOPE18 >= 0, 1, 0 );
		A18.Name = "A18";
		FormulaData A19 = IF( SLOPE19 >= 0, 1, 0 );
		A19.Name = "A19";
		FormulaData A20 = IF( SLOPE20 >= 0, 1, 0 );
		A20.Name = "A20";
		// Total counts the rising filters, from 0 to 20. If 13 filters rise now and 15 rose on the
		// previous bar, Total has fallen, so under DALDARA 1 the bar goes to AA1 or AA2.
		FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
		Total.Name = "Total";
		Total.SetAttrs("Width3,ColorBlack");
		FormulaData TotalA = MA( Total,5 );
		TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width3,ColorRed");
		// Closeup counts an unchanged close as up. CloseDn is its exact opposite, so each bar with
		// a previous close lands in one of the two.
		FormulaData Closeup = CLOSE >= REF(CLOSE,1);
		Closeup.Name = "Closeup";
		FormulaData CloseDn = CLOSE < REF(CLOSE,1);
		CloseDn.Name = "CloseDn";

		// DALDARA picks one colouring rule, so at most one branch of each chain fires. DALDARA 1 compares
		// Total with the previous bar's Total. DALDARA 2 to 21 read a single vote, A(DALDARA−1); DALDARA 21
		// reads A20. For any other DALDARA value, AA1 to AA4 are NaN and draw no bars. AA1 to AA4
		// share this ladder and differ only in the vote test (down or up) and the close direction
		// (Closeup or CloseDn). Change all four together.
		FormulaData AA1 = IF( ( DALDARA  == 1 ) & Total < REF(Total,1) & Closeup, STOCK ,
						  IF( ( DALDARA  == 2 ) & A1 == 0 & Closeup, STOCK ,
						  IF( ( DALDARA  == 3 ) & A2 == 0 & Closeup, STOCK ,
						  IF( ( DALDARA  == 4 ) & A3 == 0 & Closeup, STOCK ,
						  IF( ( DALDARA  == 5 ) & A4 == 0 & Closeup, STOCK ,
						  IF( ( DALDARA  == 6 ) & A5 == 0 & Closeup, STOCK ,
						  IF( ( DALDARA  == 7 ) & A6 == 0 & Closeup, STOCK ,
						  IF( ( DALDARA  == 8 ) & A7 == 0 & Closeup, STOCK ,
						  IF( ( DALDARA  == 9 ) & A8 == 0 & Closeup, STOCK ,
						  IF( ( DALDARA  == 10 ) & A9 == 0 & Closeup, STOCK ,
						  IF( ( DALDARA  == 11 ) & A10 == 0 & Closeup , STOCK ,
						  IF( ( DALDARA  == 12 ) & A11 == 0 & Closeup, STOCK ,
						  IF( ( DALDARA  == 13 ) & A12 == 0 & Closeup , STOCK ,
						  IF( ( DALDARA  == 14 ) & A13 == 0 & Closeup , STOCK ,
						  IF( ( DALDARA  == 15 ) & A14 == 0 & Closeup , STOCK ,
						  IF( ( DALDARA  == 16 ) & A15 == 0 & Closeup , STOCK ,
						  IF( ( DALDARA  == 17 ) & A16 == 0 & Closeup , STOCK ,
						  IF( ( DALDARA  == 18 ) & A17 == 0 & Closeup , STOCK ,
						  IF( ( DALDARA  == 19 ) & A18 == 0 & Closeup , STOCK ,
						  IF( ( DALDARA  == 20 ) & A19 == 0 & Closeup , STOCK ,
						  IF( ( DALDARA  == 21 ) & A20 == 0 & Closeup, STOCK , Double.NaN ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
		// AA1 is the down-vote, up-close case. With DALDARA 6 it reads A5, the 25-period filter,
		// and draws the bar when that filter's slope is negative and the close is at or above the
		// previous close.
		AA1.Name = "AA1";
		AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		FormulaData AA2 = IF( ( DALDARA  == 1 ) & Total < REF(Total,1) & CloseDn, STOCK ,
						  IF( ( DALDARA  == 2 ) & A1 == 0 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 3 ) & A2 == 0 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 4 ) & A3 == 0 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 5 ) & A4 == 0 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 6 ) & A5 == 0 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 7 ) & A6 == 0 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 8 ) & A7 == 0 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 9 ) & A8 == 0 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 10 ) & A9 == 0 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 11 ) & A10 == 0 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 12 ) & A11 == 0 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 13 ) & A12 == 0 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 14 ) & A13 == 0 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 15 ) & A14 == 0 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 16 ) & A15 == 0 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 17 ) & A16 == 0 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 18 ) & A17 == 0 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 19 ) & A18 == 0 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 20 ) & A19 == 0 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 21 ) & A20 == 0 & CloseDn, STOCK , Double.NaN ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
		AA2.Name = "AA2";
		// Up-close series take a white brush and down-close series take a brush in their own
		// colour. This pattern holds for every coloured series here.
		AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		// The vote tests (A equal to 0 or 1, Total below or not below its previous value) and the
		// close tests are each complementary. So for DALDARA 1 to 21, on a bar with defined
		// inputs, exactly one of AA1 to AA4 holds STOCK.
		FormulaData AA3 = IF( ( DALDARA  == 1 ) & Total >= REF(Total,1) & Closeup, STOCK ,
						  IF( ( DALDARA  == 2 ) & A1 == 1 & Closeup, STOCK ,
						  IF( ( DALDARA  == 3 ) & A2 == 1 & Closeup, STOCK ,
						  IF( ( DALDARA  == 4 ) & A3 == 1 & Closeup, STOCK ,
						  IF( ( DALDARA  == 5 ) & A4 == 1 & Closeup, STOCK ,
						  IF( ( DALDARA  == 6 ) & A5 == 1 & Closeup, STOCK ,
						  IF( ( DALDARA  == 7 ) & A6 == 1 & Closeup, STOCK ,
						  IF( ( DALDARA  == 8 ) & A7 == 1 & Closeup, STOCK ,
						  IF( ( DALDARA  == 9 ) & A8 == 1 & Closeup, STOCK ,
						  IF( ( DALDARA  == 10 ) & A9 == 1 & Closeup, STOCK ,
						  IF( ( DALDARA  == 11 ) & A10 == 1 & Closeup , STOCK ,
						  IF( ( DALDARA  == 12 ) & A11 == 1 & Closeup, STOCK ,
						  IF( ( DALDARA  == 13 ) & A12 == 1 & Closeup , STOCK ,
						  IF( ( DALDARA  == 14 ) & A13 == 1 & Closeup , STOCK ,
						  IF( ( DALDARA  == 15 ) & A14 == 1 & Closeup , STOCK ,
						  IF( ( DALDARA  == 16 ) & A15 == 1 & Closeup , STOCK ,
						  IF( ( DALDARA  == 17 ) & A16 == 1 & Closeup , STOCK ,
						  IF( ( DALDARA  == 18 ) & A17 == 1 & Closeup , STOCK ,
						  IF( ( DALDARA  == 19 ) & A18 == 1 & Closeup , STOCK ,
						  IF( ( DALDARA  == 20 ) & A19 == 1 & Closeup , STOCK ,
						  IF( ( DALDARA  == 21 ) & A20 == 1 & Closeup, STOCK , Double.NaN ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
		AA3.Name = "AA3";
		AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		// AA4 is the up-vote, down-close case and pairs with AA3 exactly as AA2 pairs with AA1.
		FormulaData AA4 = IF( ( DALDARA  == 1 ) & Total >= REF(Total,1) & CloseDn, STOCK ,
						  IF( ( DALDARA  == 2 ) & A1 == 1 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 3 ) & A2 == 1 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 4 ) & A3 == 1 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 5 ) & A4 == 1 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 6 ) & A5 == 1 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 7 ) & A6 == 1 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 8 ) & A7 == 1 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 9 ) & A8 == 1 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 10 ) & A9 == 1 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 11 ) & A10 == 1 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 12 ) & A11 == 1 & CloseDn, STOCK ,
						  IF( ( DALDARA  == 13 ) & A12 == 1 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 14 ) & A13 == 1 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 15 ) & A14 == 1 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 16 ) & A15 == 1 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 17 ) & A16 == 1 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 18 ) & A17 == 1 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 19 ) & A18 == 1 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 20 ) & A19 == 1 & CloseDn , STOCK ,
						  IF( ( DALDARA  == 21 ) & A20 == 1 & CloseDn, STOCK , Double.NaN ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
		AA4.Name = "AA4";
		AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// DALDARA 22 colours by where the close sits against the pivot band [PLmn, PLmx]. Below the
		// band is red, at or above the top is blue, inside (or on PLmn) is gold. A close exactly on
		// PLmn, below PLmx, is gold.
		FormulaData AA5 = IF( ( DALDARA  == 22) & CLOSE < PLmn & Closeup , STOCK , Double.NaN );
		AA5.Name = "AA5";
		AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		// With DD at 101 and DD1 at 99 the band runs from 99 to 101. A close of 98.5 goes to AA5
		// or AA6, a close of 101 to AA7 or AA8, and a close of 99 or 100 to AA9 or AA10.
		FormulaData AA6 = IF( ( DALDARA  == 22) & CLOSE < PLmn & CloseDn , STOCK , Double.NaN );
		AA6.Name = "AA6";
		AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		FormulaData AA7 = IF( ( DALDARA  == 22) & CLOSE >= PLmx & Closeup  , STOCK , Double.NaN );
		AA7.Name = "AA7";
		AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA8 = IF( ( DALDARA  == 22) & CLOSE >= PLmx & CloseDn , STOCK , Double.NaN );
		AA8.Name = "AA8";
		AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// When DD equals DD1, PLmn equals PLmx, so no close can satisfy both tests and the gold
		// zone is empty. Bars are then only red or blue.
		FormulaData AA9 = IF( ( DALDARA  == 22) & CLOSE>= PLmn & CLOSE < PLmx & Closeup , STOCK , Double.NaN );
		AA9.Name = "AA9";
		AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA10 = IF( ( DALDARA  == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn , STOCK , Double.NaN );
		AA10.Name = "AA10";
		AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		// DALDARA 23 uses the same three-zone rule as DALDARA 22, but against the band between Tenkan and
		// Kijun. A close exactly on MnTK, below MxTK, is gold.
		FormulaData AA11 = IF( ( DALDARA  == 23) & CLOSE < MnTK & Closeup  , STOCK , Double.NaN );
		AA11.Name = "AA11";
		AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		// With Tenkan at 105 and Kijun at 103, a close below 103 is red, a close of 105 or more is
		// blue, and a close from 103 up to just under 105 is gold.
		FormulaData AA12 = IF( ( DALDARA  == 23) & CLOSE < MnTK & CloseDn  , STOCK , Double.NaN );
		AA12.Name = "AA12";
		AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		FormulaData AA13 = IF( ( DALDARA  == 23) & CLOSE >= MxTK & Closeup   , STOCK , Double.NaN );
		AA13.Name = "AA13";
		AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA14 = IF( ( DALDARA  == 23) & CLOSE >= MxTK & CloseDn , STOCK , Double.NaN );
		AA14.Name = "AA14";
		AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// When Tenkan equals Kijun, MnTK equals MxTK, so the gold pair never fires and every bar
		// under DALDARA 23 is red or blue.
		FormulaData AA15 = IF( ( DALDARA  == 23) & CLOSE>= MnTK & CLOSE < MxTK & Closeup , STOCK , Double.NaN );
		AA15.Name = "AA15";
		AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA16 = IF( ( DALDARA  == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn , STOCK , Double.NaN );
		AA16.Name = "AA16";
		AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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



		 // Only these series are returned. MID, Base, TR, the filters, slopes, votes and Total are
		 // inputs to them.
		 return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FILLUpCT, FILLDnCT, FILLUpCL, FILLDnCL, FILLUpL, FILLDnL,
											DD, DD1, WD, FILLDN, FILLUP,AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
	}

		/// <summary>
		/// Reports the fixed display name for this formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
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
