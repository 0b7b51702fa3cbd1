/*
 * Builds a price-chart overlay. It draws ATR-scaled bands around a smoothed typical price, an
 * Ichimoku-style cloud with shaded regions, and short typical-price averages with a two-bar pivot
 * band. It also colours bars by a mode chosen with the DALDARA parameter. Run builds every series
 * in one pass from the bars in the data provider, and later series are built from earlier ones.
 * Twenty Butterworth-filtered midpoints of open and close yield 0/1 slope flags, and those flags
 * feed the colouring modes. Only the series listed in the returned package are drawn; the rest are
 * intermediates.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_MINOZO_Slope_Buttered_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Length of the typical-price average behind MID; the constructor allows 10 to 100 with
		/// default 60. It does not affect the 60-bar smoothing that produces Base.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Window for the Tenkan highest-high/lowest-low midpoint; default 9.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Kijun window. It is also the shift applied to both Senkou lines and to Chikou, and
		/// doubled it sets the SenkouB window (default 26 gives 52).
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Chikou switch: 0 makes every Chikou value NaN, and any other value plots the shifted
		/// close.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Colouring mode read by AA1 to AA16; it is compared with whole numbers only, so a
		/// fractional value matches no branch.
		/// </summary>
		public double DALDARA;
		public DALDARA_HK_OB20_MINOZO_Slope_Buttered_4_Thru_80_IC_ATR_Bands_PL_Dots() {
			// The arguments read as name, default, minimum and maximum. For DALDARA, 0 to 23 covers
			// every mode in Run.
			this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.General);
			this.AddParam("P1", "1", ".8", "3", "", FormulaParamType.General);
			this.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.General);
			this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.General);
			this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.General);
			this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.General);
			// Default 2 makes the length-4 filter's flag A1 drive the bar colours.
			this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.General);
			
		}
		
		#region Run
		/// <summary>
		/// Every series below is derived from the provider's price data, and DataProvider is
		/// assigned before any of them is built.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;
// Typical price (H+L+C)/3 averaged over BBN bars and taken one bar back, so the current bar's own
// price does not enter MID.
FormulaData MID = REF(MA((H+L+C)/3,BBN),1);
	MID.Name = "MID";
	MID.SetAttrs("Width3"+","+"ColorBlue");
// Base smooths MID a second time over a fixed 60 bars, so the band centre lags price by both
// averages.
FormulaData Base = MA(MID,60);
	Base.Name = "Base";
FormulaData A = 1*ATR(10);
	A.Name = "A";
// TR is the 10-bar ATR averaged over 60 bars, a slow volatility unit that scales every band.
FormulaData TR = MA(A,60);
	TR.Name = "TR";
// Upper and lower bands are Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR; with Base 100
// and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them below
// 100.
FormulaData ub4 = Base+6.85*TR;
	ub4.Name = "UB4";
ub4.SetAttrs("width2"+","+"colorGray");
	SETTEXTVISIBLE(ub4,false);
FormulaData ub3 = Base+4.25*TR;
	ub3.Name = "UB3";
ub3.SetAttrs("width2"+","+"ColorOrange");
	SETTEXTVISIBLE(ub3,false);
FormulaData ub2 = Base+2.618*TR;
	ub2.Name = "UB2";
ub2.SetAttrs("width2"+","+"ColorGray");
	SETTEXTVISIBLE(ub2,false);
FormulaData ub1 = Base+1.618*TR;
	ub1.Name = "UB1";
ub1.SetAttrs("width2"+","+"ColorOrange");
	SETTEXTVISIBLE(ub1,false);
// Cen plots the Base values as the band centre line.
FormulaData cen = Base.Clone();
	cen.Name = "Cen";
cen.SetAttrs("Width3"+","+"ColorBlue");
	SETTEXTVISIBLE(cen,false);
FormulaData lb1 = Base-1.618*TR;
	lb1.Name = "LB1";
lb1.SetAttrs("width2"+","+"ColorOrange");
	SETTEXTVISIBLE(lb1,false);
FormulaData lb2 = Base-2.618*TR;
	lb2.Name = "LB2";
lb2.SetAttrs("width2"+","+"ColorGray");
	SETTEXTVISIBLE(lb2,false);
FormulaData lb3 = Base-4.25*TR;
	lb3.Name = "LB3";
lb3.SetAttrs("width2"+","+"ColorOrange");
	SETTEXTVISIBLE(lb3,false);
FormulaData lb4 = Base-6.85*TR;
	lb4.Name = "LB4";
lb4.SetAttrs("width2"+","+"ColorGray");
	SETTEXTVISIBLE(lb4,false);
// Midpoint of the highest high and lowest low over the window; a high of 110 and a low of 100 give
// 105.
FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
	Tenkan.Name = "Tenkan";
Tenkan.SetAttrs("ColorCyan");
FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
	Kijun.Name = "Kijun";
Kijun.SetAttrs("ColorMagenta");
// The negative offset shifts the close the opposite way from the REF(x,1) uses elsewhere, so each
// bar shows the close from KIJUNPERIOD bars later.
FormulaData Chikou = IF((CHIKOU_PLT==0),NaN,REF(C,-KIJUNPERIOD));
	Chikou.Name = "Chikou";
Chikou.SetAttrs("ColorBlack");
// The lower and higher of Tenkan and Kijun; they bound the fill regions and the three price zones
// of mode 23.
FormulaData MnTK = MIN(Tenkan,Kijun);
	MnTK.Name = "MnTK";
FormulaData MxTK = MAX(Tenkan,Kijun);
	MxTK.Name = "MxTK";
FormulaData BLTK = (Tenkan>=Kijun);
	BLTK.Name = "BLTK";
FormulaData BRTK = (Tenkan<Kijun);
	BRTK.Name = "BRTK";
// SenkouA is the Tenkan/Kijun average shifted by KIJUNPERIOD in the same direction as REF(x,1), so
// each bar plots the value from that many bars earlier.
FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
	SenkouA.Name = "SenkouA";
SenkouA.SetAttrs("colorBlue");
// SenkouB uses the doubled window before the same KIJUNPERIOD shift.
FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
	SenkouB.Name = "SenkouB";
SenkouB.SetAttrs("Colorred");
// Cloud bottom and top, used by the YGRT and ORDN fills.
FormulaData MnSAB = MIN(SenkouA,SenkouB);
	MnSAB.Name = "MnSAB";
FormulaData MxSAB = MAX(SenkouA,SenkouB);
	MxSAB.Name = "MxSAB";
FormulaData BLSAB = (SenkouA>=SenkouB);
	BLSAB.Name = "BLSAB";
FormulaData BRSAB = (SenkouA<SenkouB);
	BRSAB.Name = "BRSAB";
// YGRT shades only when both Tenkan and Kijun sit strictly above the cloud top. ORDN shades only
// when both sit strictly below the cloud bottom. Any overlap with the cloud leaves both fills
// empty.
FormulaData YGRT = FILLRGN((MnTK>MxSAB),MnTK,MxSAB);
	YGRT.SetAttrs("Brush#307FFF00");
FormulaData ORDN = FILLRGN((MxTK<MnSAB),MxTK,MnSAB);
	ORDN.SetAttrs("Brush#30F4A460");
// The cloud is shaded by whichever Senkou line is higher; where the two are equal, neither
// condition holds and nothing is filled.
FormulaData BLBR = FILLRGN((SenkouA>SenkouB),SenkouA,SenkouB);
	BLBR.SetAttrs("Brush#300000FF");
FormulaData RDBG = FILLRGN((SenkouB>SenkouA),SenkouA,SenkouB);
	RDBG.SetAttrs("Brush#30FF0000");
// The same rule applied to the Tenkan–Kijun gap; equal values leave the gap unshaded.
FormulaData BLLT = FILLRGN((Tenkan>Kijun),Tenkan,Kijun);
	BLLT.SetAttrs("Brush#3500FFFF");
FormulaData MGMV = FILLRGN((Kijun>Tenkan),Tenkan,Kijun);
	MGMV.SetAttrs("Brush#30FF00FF");
	SETTEXTVISIBLE(Tenkan,false);
	SETTEXTVISIBLE(Kijun,false);
	SETTEXTVISIBLE(Chikou,false);
	SETTEXTVISIBLE(SenkouA,false);
	SETTEXTVISIBLE(SenkouB,false);
// DD is a 3-bar typical-price average taken one bar back, and DD1 is DD one further bar back.
FormulaData DD = REF(MA((H+L+C)/3,3),1);
	DD.Name = "DD";
DD.SetAttrs("Width2"+","+"ColorDarkGreen");
FormulaData DD1 = REF(DD,1);
	DD1.Name = "DD1";
DD1.SetAttrs("Width2"+","+"ColorDarkGreen");
// WD is a 15-bar typical-price average, also one bar back.
FormulaData WD = REF(MA((H+L+C)/3,15),1);
	WD.Name = "WD";
WD.SetAttrs("Width3"+","+"ColorRed");
// PLmx and PLmn bound the band between DD and its previous value; DD 101 and DD1 99 give PLmx 101
// and PLmn 99.
FormulaData PLmx = MAX(DD,DD1);
	PLmx.Name = "PLmx";
FormulaData PLmn = MIN(DD,DD1);
	PLmn.Name = "PLmn";
	SETTEXTVISIBLE(DD,false);
	SETTEXTVISIBLE(DD1,false);
	SETTEXTVISIBLE(WD,false);
// Shades the DD/DD1 gap by direction of DD; equal values shade neither.
FormulaData YGRT1 = FILLRGN((DD>DD1),DD,DD1);
	YGRT1.SetAttrs("Brush#5000FF00");
FormulaData ORDN1 = FILLRGN((DD<DD1),DD,DD1);
	ORDN1.SetAttrs("Brush#80008000");
// Twenty 2-pole Butterworth filters of the open/close midpoint, with lengths from 4 to 80 in steps
// of 4. B1 reacts fastest and B20 slowest.
FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,4);
	B1.Name = "B1";
FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8);
	B2.Name = "B2";
FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);
	B3.Name = "B3";
FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,16);
	B4.Name = "B4";
FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);
	B5.Name = "B5";
FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24);
	B6.Name = "B6";
FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,28);
	B7.Name = "B7";
FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,32);
	B8.Name = "B8";
FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36);
	B9.Name = "B9";
FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);
	B10.Name = "B10";
FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,44);
	B11.Name = "B11";
FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48);
	B12.Name = "B12";
FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,52);
	B13.Name = "B13";
FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,56);
	B14.Name = "B14";
FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
	B15.Name = "B15";
FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,64);
	B16.Name = "B16";
FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,68);
	B17.Name = "B17";
FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,72);
	B18.Name = "B18";
FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,76);
	B19.Name = "B19";
FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80);
	B20.Name = "B20";
// Only the sign of each SLOPE series is used, through the A flags below.
FormulaData SLOPE1 = ROR(B1,2);
	SLOPE1.Name = "SLOPE1";
FormulaData SLOPE2 = ROR(B2,2);
	SLOPE2.Name = "SLOPE2";
FormulaData SLOPE3 = ROR(B3,2);
	SLOPE3.Name = "SLOPE3";
FormulaData SLOPE4 = ROR(B4,2);
	SLOPE4.Name = "SLOPE4";
FormulaData SLOPE5 = ROR(B5,2);
	SLOPE5.Name = "SLOPE5";
FormulaData SLOPE6 = ROR(B6,2);
	SLOPE6.Name = "SLOPE6";
FormulaData SLOPE7 = ROR(B7,2);
	SLOPE7.Name = "SLOPE7";
FormulaData SLOPE8 = ROR(B8,2);
	SLOPE8.Name = "SLOPE8";
FormulaData SLOPE9 = ROR(B9,2);
	SLOPE9.Name = "SLOPE9";
FormulaData SLOPE10 = ROR(B10,2);
	SLOPE10.Name = "SLOPE10";
FormulaData SLOPE11 = ROR(B11,2);
	SLOPE11.Name = "SLOPE11";
FormulaData SLOPE12 = ROR(B12,2);
	SLOPE12.Name = "SLOPE12";
FormulaData SLOPE13 = ROR(B13,2);
	SLOPE13.Name = "SLOPE13";
FormulaData SLOPE14 = ROR(B14,2);
	SLOPE14.Name = "SLOPE14";
FormulaData SLOPE15 = ROR(B15,2);
	SLOPE15.Name = "SLOPE15";
FormulaData SLOPE16 = ROR(B16,2);
	SLOPE16.Name = "SLOPE16";
FormulaData SLOPE17 = ROR(B17,2);
	SLOPE17.Name = "SLOPE17";
FormulaData SLOPE18 = ROR(B18,2);
	SLOPE18.Name = "SLOPE18";
FormulaData SLOPE19 = ROR(B19,2);
	SLOPE19.Name = "SLOPE19";
FormulaData SLOPE20 = ROR(B20,2);
	SLOPE20.Name = "SLOPE20";
// Each flag is 1 when its slope is zero or positive, so a flat filter counts as rising.
FormulaData A1 = IF((SLOPE1>=0),1,0);
	A1.Name = "A1";
FormulaData A2 = IF((SLOPE2>=0),1,0);
	A2.Name = "A2";
FormulaData A3 = IF((SLOPE3>=0),1,0);
	A3.Name = "A3";
FormulaData A4 = IF((SLOPE4>=0),1,0);
	A4.Name = "A4";
FormulaData A5 = IF((SLOPE5>=0),1,0);
	A5.Name = "A5";
FormulaData A6 = IF((SLOPE6>=0),1,0);
	A6.Name = "A6";
FormulaData A7 = IF((SLOPE7>=0),1,0);
	A7.Name = "A7";
FormulaData A8 = IF((SLOPE8>=0),1,0);
	A8.Name = "A8";
FormulaData A9 = IF((SLOPE9>=0),1,0);
	A9.Name = "A9";
FormulaData A10 = IF((SLOPE10>=0),1,0);
	A10.Name = "A10";
FormulaData A11 = IF((SLOPE11>=0),1,0);
	A11.Name = "A11";
FormulaData A12 = IF((SLOPE12>=0),1,0);
	A12.Name = "A12";
FormulaData A13 = IF((SLOPE13>=0),1,0);
	A13.Name = "A13";
FormulaData A14 = IF((SLOPE14>=0),1,0);
	A14.Name = "A14";
FormulaData A15 = IF((SLOPE15>=0),1,0);
	A15.Name = "A15";
FormulaData A16 = IF((SLOPE16>=0),1,0);
	A16.Name = "A16";
FormulaData A17 = IF((SLOPE17>=0),1,0);
	A17.Name = "A17";
FormulaData A18 = IF((SLOPE18>=0),1,0);
	A18.Name = "A18";
FormulaData A19 = IF((SLOPE19>=0),1,0);
	A19.Name = "A19";
FormulaData A20 = IF((SLOPE20>=0),1,0);
	A20.Name = "A20";
// Total counts rising filters from 0 to 20; with 13 flags at 1 and 7 at 0, Total is 13.
FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
	Total.Name = "Total";
Total.SetAttrs("Width3"+","+"ColorBlack");
FormulaData TotalA = MA(Total,5);
	TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3"+","+"ColorRed");
// Closeup and CloseDn are complementary, and a close equal to the prior close counts as up. On any
// bar at most one of each up/down pair of colour series can match.
FormulaData Closeup = (CLOSE>=REF(CLOSE,1));
	Closeup.Name = "Closeup";
FormulaData CloseDn = (CLOSE<REF(CLOSE,1));
	CloseDn.Name = "CloseDn";
// DALDARA picks which trend colours the bars. 1 compares Total with the previous bar, and 2 through 21
// use A1 through A20, so DALDARA n reads flag A(n-1). 22 and 23 are handled by AA5 to AA16. 0 matches
// no branch, so every AA series is NaN and no bar is coloured.
FormulaData AA1 = IF(((DALDARA==1)&Total<REF(Total,1)&Closeup),STOCK,IF(((DALDARA==2)&A1==0&Closeup),STOCK,IF(((DALDARA==3)&A2==0&Closeup),STOCK,IF(((DALDARA==4)&A3==0&Closeup),STOCK,IF(((DALDARA==5)&A4==0&Closeup),STOCK,IF(((DALDARA==6)&A5==0&Closeup),STOCK,IF(((DALDARA==7)&A6==0&Closeup),STOCK,IF(((DALDARA==8)&A7==0&Closeup),STOCK,IF(((DALDARA==9)&A8==0&Closeup),STOCK,IF(((DALDARA==10)&A9==0&Closeup),STOCK,IF(((DALDARA==11)&A10==0&Closeup),STOCK,IF(((DALDARA==12)&A11==0&Closeup),STOCK,IF(((DALDARA==13)&A12==0&Closeup),STOCK,IF(((DALDARA==14)&A13==0&Closeup),STOCK,IF(((DALDARA==15)&A14==0&Closeup),STOCK,IF(((DALDARA==16)&A15==0&Closeup),STOCK,IF(((DALDARA==17)&A16==0&Closeup),STOCK,IF(((DALDARA==18)&A17==0&Closeup),STOCK,IF(((DALDARA==19)&A18==0&Closeup),STOCK,IF(((DALDARA==20)&A19==0&Closeup),STOCK,IF(((DALDARA==21)&A20==0&Closeup),STOCK,NaN)))))))))))))))))))));
	AA1.Name = "AA1";
AA1.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORDarkRed");
// AA1 and AA2 colour the falling case, where the chosen flag is 0 or Total dropped. AA3 and AA4
// colour the rising case, where the flag is 1 or Total held or rose. Under mode 1 an unchanged
// Total counts as rising. With DALDARA 5, A4 equal to 0 and an up close, only AA1 takes STOCK and
// the other series stay NaN.
FormulaData AA2 = IF(((DALDARA==1)&Total<REF(Total,1)&CloseDn),STOCK,IF(((DALDARA==2)&A1==0&CloseDn),STOCK,IF(((DALDARA==3)&A2==0&CloseDn),STOCK,IF(((DALDARA==4)&A3==0&CloseDn),STOCK,IF(((DALDARA==5)&A4==0&CloseDn),STOCK,IF(((DALDARA==6)&A5==0&CloseDn),STOCK,IF(((DALDARA==7)&A6==0&CloseDn),STOCK,IF(((DALDARA==8)&A7==0&CloseDn),STOCK,IF(((DALDARA==9)&A8==0&CloseDn),STOCK,IF(((DALDARA==10)&A9==0&CloseDn),STOCK,IF(((DALDARA==11)&A10==0&CloseDn),STOCK,IF(((DALDARA==12)&A11==0&CloseDn),STOCK,IF(((DALDARA==13)&A12==0&CloseDn),STOCK,IF(((DALDARA==14)&A13==0&CloseDn),STOCK,IF(((DALDARA==15)&A14==0&CloseDn),STOCK,IF(((DALDARA==16)&A15==0&CloseDn),STOCK,IF(((DALDARA==17)&A16==0&CloseDn),STOCK,IF(((DALDARA==18)&A17==0&CloseDn),STOCK,IF(((DALDARA==19)&A18==0&CloseDn),STOCK,IF(((DALDARA==20)&A19==0&CloseDn),STOCK,IF(((DALDARA==21)&A20==0&CloseDn),STOCK,NaN)))))))))))))))))))));
	AA2.Name = "AA2";
AA2.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHDarkRed"+","+"COLORDarkRed");
FormulaData AA3 = IF(((DALDARA==1)&Total>=REF(Total,1)&Closeup),STOCK,IF(((DALDARA==2)&A1==1&Closeup),STOCK,IF(((DALDARA==3)&A2==1&Closeup),STOCK,IF(((DALDARA==4)&A3==1&Closeup),STOCK,IF(((DALDARA==5)&A4==1&Closeup),STOCK,IF(((DALDARA==6)&A5==1&Closeup),STOCK,IF(((DALDARA==7)&A6==1&Closeup),STOCK,IF(((DALDARA==8)&A7==1&Closeup),STOCK,IF(((DALDARA==9)&A8==1&Closeup),STOCK,IF(((DALDARA==10)&A9==1&Closeup),STOCK,IF(((DALDARA==11)&A10==1&Closeup),STOCK,IF(((DALDARA==12)&A11==1&Closeup),STOCK,IF(((DALDARA==13)&A12==1&Closeup),STOCK,IF(((DALDARA==14)&A13==1&Closeup),STOCK,IF(((DALDARA==15)&A14==1&Closeup),STOCK,IF(((DALDARA==16)&A15==1&Closeup),STOCK,IF(((DALDARA==17)&A16==1&Closeup),STOCK,IF(((DALDARA==18)&A17==1&Closeup),STOCK,IF(((DALDARA==19)&A18==1&Closeup),STOCK,IF(((DALDARA==20)&A19==1&Closeup),STOCK,IF(((DALDARA==21)&A20==1&Closeup),STOCK,NaN)))))))))))))))))))));
	AA3.Name = "AA3";
AA3.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORBlue");
FormulaData AA4 = IF(((DALDARA==1)&Total>=REF(Total,1)&CloseDn),STOCK,IF(((DALDARA==2)&A1==1&CloseDn),STOCK,IF(((DALDARA==3)&A2==1&CloseDn),STOCK,IF(((DALDARA==4)&A3==1&CloseDn),STOCK,IF(((DALDARA==5)&A4==1&CloseDn),STOCK,IF(((DALDARA==6)&A5==1&CloseDn),STOCK,IF(((DALDARA==7)&A6==1&CloseDn),STOCK,IF(((DALDARA==8)&A7==1&CloseDn),STOCK,IF(((DALDARA==9)&A8==1&CloseDn),STOCK,IF(((DALDARA==10)&A9==1&CloseDn),STOCK,IF(((DALDARA==11)&A10==1&CloseDn),STOCK,IF(((DALDARA==12)&A11==1&CloseDn),STOCK,IF(((DALDARA==13)&A12==1&CloseDn),STOCK,IF(((DALDARA==14)&A13==1&CloseDn),STOCK,IF(((DALDARA==15)&A14==1&CloseDn),STOCK,IF(((DALDARA==16)&A15==1&CloseDn),STOCK,IF(((DALDARA==17)&A16==1&CloseDn),STOCK,IF(((DALDARA==18)&A17==1&CloseDn),STOCK,IF(((DALDARA==19)&A18==1&CloseDn),STOCK,IF(((DALDARA==20)&A19==1&CloseDn),STOCK,IF(((DALDARA==21)&A20==1&CloseDn),STOCK,NaN)))))))))))))))))))));
	AA4.Name = "AA4";
AA4.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHBlue"+","+"COLORBlue");
// Mode 22 compares the close with the two-bar pivot band PLmn/PLmx. A close exactly on PLmn,
// below PLmx, is gold.
FormulaData AA5 = IF(((DALDARA==22)&CLOSE<PLmn&Closeup),STOCK,NaN);
	AA5.Name = "AA5";
AA5.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORRed");
FormulaData AA6 = IF(((DALDARA==22)&CLOSE<PLmn&CloseDn),STOCK,NaN);
	AA6.Name = "AA6";
AA6.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHRed"+","+"COLORRed");
// Mode 22 zones with PLmn 99 and PLmx 101: a close of 98 is red, 101 or above is blue, and 100 is
// gold.
FormulaData AA7 = IF(((DALDARA==22)&CLOSE>=PLmx&Closeup),STOCK,NaN);
	AA7.Name = "AA7";
AA7.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORBlue");
FormulaData AA8 = IF(((DALDARA==22)&CLOSE>=PLmx&CloseDn),STOCK,NaN);
	AA8.Name = "AA8";
AA8.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHBlue"+","+"COLORBlue");
FormulaData AA9 = IF(((DALDARA==22)&CLOSE>=PLmn&CLOSE<PLmx&Closeup),STOCK,NaN);
	AA9.Name = "AA9";
AA9.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORGold");
FormulaData AA10 = IF(((DALDARA==22)&CLOSE>=PLmn&CLOSE<PLmx&CloseDn),STOCK,NaN);
	AA10.Name = "AA10";
AA10.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHGold"+","+"COLORGold");
// Mode 23 applies the same three zones to MnTK and MxTK. MnTK never exceeds MxTK, so the zones
// never overlap. When Tenkan equals Kijun the gold zone is empty and every bar is red or blue.
FormulaData AA11 = IF(((DALDARA==23)&CLOSE<MnTK&Closeup),STOCK,NaN);
	AA11.Name = "AA11";
AA11.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORRed");
FormulaData AA12 = IF(((DALDARA==23)&CLOSE<MnTK&CloseDn),STOCK,NaN);
	AA12.Name = "AA12";
AA12.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHRed"+","+"COLORRed");
FormulaData AA13 = IF(((DALDARA==23)&CLOSE>=MxTK&Closeup),STOCK,NaN);
	AA13.Name = "AA13";
AA13.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORBlue");
FormulaData AA14 = IF(((DALDARA==23)&CLOSE>=MxTK&CloseDn),STOCK,NaN);
	AA14.Name = "AA14";
AA14.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHBlue"+","+"COLORBlue");
FormulaData AA15 = IF(((DALDARA==23)&CLOSE>=MnTK&CLOSE<MxTK&Closeup),STOCK,NaN);
	AA15.Name = "AA15";
AA15.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORGold");
FormulaData AA16 = IF(((DALDARA==23)&CLOSE>=MnTK&CLOSE<MxTK&CloseDn),STOCK,NaN);
	AA16.Name = "AA16";
AA16.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHGold"+","+"COLORGold");
	// Value labels are turned off for every colouring series.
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
			
			// Only the bands, cloud lines and fills, the DD/WD lines and the sixteen colouring
			// series are returned for drawing. MID, Base, TR, the filters, slopes, flags and Total
			// stay internal.
			return new FormulaPackage(new FormulaData []{ub4,ub3,ub2,ub1,cen,lb1,lb2,lb3,lb4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,YGRT,ORDN,BLBR,RDBG,BLLT,MGMV,DD,DD1,WD,YGRT1,ORDN1,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
		}
		#endregion
		
		#region Properties
		
		/// <summary>
		/// Display name shown for the formula.
		/// </summary>
		public override string LongName {
			get {
				return "Clouds";
			}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
		#endregion
	}
}
