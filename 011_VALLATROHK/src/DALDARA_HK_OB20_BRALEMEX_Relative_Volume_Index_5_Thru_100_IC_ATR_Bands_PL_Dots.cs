/*
 * Builds a chart overlay from the price and volume series that Run receives through the data
 * provider. The overlay has four parts: an envelope of bands at multiples of a smoothed ATR around
 * a 60-bar average of lagged typical price; Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines
 * with shaded clouds; short lagged typical-price lines with a fill; and bar colouring. The bar
 * colouring counts how many of twenty signed relative-volume windows are non-negative. The
 * constructor registers the dialog parameters that fill the public fields, and Run derives every
 * series from the data provider it stores first. DALDARA then picks which colouring rule can
 * produce non-NaN bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	// [Easy Wizard]
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		// [Easy Wizard] ... add params
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Window for the highest high and lowest low that form the Tenkan midpoint.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Used four ways: as the Kijun window, as the forward shift for both Senkou lines, doubled
		/// as the SenkouB window (26 gives 52 bars), and negated as the Chikou offset.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Chikou switch: 0 makes the Chikou series NaN on every bar, and any other value plots the
		/// shifted close.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Selects the bar colouring rule, from 0 to 23 in the dialog; see the comments above the
		/// AA series in Run.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Each AddParam call passes a name, a default, a lower and upper bound, and a type; the
		/// names differ in case from some of the fields they describe.
		/// </summary>
		public DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_5_Thru_100_IC_ATR_Bands_PL_Dots() : base()
		{
			// [Easy Wizard] ... add params to base so the dialog can show them.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.DOUBLE);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.DOUBLE);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.DOUBLE);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DOUBLE);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DOUBLE);
			// The default of 0 means Chikou is hidden until the user sets it to 1.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DOUBLE);
			// The default of 2 makes the colouring read A1, the 5-bar relative-volume window, out
			// of the box.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DOUBLE);
		}

		/// <summary>
		/// Name the chart shows for this formula; it differs from the class name.
		/// </summary>
		public override string LongName
		{
			get { return "Clouds"; }
		}

		public override string Description
		{
			get { return ""; }
		}

		/// <summary>
		/// Builds every series in one pass, declaring each input before the series that read it,
		/// and returns a package of the plotted series only. Helper series such as MID, MID50, TR,
		/// the B and A series and Total are computed but left out of the package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigns our DataProvider to BaseDataProvider
			// This has to be the first line in the overridden Run.
			DataProvider = DP;

			// Typical price (H+L+C)/3 averaged over BBN bars, then taken one bar back with REF, so
			// a bar's value never includes its own prices.
			FormulaData MID = REF(MA((H+L+C)/3,BBN),1);
			MID.Name="MID";
			MID.SetAttrs("Width3,ColorBlue");

			
		    // The band centre averages MID again over a fixed 60 bars, whatever BBN is set to.
		    FormulaData MID50 = MA(MID,60);
		    MID50.Name = "Base";

			// Multiplying by 1.00 leaves the 10-bar ATR values unchanged.
			FormulaData A = 1.00 * ATR(10);
			A.Name = "A";

			// The ATR is smoothed over 60 bars, and this smoothed value sets the band spacing.
			FormulaData TR = MA(A,60);
			TR.Name = "TR";


			// Bands sit at ±1.618, ±2.618, ±4.25 and ±6.85 times TR around MID50. For example,
			// with MID50 = 100 and TR = 2, the upper bands are 103.236, 105.236, 108.5 and 113.7,
			// and the lower bands mirror them at 96.764, 94.764, 91.5 and 86.3.
			FormulaData UB4 = MID50+6.85*TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			this.SETTEXTVISIBLE(UB4,false);


			FormulaData UB3 = MID50+4.25*TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			this.SETTEXTVISIBLE(UB3,false);

			FormulaData UB2 = MID50+2.618*TR;
		    UB2.Name = "UB2";
		    UB2.SetAttrs("width2,ColorGray");
			this.SETTEXTVISIBLE(UB2,false);


		    FormulaData UB1 = MID50+1.618*TR;
		    UB1.Name = "UB1";
		    UB1.SetAttrs("width2,ColorOrange");
			this.SETTEXTVISIBLE(UB1,false);


			// CEN copies MID50 so the "Cen" name and the blue width-3 style go on the plotted
			// centre line, while MID50 keeps the name "Base".
			FormulaData CEN = MID50.Clone();
		    CEN.Name = "Cen";
		    CEN.SetAttrs("Width3,ColorBlue");
			this.SETTEXTVISIBLE(CEN,false);

		    FormulaData LB1 = MID50-1.618*TR;
		    LB1.Name = "LB1";
		    LB1.SetAttrs("width2,ColorOrange");
	
			this.SETTEXTVISIBLE(LB1,false);


			FormulaData LB2 = MID50-2.618*TR;
			LB2.Name = "LB2";
		    LB2.SetAttrs("width2,ColorGray");
			this.SETTEXTVISIBLE(LB2,false);


		    FormulaData LB3 = MID50-4.25*TR;
		    LB3.Name = "LB3";
		    LB3.SetAttrs("width2,ColorOrange");
			this.SETTEXTVISIBLE(LB3,false);

   
			FormulaData LB4 =MID50-6.85*TR;
			LB4.Name = "LB4";
		    LB4.SetAttrs("width2,ColorGray");
			this.SETTEXTVISIBLE(LB4,false);

		  
			// Midpoint of the range over TENKANPERIOD bars. For example, a highest high of 110 and
			// a lowest low of 90 give 100; KIJUN applies the same rule over KIJUNPERIOD bars.
			FormulaData TENKAN = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
			TENKAN.Name = "Tenkan";
			TENKAN.SetAttrs("ColorCyan");
	
			FormulaData KIJUN = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
			KIJUN.Name = "Kijun";
			KIJUN.SetAttrs("ColorMagenta");


			// When CHIKOU_PLT is 0 every bar is NaN. Otherwise REF takes a negative offset, so the
			// close is shifted by KIJUNPERIOD bars in the opposite direction from the other REF
			// calls.
			FormulaData CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C,-KIJUNPERIOD));
			CHIKOU.Name = "Chikou";
			CHIKOU.SetAttrs("ColorBlack");

			// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They bound
			// Fill1 and Fill2 and set the three zones for DALDARA 23.
			FormulaData MnTK = MIN(TENKAN,KIJUN);
			MnTK.Name = "MnTK";

			FormulaData MxTK = MAX(TENKAN,KIJUN);
			MxTK.Name = "MxTK";

			FormulaData BLTK = (TENKAN >= KIJUN);
			BLTK.Name = "BLTK";

			FormulaData BRTK = (TENKAN < KIJUN);
			BRTK.Name = "BRTK";



			// Average of Tenkan and Kijun, shifted by KIJUNPERIOD bars like SenkouB.
			FormulaData SenkouA = REF((TENKAN +KIJUN)/2,KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			// Range midpoint over twice KIJUNPERIOD bars, shifted by the same KIJUNPERIOD as
			// SenkouA so both cloud edges line up.
			FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			// MnSAB and MxSAB are the cloud bottom and top, used by Fill1 and Fill2.
			FormulaData MnSAB = MIN(SenkouA,SenkouB);
			MnSAB.Name = "MnSAB";

			FormulaData MxSAB = MAX(SenkouA,SenkouB);
			MxSAB.Name = "MxSAB";

			FormulaData BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";

			FormulaData BRSAB = (SenkouA <SenkouB);
			BRSAB.Name = "BRSAB";

			// Fill1 shades from the lower of Tenkan and Kijun down to the cloud top only when both
			// lines are above the cloud. Fill2 shades when both lines are below the cloud bottom.
			// When Tenkan and Kijun straddle a cloud edge, neither fill applies.
			FormulaData Fill1 = FILLRGN((MnTK > MxSAB),MnTK,MxSAB);
			Fill1.SetAttrs("Brush#307FFF00");
	
			FormulaData Fill2 = FILLRGN((MxTK < MnSAB),MxTK,MnSAB);
			Fill2.SetAttrs("Brush#30F4A460");
			// Fill3 and Fill4 colour the cloud by which Senkou line is higher. When the two are
			// equal, neither condition holds and that bar is left unshaded; Fill5 and Fill6 treat
			// Tenkan and Kijun the same way.
			FormulaData Fill3 = FILLRGN((SenkouA >SenkouB),SenkouA,SenkouB);
			Fill3.SetAttrs("Brush#300000FF");
			FormulaData Fill4 = FILLRGN((SenkouB > SenkouA),SenkouA,SenkouB);
			Fill4.SetAttrs("Brush#30FF0000");
			FormulaData Fill5 = FILLRGN((TENKAN > KIJUN),TENKAN,KIJUN);
			Fill5.SetAttrs("Brush#3500FFFF");
			FormulaData Fill6 = FILLRGN((KIJUN > TENKAN),TENKAN,KIJUN);
			Fill6.SetAttrs("Brush#30FF00FF");


			// Hides the value labels of the Ichimoku lines, as SETTEXTVISIBLE does for the bands
			// above.
			this.SETTEXTVISIBLE(TENKAN,false);
			this.SETTEXTVISIBLE(KIJUN,false);
			this.SETTEXTVISIBLE(CHIKOU,false);
			this.SETTEXTVISIBLE(SenkouA,false);
			this.SETTEXTVISIBLE(SenkouB,false);

			// DD is a 3-bar typical-price average taken one bar back, and DD1 is DD one bar
			// further back. WD applies the same lag to a 15-bar average.
			FormulaData DD = REF(MA((H+L+C)/3,3),1);
			DD.Name="DD";
			DD.SetAttrs("Width2,ColorDarkGreen");

			FormulaData DD1 = REF(DD,1);
			DD1.Name="DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");

			FormulaData WD = REF(MA((H+L+C)/3,15),1);
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");

			// PLmx and PLmn are the upper and lower of DD and DD1, the two edges that define the
			// zones for DALDARA 22.
			FormulaData PLmx = MAX(DD,DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD,DD1);
			PLmn.Name = "PLmn";

			this.SETTEXTVISIBLE(DD,false);
			this.SETTEXTVISIBLE(DD1,false);
			this.SETTEXTVISIBLE(WD,false);


			// FillA shades the gap while DD is rising and FillB while it is falling; bars where DD
			// equals DD1 get no fill.
			FormulaData FillA = FILLRGN((DD>DD1),DD,DD1);
			FillA.SetAttrs("Brush#5000FF00");
			
			FormulaData FillB = FILLRGN((DD<DD1),DD,DD1);
			FillB.SetAttrs("Brush#80008000");


			// Each bar gets a sign: +1 if the close is above the close 5 bars back, otherwise -1,
			// so an unchanged close counts as -1. The sign is multiplied by volume over its 5-bar
			// average and the result is averaged over 5 bars. For example, a rising close with
			// volume 1500 against an average of 1000 contributes 1.5. B2 to B20 repeat this with n
			// from 10 to 100 in steps of 5, using n for the lookback, the volume average and the
			// smoothing alike.
			FormulaData B1 = MA(IF(C > REF(C,5),1,-1)*(V/MA(V,5)),5);
			B1.Name = "B1";

			FormulaData B2 = MA(IF(C > REF(C,10),1,-1)*(V/MA(V,10)),10);

			B2.Name = "B2";

			FormulaData B3 = MA(IF(C > REF(C,15),1,-1)*(V/MA(V,15)),15);
			B3.Name = "B3";


			FormulaData B4 = MA(IF(C > REF(C,20),1,-1)*(V/MA(V,20)),20);
			B4.Name = "B4";


			FormulaData B5 = MA(IF(C > REF(C,25),1,-1)*(V/MA(V,25)),25);
			B5.Name = "B5";


			FormulaData B6 = MA(IF(C > REF(C,30),1,-1)*(V/MA(V,30)),30);
			B6.Name = "B6";


			FormulaData B7 = MA(IF(C > REF(C,35),1,-1)*(V/MA(V,35)),35);
			B7.Name = "B7";


			FormulaData B8 = MA(IF(C > REF(C,40),1,-1)*(V/MA(V,40)),40);
			B8.Name = "B8";


			FormulaData B9 = MA(IF(C > REF(C,45),1,-1)*(V/MA(V,45)),45);
			B9.Name = "B9";



			FormulaData B10 = MA(IF(C > REF(C,50),1,-1)*(V/MA(V,50)),50);
			B10.Name = "B10";


			FormulaData B11 = MA(IF(C > REF(C,55),1,-1)*(V/MA(V,55)),55);
			B11.Name = "B11";



			FormulaData B12 = MA(IF(C > REF(C,60),1,-1)*(V/MA(V,60)),60);
			B12.Name = "B12";

			FormulaData B13 = MA(IF(C > REF(C,65),1,-1)*(V/MA(V,65)),65);
			B13.Name = "B13";


			FormulaData B14 = MA(IF(C > REF(C,70),1,-1)*(V/MA(V,70)),70);
			B14.Name = "B14";


			FormulaData B15 = MA(IF(C > REF(C,75),1,-1)*(V/MA(V,75)),75);
			B15.Name = "B15";


			FormulaData B16 = MA(IF(C > REF(C,80),1,-1)*(V/MA(V,80)),80);
			B16.Name = "B16";


			FormulaData B17 = MA(IF(C > REF(C,85),1,-1)*(V/MA(V,85)),85);
			B17.Name = "B17";


			FormulaData B18 = MA(IF(C > REF(C,90),1,-1)*(V/MA(V,90)),90);
			B18.Name = "B18";


			FormulaData B19 = MA(IF(C > REF(C,95),1,-1)*(V/MA(V,95)),95);
			B19.Name = "B19";


			FormulaData B20 = MA(IF(C > REF(C,100),1,-1)*(V/MA(V,100)),100);
			B20.Name = "B20";

			// A1 to A20 turn each window into a vote: 1 when the smoothed relative volume is zero
			// or above, 0 when it is negative.
			FormulaData A1 = IF( B1>=0,1,0);
			A1.Name = "A1";

			FormulaData A2 = IF( B2>=0,1,0);
			A2.Name = "A2";

			FormulaData A3 = IF( B3>=0,1,0);
			A3.Name = "A3";

			FormulaData A4 = IF( B4>=0,1,0);
			A4.Name = "A4";

			FormulaData A5 = IF( B5>=0,1,0);
			A5.Name = "A5";

			FormulaData A6 = IF( B6>=0,1,0);
			A6.Name = "A6";

			FormulaData A7 = IF( B7>=0,1,0);
			A7.Name = "A7";

			FormulaData A8 = IF( B8>=0,1,0);
			A8.Name = "A8";

			FormulaData A9 = IF( B9>=0,1,0);
			A9.Name = "A9";

			FormulaData A10 = IF( B10>=0,1,0);
			A10.Name = "A10";

			FormulaData A11 = IF( B11>=0,1,0);
			A11.Name = "A11";

			FormulaData A12 = IF( B12>=0,1,0);
			A12.Name = "A12";

			FormulaData A13 = IF( B13>=0,1,0);
			A13.Name = "A13";

			FormulaData A14 = IF( B14>=0,1,0);
			A14.Name = "A14";

			FormulaData A15 = IF( B15>=0,1,0);
			A15.Name = "A15";

			FormulaData A16 = IF( B16>=0,1,0);
			A16.Name = "A16";

			FormulaData A17 = IF( B17>=0,1,0);
			A17.Name = "A17";

			FormulaData A18 = IF( B18>=0,1,0);
			A18.Name = "A18";

			FormulaData A19 = IF( B19>=0,1,0);
			A19.Name = "A19";

			FormulaData A20 = IF( B20>=0,1,0);
			A20.Name = "A20";


			// Counts the non-negative windows, so Total ranges from 0 to 20. For example, if 13 of
			// the 20 windows vote 1, Total is 13; DALDARA 1 compares this count with the previous
			// bar's.
			FormulaData Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20);
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			FormulaData TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// A close equal to the previous one counts as up, so Closeup and CloseDn split the
			// bars with no overlap. Every colour rule pairs one of them with its price test.
			FormulaData Closeup = (CLOSE >= REF(CLOSE,1));
			Closeup.Name = "Closeup";

			FormulaData CloseDn = (CLOSE < REF(CLOSE,1));
			CloseDn.Name = "CloseDn";



			// DALDARA picks the colouring rule. 1 compares Total with its previous value, 2 to 21 use
			// A1 to A20 (DALDARA k reads A(k-1)), 22 uses the pivot lines and 23 uses TENKAN/KIJUN.
			// Only one branch can match, so each bar gets at most one colour series. DALDARA 0, or any
			// value above 23, leaves every AA series NaN and the bars uncoloured.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));

			AA1.Name = "AA1";
			// Up-close bars in each colour pair get a white brush and down-close bars a filled
			// brush, with the outline colour shared between the two.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// Same per-DALDARA tests as AA1, restricted to down closes.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));

			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// AA3 and AA4 use the opposite test of AA1 and AA2 (>= against <, and ==1 against
			// ==0), so together the four cover every bar for DALDARA 1 to 21.
			FormulaData AA3 = IF(DALDARA == 1 & Total >=  REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));

			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");



			// Pairs with AA3 for down closes, filled blue.
			FormulaData AA4 = IF(DALDARA == 1 & Total >=  REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));

			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


			// For DALDARA 22 a close exactly on PLmn, below PLmx, is gold. The same holds for DALDARA
			// 23 when the close equals MnTK.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			// DALDARA 22 red zone: the close is strictly below both lagged pivot values. AA5
			// handles up closes and AA6 handles down closes.
			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


			// DALDARA 22 blue zone: the close is at or above the higher pivot value, so a close
			// exactly on PLmx falls here and not in gold.
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");



			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");




			// When PLmn equals PLmx, only the red and blue zones can apply.
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


			// DALDARA 23 red zone: the close is below both Tenkan and Kijun.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");



			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");



			// DALDARA 23 blue zone: the close is at or above the higher of Tenkan and Kijun. For
			// example, with Tenkan 101 and Kijun 99, a close of 101 is blue, 100 is gold and 98.5
			// is red.
			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");



			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");



			// Gold band between MnTK and MxTK; it is empty on bars where Tenkan equals Kijun.
			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Hides the value labels of all sixteen colouring series, which are returned last in
			// the package after the bands, Ichimoku lines, fills and pivot lines.
			SETTEXTVISIBLE(AA1,false);
			SETTEXTVISIBLE(AA2,false);
			SETTEXTVISIBLE(AA3,false);
			SETTEXTVISIBLE(AA4,false);
			SETTEXTVISIBLE(AA5,false);
			SETTEXTVISIBLE(AA6,false);
			SETTEXTVISIBLE(AA7,false);
			SETTEXTVISIBLE(AA8,false);
			SETTEXTVISIBLE(AA9,false);
			SETTEXTVISIBLE(AA10,false);
			SETTEXTVISIBLE(AA11,false);
			SETTEXTVISIBLE(AA12,false);
			SETTEXTVISIBLE(AA13,false);
			SETTEXTVISIBLE(AA14,false);
			SETTEXTVISIBLE(AA15,false);
			SETTEXTVISIBLE(AA16,false);

			/////////////////////////////////////////////////
			// Return result
			/////////////////////////////////////////////////

			return new FormulaPackage(new FormulaData[] {UB4,UB3,UB2,UB1,CEN,LB1,LB2,LB3,LB4,TENKAN,KIJUN,CHIKOU,
											SenkouA,SenkouB,Fill1,Fill2,Fill3,Fill4,Fill5,Fill6,DD,DD1,WD,FillA,FillB,
											AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},
											"");
		}
	}
}
