/*
 * Builds one chart study from price series: ATR-scaled bands around a smoothed typical-price line,
 * Tenkan/Kijun lines with a shifted cloud, short lagged typical-price lines, and twenty Vortex
 * windows whose signs vote on bar colour. Run first points the formula at the data provider, then
 * derives every series top to bottom, each block reading only series built above it. DALDARA
 * decides which of the sixteen colour series may hold STOCK on a bar, and at most one of them does
 * so on any bar. Run returns the bands, lines, fill regions and colour series together in one
 * package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Chart study drawing ATR bands around a lagged typical-price average, a Tenkan/Kijun cloud,
	/// short pivot lines and bar colouring chosen by DALDARA.
	/// </summary>
	[UserCategory("HK")]
    public class DALDARA_HK_OB20_Vortex_Osc_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase 
    {
		/// <summary>
		/// Window of the typical-price average behind MID; the constructor allows 10 to 100 with a
		/// default of 60. The 60-bar averages for Base and TR are fixed and do not follow it.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Lookback for Tenkan's highest high and lowest low, default 9.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Used three ways: Kijun's high/low lookback, the bar shift applied to both Senkou spans
		/// and to Chikou, and, doubled, SenkouB's lookback (52 with the default 26).
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Only 0 suppresses Chikou by making every value NaN; any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// DALDARA picks the bar-colouring mode: 1 compares Total with the prior bar, 2 through 21 use
		/// A1 through A20, 22 uses the PL lines and 23 uses Tenkan and Kijun. Any other value
		/// leaves every colour series NaN, so no bar is recoloured.
		/// </summary>
		public double DALDARA;
		
        /// <summary>
        /// Each AddParam gives a name, a default, a minimum and a maximum. The defaults are BBN 60,
        /// the Tenkan and Kijun periods 9 and 26, and DALDARA 2.
        /// </summary>
        public DALDARA_HK_OB20_Vortex_Osc_3_Thru_60_IC_ATR_Bands_PL_Dots() 
		{
			AddParam("BBN", "60", "10", "100", "");
			AddParam("P1", "1", ".8", "3", "");
			AddParam("P2", "2", "1.8", "4", "");
			AddParam("TenkanPeriod", "9", "0", "100", "");
			AddParam("KijunPeriod", "26", "0", "100", "");
			// The 0 to 1 range makes Chikou_Plt a switch, and Run only tests it for equality with
			// 0.
			AddParam("Chikou_Plt", "0", "0", "1", "");
			// DALDARA allows 0 to 23; 0 matches no branch in Run, so it turns bar colouring off.
			AddParam("DALDARA", "2", "0", "23", "");
		}
		
        /// <summary>
        /// Builds every series in one pass over the data provider. Later blocks read earlier ones
        /// (for example DALDARA 22 reads PLmn and PLmx, and DALDARA 23 reads MnTK and MxTK), so a block
        /// must not be moved above the series it reads.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) 
		{
			//---------------------------------------ATR LOG BANDS
			this.DataProvider = DP;
			// H, L and C read the provider assigned just above, so that assignment has to stay
			// first. MID is the prior bar's BBN-bar mean of (H+L+C)/3; the REF by 1 keeps the
			// current bar out of its own average.
			FormulaData  MID = (REF(MA((H+L+C)/3,BBN),1));
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			
			// Smooths MID again over a fixed 60 bars; every band is an offset from this centre.
			FormulaData  Base = (MA(MID,60));
			Base.Name = "Base";
			
			// Ten-bar ATR; the factor of 1 leaves it unchanged.
			FormulaData A = (1*ATR(10));
			A.Name = "A";
			
			// Sixty-bar mean of A, the unit that the band multipliers scale.
			FormulaData TR = (MA(A,60));
			TR.Name = "TR";
			
			// Bands sit symmetrically at plus and minus 1.618, 2.618, 4.25 and 6.85 times TR
			// around Base. With Base 100 and TR 2: UB1 103.236, UB2 105.236, UB3 108.5 and UB4
			// 113.7, while LB1 through LB4 mirror them at 96.764, 94.764, 91.5 and 86.3.
			FormulaData  UB4 = Base + (6.85*TR);
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4,false);
			
			FormulaData  UB3 = Base + (4.25*TR);
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3,false);
			
			FormulaData  UB2 = Base + (2.618*TR);
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2,false);
			
			FormulaData  UB1 = Base+ (1.618*TR);
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1,false);
			
			// Draws the Base values as the band centre line, because Base itself is not in the
			// returned package.
			FormulaData  Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen,false);
			
			FormulaData  LB1 = Base-(1.618*TR);
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1,false);
			
			FormulaData  LB2 = Base-(2.618*TR);
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2,false);
			
			FormulaData  LB3 = Base-(4.25*TR);
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3,false);
			
			FormulaData  LB4 = Base - (6.85*TR);
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4,false);
			
			//---------------------------------------IC BANDS
			FormulaData  Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;
			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars: a
			// 9-bar high of 110 and low of 100 give 105.
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			
			// Same midpoint rule over KIJUNPERIOD bars, 26 by default.
			FormulaData  Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			
			// With CHIKOU_PLT 0 every bar is NaN and nothing is drawn. Otherwise it is the close
			// read with a shift of minus KIJUNPERIOD, the reverse direction of the positive shift
			// used on the Senkou spans.
			FormulaData  Chikou=IF(CHIKOU_PLT==0, NaN, REF(C,- KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			
			// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; the cloud
			// fills and DALDARA 23 read them.
			FormulaData  MnTK = MIN(Tenkan,Kijun);
			MnTK.Name = "MnTK";
			
			FormulaData  MxTK = MAX(Tenkan,Kijun);
			MxTK.Name = "MxTK";
			
			// BLTK and BRTK are complementary, and a bar where Tenkan equals Kijun counts toward
			// BLTK.
			FormulaData  BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			
			FormulaData  BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			
			// Midpoint of Tenkan and Kijun taken KIJUNPERIOD bars back; with Tenkan 105 and Kijun
			// 103 that bar's value of 104 appears 26 bars later under the default.
			FormulaData  SenkouA = REF((Tenkan + Kijun)/2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			
			// Midpoint of the high/low range over twice KIJUNPERIOD bars, shifted by the same
			// KIJUNPERIOD as SenkouA so that both spans line up.
			FormulaData  SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			
			// MnSAB and MxSAB are the lower and upper span on each bar, the cloud's edges for the
			// fills below.
			FormulaData  MnSAB = MIN(SenkouA,SenkouB);
			MnSAB.Name = "MnSAB";
			
			FormulaData  MxSAB = MAX(SenkouA,SenkouB);
			MxSAB.Name = "MxSAB";
			
			FormulaData  BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			
			FormulaData  BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";
			
			// Shades from MnTK down to MxSAB only while the lower of Tenkan and Kijun sits above
			// the higher span, so both lines clear the cloud on top. Example: Tenkan 105, Kijun
			// 103 and spans 100 and 101 give 103 > 101, so the band from 101 to 103 is filled.
			FormulaData  RGNCL_UP = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			RGNCL_UP.SetAttrs("Brush#307FFF00");
			
			// Mirror case: fills from MxTK up to MnSAB while both lines sit below the whole cloud.
			// A bar where either line is inside the cloud gets neither fill.
			FormulaData  RGNCL_DN = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			RGNCL_DN.SetAttrs("Brush#30F4A460");
			
			// The two cloud fills share the same bounds and differ only in which span is higher;
			// when SenkouA equals SenkouB neither condition holds and no fill is drawn.
			FormulaData  RGNKUMO_UP = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			RGNKUMO_UP.SetAttrs("Brush#300000FF");
			
			FormulaData  RGNKUMO_DN =FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			RGNKUMO_DN.SetAttrs("Brush#30FF0000");
			
			// Same split for the Tenkan/Kijun gap: the strict comparisons leave a bar with equal
			// lines unfilled, even though BLTK counts that bar.
			FormulaData  RGNTK_UP = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			RGNTK_UP.SetAttrs("Brush#3500FFFF");
			
			FormulaData  RGNTK_DN = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			RGNTK_DN.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,false);
			
			SETTEXTVISIBLE(Kijun,false);
			
			SETTEXTVISIBLE(Chikou,false);
			
			SETTEXTVISIBLE(SenkouA,false);
			
			SETTEXTVISIBLE(SenkouB,false);
			
			//---------------------------------------PL BANDS
			FormulaData  DD = REF(MA((H+L+C)/3,3),1);
			// DD is the prior bar's 3-bar mean of typical price, and DD1 is DD one bar further
			// back, so comparing them shows whether that lagged average rose. Typical prices 10,
			// 11, 12 and 13 on four bars give DD 12 and DD1 11 on the next bar.
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			
			FormulaData  DD1 = REF(DD,1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			
			// Same lag with a 15-bar window; it is only drawn and plays no part in colouring.
			FormulaData  WD = REF(MA((H+L+C)/3,15),1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			
			// PLmx and PLmn order DD and DD1 on each bar, giving 12 and 11 in the example above;
			// DALDARA 22 uses them as zone bounds.
			FormulaData  PLmx = MAX(DD,DD1);
			PLmx.Name = "PLmx";
			
			FormulaData  PLmn = MIN(DD,DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			
			// Fills between DD and DD1 with one brush when DD rose and another when it fell; equal
			// values get no fill.
			FormulaData  RGNPL_UP = FILLRGN(DD > DD1, DD, DD1);
			RGNPL_UP.SetAttrs("Brush#5000FF00"); // lime
			
			FormulaData  RGNPL_DN = FILLRGN(DD < DD1, DD, DD1);
			RGNPL_DN.SetAttrs("Brush#80008000"); // green
			
			//---------------------------------------VORTEX OSCILLATOR
			FormulaData  trSum1=SUM(ATR(1),3);
			// Each of the twenty blocks repeats one recipe over a window of 3k bars for k from 1
			// to 20 (3, 6, up to 60). trSum sums the one-bar ATR over the window. VtxP sums the
			// absolute value of high minus prior low, and VtxM sums the absolute value of low
			// minus prior high, each divided by trSum. OST is VtxP minus VtxM.
			trSum1.Name = "trSum1";
			// The IF returns 0 when trSum is 0, which avoids dividing by zero over a window with
			// no range; both parts are then 0 and OST is 0. Over 3 bars, up moves summing 6, down
			// moves summing 3 and a trSum of 9 give VtxP 0.667, VtxM 0.333 and OST 0.333.
			FormulaData  VtxP1 = IF(trSum1==0,0,SUM(ABS(HIGH - REF(LOW,1)),3)/ trSum1);
			VtxP1.Name = "VtxP1";
			VtxP1.SetAttrs("ColorGreen");
			FormulaData  VtxM1 = IF(trSum1==0,0,SUM(ABS(LOW - REF(HIGH,1)),3)/ trSum1);
			VtxM1.Name = "VtxM1";
			VtxM1.SetAttrs("ColorRed");
			FormulaData  OST1=VtxP1-VtxM1;
			OST1.Name = "OST1";
			OST1.SetAttrs("Colorstick");
			
			// From here on only the window changes. Keep one window across trSum, VtxP and VtxM
			// within a block, or the ratio divides sums taken over different spans.
			FormulaData  trSum2=SUM(ATR(1),6);
			trSum2.Name = "trSum2";
			FormulaData  VtxP2 = IF(trSum2==0,0,SUM(ABS(HIGH - REF(LOW,1)),6)/ trSum2);
			VtxP2.Name = "VtxP2";
			VtxP2.SetAttrs("ColorGreen");
			FormulaData  VtxM2 = IF(trSum2==0,0,SUM(ABS(LOW - REF(HIGH,1)),6)/ trSum2);
			VtxM2.Name = "VtxM2";
			VtxM2.SetAttrs("ColorRed");
			FormulaData  OST2=VtxP2-VtxM2;
			OST2.Name = "OST2";
			OST2.SetAttrs("Colorstick");
			
			FormulaData  trSum3=SUM(ATR(1),9);
			trSum3.Name = "trSum3";
			FormulaData  VtxP3 = IF(trSum3==0,0,SUM(ABS(HIGH - REF(LOW,1)),9)/ trSum3);
			VtxP3.Name = "VtxP3";
			VtxP3.SetAttrs("ColorGreen");
			FormulaData  VtxM3 = IF(trSum3==0,0,SUM(ABS(LOW - REF(HIGH,1)),9)/ trSum3);
			VtxM3.Name ="VtxM3";
			VtxM3.SetAttrs("ColorRed");
			FormulaData  OST3=VtxP3-VtxM3;
			OST3.Name = "OST3";
			OST3.SetAttrs("Colorstick");
			
			FormulaData  trSum4=SUM(ATR(1),12);
			trSum4.Name = "trSum4";
			FormulaData  VtxP4 = IF(trSum4==0, 0, SUM(ABS(HIGH - REF(LOW,1)),12)/ trSum4);
			VtxP4.Name = "VtxP4";
			VtxP4.SetAttrs("ColorGreen");
			FormulaData  VtxM4 = IF(trSum4==0, 0, SUM(ABS(LOW - REF(HIGH,1)),12)/ trSum4);
			VtxM4.Name = "VtxM4";
			VtxM4.SetAttrs("ColorRed");
			FormulaData  OST4=VtxP4-VtxM4;
			OST4.Name = "OST4";
			OST4.SetAttrs("Colorstick");
			
			FormulaData  trSum5=SUM(ATR(1),15);
			trSum5.Name = "trSum5";
			FormulaData  VtxP5 = IF(trSum5==0,0,SUM(ABS(HIGH - REF(LOW,1)),15)/ trSum5);
			VtxP5.Name = "VtxP5";
			VtxP5.SetAttrs("ColorGreen");
			FormulaData  VtxM5 = IF(trSum5==0,0,SUM(ABS(LOW - REF(HIGH,1)),15)/ trSum5);
			VtxM5.Name= "VtxM5";
			VtxM5.SetAttrs("ColorRed");
			FormulaData  OST5=VtxP5-VtxM5;
			OST5.Name = "OST5";
			OST5.SetAttrs("Colorstick");
			
			FormulaData  trSum6=SUM(ATR(1),18);
			trSum6.Name = "trSum6";
			FormulaData  VtxP6 = IF(trSum6==0,0, SUM(ABS(HIGH - REF(LOW,1)),18)/ trSum6);
			VtxP6.Name = "VtxP6";
			VtxP6.SetAttrs("ColorGreen");
			FormulaData  VtxM6 = IF(trSum6==0, 0, SUM(ABS(LOW - REF(HIGH,1)),18)/ trSum6);
			VtxM6.Name = "VtxM6";
			VtxM6.SetAttrs("ColorRed");
			FormulaData  OST6=VtxP6-VtxM6;
			OST6.Name = "OST6";
			OST6.SetAttrs("Colorstick");
			
			FormulaData  trSum7=SUM(ATR(1),21);
			trSum7.Name = "trSum7";
			FormulaData  VtxP7 = IF(trSum7==0, 0, SUM(ABS(HIGH - REF(LOW,1)),21)/ trSum7);
			VtxP7.Name = "VtxP7";
			VtxP7.SetAttrs("ColorGreen");
			FormulaData  VtxM7 = IF(trSum7==0, 0, SUM(ABS(LOW - REF(HIGH,1)),21)/ trSum7);
			VtxM7.Name = "VtxM7";
			VtxM7.SetAttrs("ColorRed");
			FormulaData  OST7=VtxP7-VtxM7;
			OST7.Name = "OST7";
			OST7.SetAttrs("Colorstick");
			
			FormulaData  trSum8=SUM(ATR(1),24);
			trSum8.Name = "trSum8";
			FormulaData  VtxP8 = IF(trSum8==0, 0, SUM(ABS(HIGH - REF(LOW,1)),24)/ trSum8);
			VtxP8.Name = "VtxP8";
			VtxP8.SetAttrs("ColorGreen");
			FormulaData  VtxM8 = IF(trSum8==0, 0, SUM(ABS(LOW - REF(HIGH,1)),24)/ trSum8);
			VtxM8.Name = "VtxM8";
			VtxM8.SetAttrs("ColorRed");
			FormulaData  OST8 = VtxP8-VtxM8;
			OST8.Name = "OST8";
			OST8.SetAttrs("Colorstick");
			
			FormulaData  trSum9=SUM(ATR(1),27);
			trSum9.Name = "trSum9";
			FormulaData  VtxP9 = IF(trSum9==0, 0, SUM(ABS(HIGH - REF(LOW,1)),27)/ trSum9);
			VtxP9.Name = "VtxP9";
			VtxP9.SetAttrs("ColorGreen");
			FormulaData  VtxM9 = IF(trSum9==0, 0, SUM(ABS(LOW - REF(HIGH,1)),27)/ trSum9);
			VtxM9.Name =  "VtxM9";
			VtxM9.SetAttrs("ColorRed");
			FormulaData  OST9=VtxP9-VtxM9;
			OST9.Name = "OST9";
			OST9.SetAttrs("Colorstick");
			
			FormulaData  trSum10=SUM(ATR(1),30);
			trSum10.Name = "trSum10";
			FormulaData  VtxP10 = IF(trSum10==0, 0, SUM(ABS(HIGH - REF(LOW,1)),30)/ trSum10);
			VtxP10.Name =  "VtxP10";
			VtxP10.SetAttrs("ColorGreen");
			FormulaData  VtxM10 = IF(trSum10==0, 0, SUM(ABS(LOW - REF(HIGH,1)),30)/ trSum10);
			VtxM10.Name = "VtxM10";
			VtxM10.SetAttrs("ColorRed");
			FormulaData  OST10=VtxP10-VtxM10;
			OST10.Name = "OST10";
			OST10.SetAttrs("Colorstick");
			
			FormulaData  trSum11=SUM(ATR(1),33);
			trSum11.Name = "trSum11";
			FormulaData  VtxP11 = IF(trSum11==0,0,SUM(ABS(HIGH - REF(LOW,1)),33)/ trSum11);
			VtxP11.Name =  "VtxP11";
			VtxP11.SetAttrs("ColorGreen");
			FormulaData  VtxM11 = IF(trSum11==0,0,SUM(ABS(LOW - REF(HIGH,1)),33)/ trSum11);
			VtxM11.Name = "VtxM11";
			VtxM11.SetAttrs("ColorRed");
			FormulaData  OST11=VtxP11-VtxM11;
			OST11.Name = "OST11";
			OST11.SetAttrs("Colorstick");
			
			FormulaData  trSum12=SUM(ATR(1),36);
			trSum12.Name = "trSum12";
			FormulaData  VtxP12 = IF(trSum12==0, 0, SUM(ABS(HIGH - REF(LOW,1)),36)/ trSum12);
			VtxP12.Name =  "VtxP12";
			VtxP12.SetAttrs("ColorGreen");
			FormulaData  VtxM12 = IF(trSum12==0,0,SUM(ABS(LOW - REF(HIGH,1)),36)/ trSum12);
			VtxM12.Name = "VtxM12";
			VtxM12.SetAttrs("ColorRed");
			FormulaData  OST12=VtxP12-VtxM12;
			OST12.Name = "OST12";
			OST12.SetAttrs("Colorstick");
			
			FormulaData  trSum13=SUM(ATR(1),39);
			trSum13.Name = "trSum13";
			FormulaData  VtxP13 = IF(trSum13==0,0, SUM(ABS(HIGH - REF(LOW,1)),39)/ trSum13);
			VtxP13.Name = "VtxP13";
			VtxP13.SetAttrs("ColorGreen");
			FormulaData  VtxM13 = IF(trSum13==0, 0, SUM(ABS(LOW - REF(HIGH,1)),39)/ trSum13);
			VtxM13.Name = "VtxM13";
			VtxM13.SetAttrs("ColorRed");
			FormulaData  OST13=VtxP13-VtxM13;
			OST13.Name = "OST13";
			OST13.SetAttrs("Colorstick");
			
			FormulaData  trSum14=SUM(ATR(1),42);
			trSum14.Name = "trSum14";
			FormulaData  VtxP14 = IF(trSum14==0,0,SUM(ABS(HIGH - REF(LOW,1)),42)/ trSum14);
			VtxP14.Name = "VtxP14";
			VtxP14.SetAttrs("ColorGreen");
			FormulaData  VtxM14 = IF(trSum14==0,0,SUM(ABS(LOW - REF(HIGH,1)),42)/ trSum14);
			VtxM14.Name = "VtxM14";
			VtxM14.SetAttrs("ColorRed");
			FormulaData  OST14=VtxP14-VtxM14;
			OST14.Name =  "OST14";
			OST14.SetAttrs("Colorstick");
			
			FormulaData  trSum15=SUM(ATR(1),45);
			trSum15.Name = "trSum15";
			FormulaData  VtxP15 = IF(trSum15==0,0,SUM(ABS(HIGH - REF(LOW,1)),45)/ trSum15);
			VtxP15.Name = "VtxP15";
			VtxP15.SetAttrs("ColorGreen");
			FormulaData  VtxM15 = IF(trSum15==0,0,SUM(ABS(LOW - REF(HIGH,1)),45)/ trSum15);
			VtxM15.Name = "VtxM15";
			VtxM15.SetAttrs("ColorRed");
			FormulaData  OST15=VtxP15-VtxM15;
			OST15.Name = "OST15";
			OST15.SetAttrs("Colorstick");
			
			FormulaData  trSum16=SUM(ATR(1),48);
			trSum16.Name = "trSum16";
			FormulaData  VtxP16 = IF(trSum16==0, 0, SUM(ABS(HIGH - REF(LOW,1)),48)/ trSum16);
			VtxP16.Name = "VtxP16";
			VtxP16.SetAttrs("ColorGreen");
			FormulaData  VtxM16 = IF(trSum16==0, 0, SUM(ABS(LOW - REF(HIGH,1)),48)/ trSum16);
			VtxM16.Name = "VtxM16";
			VtxM16.SetAttrs("ColorRed");
			FormulaData  OST16=VtxP16-VtxM16;
			OST16.Name = "OST16";
			OST16.SetAttrs("Colorstick");
			
			FormulaData  trSum17=SUM(ATR(1),51);
			trSum17.Name = "trSum17";
			FormulaData  VtxP17 = IF(trSum17==0,0, SUM(ABS(HIGH - REF(LOW,1)),51)/ trSum17);
			VtxP17.Name = "VtxP17";
			VtxP17.SetAttrs("ColorGreen");
			FormulaData  VtxM17 = IF(trSum17==0,0, SUM(ABS(LOW - REF(HIGH,1)),51)/ trSum17);
			VtxM17.Name = "VtxM17";
			VtxM17.SetAttrs("ColorRed");
			FormulaData  OST17=VtxP17-VtxM17;
			OST17.Name = "OST17";
			OST17.SetAttrs("Colorstick");
			
			FormulaData  trSum18=SUM(ATR(1),54);
			trSum18.Name = "trSum18";
			FormulaData  VtxP18 = IF(trSum18==0,0, SUM(ABS(HIGH - REF(LOW,1)),54)/ trSum18);
			VtxP18.Name = "VtxP18";
			VtxP18.SetAttrs("ColorGreen");
			FormulaData  VtxM18 = IF(trSum18==0,0, SUM(ABS(LOW - REF(HIGH,1)),54)/ trSum18);
			VtxM18.Name = "VtxM18";
			VtxM18.SetAttrs("ColorRed");
			FormulaData  OST18=VtxP18-VtxM18;
			OST18.Name =  "OST18";
			OST18.SetAttrs("Colorstick");
			
			FormulaData  trSum19=SUM(ATR(1),57);
			trSum19.Name = "trSum19";
			FormulaData  VtxP19 = IF(trSum19==0, 0, SUM(ABS(HIGH - REF(LOW,1)),57)/ trSum19);
			VtxP19.Name =  "VtxP19";
			VtxP19.SetAttrs("ColorGreen");
			FormulaData  VtxM19 = IF(trSum19==0, 0, SUM(ABS(LOW - REF(HIGH,1)),57)/ trSum19);
			VtxM19.Name = "VtxM19";
			VtxM19.SetAttrs("ColorRed");
			FormulaData  OST19=VtxP19-VtxM19;
			OST19.Name = "OST19";
			OST19.SetAttrs("Colorstick");
			
			FormulaData  trSum20=SUM(ATR(1),60);
			trSum20.Name = "trSum20";
			FormulaData  VtxP20 = IF(trSum20==0,0,SUM(ABS(HIGH - REF(LOW,1)),60)/ trSum20);
			VtxP20.Name = "VtxP20";
			VtxP20.SetAttrs("ColorGreen");
			FormulaData  VtxM20 = IF(trSum20==0, 0, SUM(ABS(LOW - REF(HIGH,1)),60)/ trSum20);
			VtxM20.Name = "VtxM20";
			VtxM20.SetAttrs("ColorRed");
			FormulaData  OST20=VtxP20-VtxM20;
			OST20.Name = "OST20";
			OST20.SetAttrs("Colorstick");
			
			//--------------------------------------VORTEX POINTS:
			FormulaData  A1 = IF(OST1 >= 0,1,0);
			// Each A flag is 1 when its OST is at or above 0 and 0 otherwise, so the flat-window
			// case, where OST is forced to 0, counts as 1. A1 follows the 3-bar window and A20 the
			// 60-bar one.
			A1.Name = "A1";
			
			FormulaData  A2 = IF(OST2 >= 0,1,0);
			A2.Name = "A2";
			
			FormulaData  A3 = IF(OST3 >= 0,1,0);
			A3.Name = "A3";
			
			FormulaData  A4 = IF(OST4 >= 0,1,0);
			A4.Name = "A4";
			
			FormulaData  A5 = IF(OST5 >= 0,1,0);
			A5.Name = "A5";
			
			FormulaData  A6 = IF(OST6 >= 0,1,0);
			A6.Name = "A6";
			
			FormulaData  A7 = IF(OST7 >= 0,1,0);
			A7.Name = "A7";
			
			FormulaData  A8 = IF(OST8 >= 0,1,0);
			A8.Name = "A8";
			
			FormulaData  A9 = IF(OST9 >= 0,1,0);
			A9.Name = "A9";
			
			FormulaData  A10 = IF(OST10 >= 0,1,0);
			A10.Name = "A10";
			
			FormulaData  A11 = IF(OST11 >= 0,1,0);
			A11.Name = "A11";
			
			FormulaData  A12 = IF(OST12 >= 0,1,0);
			A12.Name = "A12";
			
			FormulaData  A13 = IF(OST13 >= 0,1,0);
			A13.Name = "A13";
			
			FormulaData  A14 = IF(OST14 >= 0,1,0);
			A14.Name = "A14";
			
			FormulaData  A15 = IF(OST15 >= 0,1,0);
			A15.Name = "A15";
			
			FormulaData  A16 = IF(OST16 >= 0,1,0);
			A16.Name = "A16";
			
			FormulaData  A17 = IF(OST17 >= 0,1,0);
			A17.Name = "A17";
			
			FormulaData  A18 = IF(OST18 >= 0,1,0);
			A18.Name = "A18";
			
			FormulaData  A19 = IF(OST19 >= 0,1,0);
			A19.Name = "A19";
			
			FormulaData  A20 = IF(OST20 >= 0,1,0);
			A20.Name = "A20";
			
			FormulaData  Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			// Total counts how many of the twenty windows are non-negative, from 0 to 20; with 14
			// flags set it is 14. DALDARA 1 compares it with its value on the prior bar.
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			
			// Five-bar mean of Total; values of 14, 15, 13, 16 and 12 give 14.
			FormulaData  TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			
			// An unchanged close counts as Closeup, so on any bar with a prior close exactly one
			// of Closeup and CloseDn holds.
			FormulaData  Closeup=CLOSE>=REF(CLOSE,1);
			Closeup.Name = "Closeup";
			
			FormulaData  CloseDn=CLOSE<REF(CLOSE,1);
			CloseDn.Name =  "CloseDn";
			
			// DALDARA n from 2 to 21 reads flag A(n-1). For example, DALDARA 5 reads A4, the 12-bar
			// window. Only the branch whose DALDARA test holds can pass, so the nesting order does not
			// change the result. AA1 through AA4 split the bar by flag (or by a falling versus
			// non-falling Total for DALDARA 1) and by close direction, so exactly one of them paints a
			// bar with a defined prior value.
			FormulaData  PARAM_COLOR_AA1=IF((DALDARA==1)&Total<REF(Total,1)&Closeup,STOCK,IF((DALDARA==2)&A1==0&Closeup,STOCK,IF((DALDARA==3)&A2==0&Closeup,STOCK,IF((DALDARA==4)&A3==0&Closeup,STOCK,IF((DALDARA==5)&A4==0&Closeup,STOCK,IF((DALDARA==6)&A5==0&Closeup,STOCK,IF((DALDARA==7)&A6==0&Closeup,STOCK,IF((DALDARA==8)&A7==0&Closeup,STOCK,IF((DALDARA==9)&A8==0&Closeup,STOCK,IF((DALDARA==10)&A9==0&Closeup,STOCK,IF((DALDARA==11)&A10==0&Closeup,STOCK,IF((DALDARA==12)&A11==0&Closeup,STOCK,IF((DALDARA==13)&A12==0&Closeup,STOCK,IF((DALDARA==14)&A13==0&Closeup,STOCK,IF((DALDARA==15)&A14==0&Closeup,STOCK,IF((DALDARA==16)&A15==0&Closeup,STOCK,IF((DALDARA==17)&A16==0&Closeup,STOCK,IF((DALDARA==18)&A17==0&Closeup,STOCK,IF((DALDARA==19)&A18==0&Closeup,STOCK,IF((DALDARA==20)&A19==0&Closeup,STOCK,IF((DALDARA==21)&A20==0&Closeup,STOCK,NaN)))))))))))))))))))));
			// AA1 and AA2 are the bearish side (flag 0, or Total falling for DALDARA 1) and differ
			// only in close direction and brush: AA1 uses white and AA2 dark red, both with dark
			// red colour. With DALDARA 5, A4 at 0 and a close of 50 after 49, AA1 is STOCK and the
			// other three are NaN.
			PARAM_COLOR_AA1.Name =   "AA1";
			PARAM_COLOR_AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			
			FormulaData  PARAM_COLOR_AA2=IF((DALDARA==1)&Total<REF(Total,1)&CloseDn,STOCK,IF((DALDARA==2)&A1==0&CloseDn,STOCK,IF((DALDARA==3)&A2==0&CloseDn,STOCK,IF((DALDARA==4)&A3==0&CloseDn,STOCK,IF((DALDARA==5)&A4==0&CloseDn,STOCK,IF((DALDARA==6)&A5==0&CloseDn,STOCK,IF((DALDARA==7)&A6==0&CloseDn,STOCK,IF((DALDARA==8)&A7==0&CloseDn,STOCK,IF((DALDARA==9)&A8==0&CloseDn,STOCK,IF((DALDARA==10)&A9==0&CloseDn,STOCK,IF((DALDARA==11)&A10==0&CloseDn,STOCK,IF((DALDARA==12)&A11==0&CloseDn,STOCK,IF((DALDARA==13)&A12==0&CloseDn,STOCK,IF((DALDARA==14)&A13==0&CloseDn,STOCK,IF((DALDARA==15)&A14==0&CloseDn,STOCK,IF((DALDARA==16)&A15==0&CloseDn,STOCK,IF((DALDARA==17)&A16==0&CloseDn,STOCK,IF((DALDARA==18)&A17==0&CloseDn,STOCK,IF((DALDARA==19)&A18==0&CloseDn,STOCK,IF((DALDARA==20)&A19==0&CloseDn,STOCK,IF((DALDARA==21)&A20==0&CloseDn,STOCK,NaN)))))))))))))))))))));
			PARAM_COLOR_AA2.Name = "AA2";
			PARAM_COLOR_AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			
			// AA3 and AA4 are the bullish side: flag 1, or Total not below its prior value for
			// DALDARA 1, so an unchanged Total lands here. Both use blue colour, with a white
			// brush for rising closes and a blue brush for falling ones.
			FormulaData  PARAM_COLOR_AA3=IF((DALDARA==1)&Total>=REF(Total,1)&Closeup,STOCK,IF((DALDARA==2)&A1==1&Closeup,STOCK,IF((DALDARA==3)&A2==1&Closeup,STOCK,IF((DALDARA==4)&A3==1&Closeup,STOCK,IF((DALDARA==5)&A4==1&Closeup,STOCK,IF((DALDARA==6)&A5==1&Closeup,STOCK,IF((DALDARA==7)&A6==1&Closeup,STOCK,IF((DALDARA==8)&A7==1&Closeup,STOCK,IF((DALDARA==9)&A8==1&Closeup,STOCK,IF((DALDARA==10)&A9==1&Closeup,STOCK,IF((DALDARA==11)&A10==1&Closeup,STOCK,IF((DALDARA==12)&A11==1&Closeup,STOCK,IF((DALDARA==13)&A12==1&Closeup,STOCK,IF((DALDARA==14)&A13==1&Closeup,STOCK,IF((DALDARA==15)&A14==1&Closeup,STOCK,IF((DALDARA==16)&A15==1&Closeup,STOCK,IF((DALDARA==17)&A16==1&Closeup,STOCK,IF((DALDARA==18)&A17==1&Closeup,STOCK,IF((DALDARA==19)&A18==1&Closeup,STOCK,IF((DALDARA==20)&A19==1&Closeup,STOCK,IF((DALDARA==21)&A20==1&Closeup,STOCK,NaN)))))))))))))))))))));
			PARAM_COLOR_AA3.Name = "AA3";
			PARAM_COLOR_AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData  PARAM_COLOR_AA4=IF((DALDARA==1)&Total>=REF(Total,1)&CloseDn,STOCK,IF((DALDARA==2)&A1==1&CloseDn,STOCK,IF((DALDARA==3)&A2==1&CloseDn,STOCK,IF((DALDARA==4)&A3==1&CloseDn,STOCK,IF((DALDARA==5)&A4==1&CloseDn,STOCK,IF((DALDARA==6)&A5==1&CloseDn,STOCK,IF((DALDARA==7)&A6==1&CloseDn,STOCK,IF((DALDARA==8)&A7==1&CloseDn,STOCK,IF((DALDARA==9)&A8==1&CloseDn,STOCK,IF((DALDARA==10)&A9==1&CloseDn,STOCK,IF((DALDARA==11)&A10==1&CloseDn,STOCK,IF((DALDARA==12)&A11==1&CloseDn,STOCK,IF((DALDARA==13)&A12==1&CloseDn,STOCK,IF((DALDARA==14)&A13==1&CloseDn,STOCK,IF((DALDARA==15)&A14==1&CloseDn,STOCK,IF((DALDARA==16)&A15==1&CloseDn,STOCK,IF((DALDARA==17)&A16==1&CloseDn,STOCK,IF((DALDARA==18)&A17==1&CloseDn,STOCK,IF((DALDARA==19)&A18==1&CloseDn,STOCK,IF((DALDARA==20)&A19==1&CloseDn,STOCK,IF((DALDARA==21)&A20==1&CloseDn,STOCK,NaN)))))))))))))))))))));
			PARAM_COLOR_AA4.Name =   "AA4";
			PARAM_COLOR_AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// For DALDARA 22, a close below PLmn is red, a close at or above PLmx is blue, and a close
			// between the two (or on PLmn) is gold.
			FormulaData  PARAM_COLOR_AA5=IF((DALDARA==22)&CLOSE<PLmn&Closeup,STOCK,NaN);
			// The gold zone is bounded by at least PLmn and below PLmx, so the three zones never
			// overlap; with PLmn 100 and PLmx 102, a rising close of 101 lands in AA9. When DD
			// equals DD1 the gold zone is empty.
			PARAM_COLOR_AA5.Name = "AA5";
			PARAM_COLOR_AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData  PARAM_COLOR_AA6=IF((DALDARA==22)&CLOSE<PLmn&CloseDn,STOCK,NaN);
			PARAM_COLOR_AA6.Name =  "AA6";
			PARAM_COLOR_AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData  PARAM_COLOR_AA7=IF((DALDARA==22)&CLOSE>=PLmx&Closeup,STOCK,NaN);
			PARAM_COLOR_AA7.Name =  "AA7";
			PARAM_COLOR_AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData  PARAM_COLOR_AA8=IF((DALDARA==22)&CLOSE>=PLmx&CloseDn,STOCK,NaN);
			PARAM_COLOR_AA8.Name =   "AA8";
			PARAM_COLOR_AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			FormulaData  PARAM_COLOR_AA9=IF((DALDARA==22)&CLOSE>=PLmn&CLOSE<PLmx&Closeup,STOCK,NaN);
			PARAM_COLOR_AA9.Name =   "AA9";
			PARAM_COLOR_AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
			FormulaData  PARAM_COLOR_AA10=IF((DALDARA==22)&CLOSE>=PLmn&CLOSE<PLmx&CloseDn,STOCK,NaN);
			PARAM_COLOR_AA10.Name =  "AA10";
			PARAM_COLOR_AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// DALDARA 23 uses the same three-zone scheme, with MnTK and MxTK as the bounds.
			FormulaData  PARAM_COLOR_AA11=IF((DALDARA==23)&CLOSE<MnTK&Closeup,STOCK,NaN);
			// When Tenkan equals Kijun, MnTK equals MxTK and the gold pair AA15 and AA16 cannot
			// fire, so every close is then red or blue.
			PARAM_COLOR_AA11.Name = "AA11";
			PARAM_COLOR_AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData  PARAM_COLOR_AA12=IF((DALDARA==23)&CLOSE<MnTK&CloseDn,STOCK,NaN);
			PARAM_COLOR_AA12.Name = "AA12";
			PARAM_COLOR_AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData  PARAM_COLOR_AA13=IF((DALDARA==23)&CLOSE>=MxTK&Closeup,STOCK,NaN);
			PARAM_COLOR_AA13.Name = "AA13";
			PARAM_COLOR_AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData  PARAM_COLOR_AA14=IF((DALDARA==23)&CLOSE>=MxTK&CloseDn,STOCK,NaN);
			PARAM_COLOR_AA14.Name =  "AA14";
			PARAM_COLOR_AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			FormulaData  PARAM_COLOR_AA15=IF((DALDARA==23)&CLOSE>=MnTK&CLOSE<MxTK&Closeup,STOCK,NaN);
			PARAM_COLOR_AA15.Name =  "AA15";
			PARAM_COLOR_AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
			FormulaData  PARAM_COLOR_AA16=IF((DALDARA==23)&CLOSE>=MnTK&CLOSE<MxTK&CloseDn,STOCK,NaN);
			PARAM_COLOR_AA16.Name = "AA16";
			PARAM_COLOR_AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			SETTEXTVISIBLE(PARAM_COLOR_AA1,false);
			SETTEXTVISIBLE(PARAM_COLOR_AA2,false);
			SETTEXTVISIBLE(PARAM_COLOR_AA3,false);
			SETTEXTVISIBLE(PARAM_COLOR_AA4,false);
			SETTEXTVISIBLE(PARAM_COLOR_AA5,false);
			SETTEXTVISIBLE(PARAM_COLOR_AA6,false);
			SETTEXTVISIBLE(PARAM_COLOR_AA7,false);
			SETTEXTVISIBLE(PARAM_COLOR_AA8,false);
			SETTEXTVISIBLE(PARAM_COLOR_AA9,false);
			SETTEXTVISIBLE(PARAM_COLOR_AA10,false);
			SETTEXTVISIBLE(PARAM_COLOR_AA11,false);
			SETTEXTVISIBLE(PARAM_COLOR_AA12,false);
			SETTEXTVISIBLE(PARAM_COLOR_AA13,false);
			SETTEXTVISIBLE(PARAM_COLOR_AA14,false);
			SETTEXTVISIBLE(PARAM_COLOR_AA15,false);
			SETTEXTVISIBLE(PARAM_COLOR_AA16,false);
			
			// MID, Base, TR, MnTK, the Vortex series and Total are built but left out of this
			// array. The colour series come last, after all the lines and fills.
			return new FormulaPackage(new FormulaData[]{UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, RGNCL_UP, RGNCL_DN, RGNKUMO_UP, RGNKUMO_DN, RGNTK_UP, RGNTK_DN, DD, DD1, WD, RGNPL_UP, RGNPL_DN, PARAM_COLOR_AA1, PARAM_COLOR_AA2, PARAM_COLOR_AA3, PARAM_COLOR_AA4, PARAM_COLOR_AA5, PARAM_COLOR_AA6, PARAM_COLOR_AA7, PARAM_COLOR_AA8, PARAM_COLOR_AA9, PARAM_COLOR_AA10, PARAM_COLOR_AA11, PARAM_COLOR_AA12, PARAM_COLOR_AA13, PARAM_COLOR_AA14, PARAM_COLOR_AA15, PARAM_COLOR_AA16}, "");
		}
		
		/// <summary>
		/// Display name of the study.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}
		/// <summary>
		/// Returns an empty string, so the study supplies no description text.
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
