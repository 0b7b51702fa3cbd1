/*
 * Builds a chart study from price series. It draws bands scaled by ATR around a slow base, Tenkan,
 * Kijun and Senkou lines with filled clouds between them, and a short pivot channel, and it
 * colours bars by one rule chosen with DALDARA. Run first assigns the data provider. It then
 * builds each series after the ones it reads, sets its look with SetAttrs, and returns 41 of them
 * in one FormulaPackage. Twenty 0-or-1 tests compare Butterworth filters of the open and close
 * midpoint. Their sum, Total, feeds DALDARA 1, and the single tests feed DALDARA 2 to 21. Each AA
 * colouring series is NaN unless DALDARA matches its own value, so one rule at most draws.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_BMA_Minus_X4_BMA_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// BBN is the length passed to MA for MID. Its parameter allows 10 to 100, and the default
		/// is 60.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// TENKANPERIOD is the HHV and LLV lookback for Tenkan. With the default 9, Tenkan looks at
		/// the last nine bars.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// KIJUNPERIOD sets four things: the Kijun lookback, the REF shift of both Senkou lines,
		/// SenkouB's doubled lookback (52 at the default 26), and Chikou's shift.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// When CHIKOU_PLT is 0 (the default), Chikou is NaN on every bar. Any other value lets it
		/// plot.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// DALDARA is only ever compared with == against the whole numbers 1 to 23. A fractional
		/// value such as 2.5 therefore matches no rule, and no bars are coloured.
		/// </summary>
		public double DALDARA;
		public DALDARA_HK_OB20_BMA_Minus_X4_BMA_3_Thru_60_IC_ATR_Bands_PL_Dots()
		{
			// Each AddParam takes the default value first, then the lower and upper bounds. DALDARA
			// ranges from 0 to 23. Values 1 to 21 choose a filter trend test, 22 the pivot zones
			// and 23 the Tenkan and Kijun zones. With 0 no bars are coloured.
			this.AddParam("BBN", "60", "10", "100");
			this.AddParam("P1", "1", ".8", "3");
			this.AddParam("P2", "2", "1.8", "4");
			this.AddParam("TenkanPeriod", "9", "0", "100");
			this.AddParam("KijunPeriod", "26", "0", "100");
			this.AddParam("Chikou_Plt", "0", "0", "1");
			this.AddParam("DALDARA", "2","0","23");
		}
		/// <summary>
		/// Series are built in dependency order: a series must exist before any later expression
		/// reads it, so moving a line above its inputs will not compile. The Name given to each
		/// series labels it in the output.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
this.DataProvider = DP;
FormulaData MID;
// MID goes through the same REF and MA steps as DD, but with BBN (60 by default) as the length.
// MID is not returned; it only feeds Base.
MID = REF(MA((this.H + this.L + this.C)/3, (this.BBN)),1); MID.Name = "MID";
#line 1 ""
MID.SetAttrs("Width3,ColorBlue");
FormulaData Base;
Base = MA(MID,60); Base.Name = "Base";
FormulaData A;
// A holds ATR over 10 bars, and the factor 1 leaves it unchanged. TR passes A through MA with
// length 60, so every band width below is a multiple of this slower series.
A = 1 * ATR(10); A.Name = "A";
FormulaData TR;
TR = MA(A,60); TR.Name = "TR";
FormulaData UB4;
// The eight bands sit in pairs around Base at plus and minus 1.618, 2.618, 4.25 and 6.85 times TR.
// With Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4
// mirror these below 100.
UB4 = Base + (6.85 * TR); UB4.Name = "UB4";
#line 2 ""
UB4.SetAttrs("width2,colorGray");
#line 3 ""
SETTEXTVISIBLE(UB4,false);
FormulaData UB3;
UB3 = Base + (4.25 * TR); UB3.Name = "UB3";
#line 4 ""
UB3.SetAttrs("width2,ColorOrange");
#line 5 ""
SETTEXTVISIBLE(UB3,false);
FormulaData UB2;
UB2 = Base + (2.618 * TR); UB2.Name = "UB2";
#line 6 ""
UB2.SetAttrs("width2,ColorGray");
#line 7 ""
SETTEXTVISIBLE(UB2,false);
FormulaData UB1;
UB1 = Base + (1.618 * TR); UB1.Name = "UB1";
#line 8 ""
UB1.SetAttrs("width2,ColorOrange");
#line 9 ""
SETTEXTVISIBLE(UB1,false);
FormulaData Cen;
// Cen has Base's values and is the only centre line in the package, since Base and MID are left
// out of it.
Cen = Base.Clone() as FormulaData;; Cen.Name = "Cen";
#line 10 ""
Cen.SetAttrs("Width3,ColorBlue");
#line 11 ""
SETTEXTVISIBLE(Cen,false);
FormulaData LB1;
LB1 = Base - (1.618 * TR); LB1.Name = "LB1";
#line 12 ""
LB1.SetAttrs("width2,ColorOrange");
#line 13 ""
SETTEXTVISIBLE(LB1,false);
FormulaData LB2;
LB2 = Base - (2.618 * TR); LB2.Name = "LB2";
#line 14 ""
LB2.SetAttrs("width2,ColorGray");
#line 15 ""
SETTEXTVISIBLE(LB2,false);
FormulaData LB3;
LB3 = Base - (4.25 * TR); LB3.Name = "LB3";
#line 16 ""
LB3.SetAttrs("width2,ColorOrange");
#line 17 ""
SETTEXTVISIBLE(LB3,false);
FormulaData LB4;
LB4 = Base - (6.85 * TR); LB4.Name = "LB4";
#line 18 ""
LB4.SetAttrs("width2,ColorGray");
#line 19 ""
SETTEXTVISIBLE(LB4,false);
FormulaData Tenkan;
// Tenkan is the midpoint of HHV over the H series and LLV over the L series across TENKANPERIOD
// bars. If the highest value is 110 and the lowest is 100, Tenkan is 105. Kijun repeats this over
// KIJUNPERIOD.
Tenkan = (HHV(this.H,TENKANPERIOD) + LLV(this.L,TENKANPERIOD))/2; Tenkan.Name = "Tenkan";
#line 20 ""
Tenkan.SetAttrs("ColorCyan");
FormulaData Kijun;
Kijun = (HHV(this.H,KIJUNPERIOD) + LLV(this.L,KIJUNPERIOD))/2; Kijun.Name = "Kijun";
#line 21 ""
Kijun.SetAttrs("ColorMagenta");
FormulaData Chikou;
// Chikou takes the C series through REF with the negative of KIJUNPERIOD, but only when CHIKOU_PLT
// is not 0.
Chikou = IF(CHIKOU_PLT == 0,double.NaN,REF(this.C,-KIJUNPERIOD)); Chikou.Name = "Chikou";
#line 22 ""
Chikou.SetAttrs("ColorBlack");
FormulaData MnTK;
// MnTK and MxTK are the lower and upper edges of the band between Tenkan and Kijun, whichever of
// the two is higher. TKBuyCloud, TKSellCloud and DALDARA 23 read them.
MnTK = MIN(Tenkan,Kijun); MnTK.Name = "MnTK";
FormulaData MxTK;
MxTK = MAX(Tenkan,Kijun); MxTK.Name = "MxTK";
FormulaData BLTK;
BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
FormulaData BRTK;
BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
FormulaData SenkouA;
// SenkouA is the Tenkan and Kijun midpoint passed through REF by KIJUNPERIOD. SenkouB does the
// same with the HHV and LLV midpoint over twice that period. Both get the same shift, so at each
// bar the cloud compares values computed on the same earlier bar.
SenkouA = REF((Tenkan + Kijun)/2,KIJUNPERIOD); SenkouA.Name = "SenkouA";
#line 23 ""
SenkouA.SetAttrs("colorBlue");
FormulaData SenkouB;
SenkouB = REF((HHV(this.H,2*KIJUNPERIOD) + LLV(this.L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name = "SenkouB";
#line 24 ""
SenkouB.SetAttrs("Colorred");
FormulaData MnSAB;
// MnSAB and MxSAB are the lower and upper edges of the Senkou cloud. The two Tenkan and Kijun band
// fills test against them.
MnSAB = MIN(SenkouA,SenkouB); MnSAB.Name = "MnSAB";
FormulaData MxSAB;
MxSAB = MAX(SenkouA,SenkouB); MxSAB.Name = "MxSAB";
FormulaData BLSAB;
BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
FormulaData BRSAB;
BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";
FormulaData TKBuyCloud;
// TKBuyCloud fills only where the whole Tenkan and Kijun band lies above the whole Senkou cloud,
// that is, where MnTK is above MxSAB. For example, Tenkan 52, Kijun 50, SenkouA 49 and SenkouB 47
// give MnTK 50 and MxSAB 49, so it fills between 50 and 49. Where the band and the cloud overlap,
// neither this fill nor TKSellCloud applies.
TKBuyCloud = FILLRGN(MnTK > MxSAB,MnTK,MxSAB);
#line 25 ""
TKBuyCloud.SetAttrs("Brush#307FFF00");
FormulaData TKSellCloud;
TKSellCloud = FILLRGN(MxTK < MnSAB,MxTK,MnSAB);
#line 26 ""
TKSellCloud.SetAttrs("Brush#30F4A460");
FormulaData SenkouA_B_Buy;
// Each buy and sell pair tests with a strict > in both directions. On a bar where SenkouA equals
// SenkouB, or Tenkan equals Kijun, neither colour fills. The two fills pass the lines in the same
// order; only the condition is swapped.
SenkouA_B_Buy = FILLRGN(SenkouA > SenkouB,SenkouA,SenkouB);
#line 27 ""
SenkouA_B_Buy.SetAttrs("Brush#300000FF");
FormulaData SenkouA_B_Sell;
SenkouA_B_Sell = FILLRGN(SenkouB > SenkouA,SenkouA,SenkouB);
#line 28 ""
SenkouA_B_Sell.SetAttrs("Brush#30FF0000");
FormulaData TK_Buy;
TK_Buy = FILLRGN(Tenkan > Kijun,Tenkan,Kijun);
#line 29 ""
TK_Buy.SetAttrs("Brush#3500FFFF");
FormulaData TK_Sell;
TK_Sell = FILLRGN(Kijun > Tenkan,Tenkan,Kijun);
#line 30 ""
TK_Sell.SetAttrs("Brush#30FF00FF");
#line 31 ""
SETTEXTVISIBLE(Tenkan,false);
#line 32 ""
SETTEXTVISIBLE(Kijun,false);
#line 33 ""
SETTEXTVISIBLE(Chikou,false);
#line 34 ""
SETTEXTVISIBLE(SenkouA,false);
#line 35 ""
SETTEXTVISIBLE(SenkouB,false);
FormulaData DD;
// DD is a 3-bar average of the typical price, shifted back one bar, and DD1 is DD shifted back one
// further bar. PLmx and PLmn are the larger and smaller of the two, and they bound the DALDARA 22
// zones.
DD = REF(MA((this.H + this.L + this.C)/3,3),1); DD.Name = "DD";
#line 36 ""
DD.SetAttrs("Width2,ColorDarkGreen");
FormulaData DD1;
DD1 = REF(DD,1); DD1.Name = "DD1";
#line 37 ""
DD1.SetAttrs("Width2,ColorDarkGreen");
FormulaData WD;
// WD follows DD's steps with length 15. It is drawn, but no colouring rule reads it.
WD = REF(MA((this.H + this.L + this.C)/3,15),1); WD.Name = "WD";
#line 38 ""
WD.SetAttrs("Width3,ColorRed");
FormulaData PLmx;
PLmx = MAX(DD,DD1); PLmx.Name = "PLmx";
FormulaData PLmn;
PLmn = MIN(DD,DD1); PLmn.Name = "PLmn";
#line 39 ""
SETTEXTVISIBLE(DD,false);
#line 40 ""
SETTEXTVISIBLE(DD1,false);
#line 41 ""
SETTEXTVISIBLE(WD,false);
FormulaData CloudGreen1;
// Like the Senkou fills, these test strictly in each direction, so a bar where DD equals DD1 gets
// neither fill.
CloudGreen1 = FILLRGN(DD > DD1,DD,DD1);
#line 42 ""
CloudGreen1.SetAttrs("Brush#5000FF00");
FormulaData CloudRed1;
CloudRed1 = FILLRGN(DD < DD1,DD,DD1);
#line 43 ""
CloudRed1.SetAttrs("Brush#80008000");
FormulaData B1;
// B1 to B35 run BUTTERWORTHFILTER_2POLE on the same input, (OPEN+CLOSE)/2, and only the period
// differs. B1 to B20 step by 3, from 3 to 60.
B1 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),3); B1.Name = "B1";
FormulaData B2;
B2 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),6); B2.Name = "B2";
FormulaData B3;
B3 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),9); B3.Name = "B3";
FormulaData B4;
B4 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),12); B4.Name = "B4";
FormulaData B5;
B5 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),15); B5.Name = "B5";
FormulaData B6;
B6 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),18); B6.Name = "B6";
FormulaData B7;
B7 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),21); B7.Name = "B7";
FormulaData B8;
B8 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),24); B8.Name = "B8";
FormulaData B9;
B9 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),27); B9.Name = "B9";
FormulaData B10;
B10 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),30); B10.Name = "B10";
FormulaData B11;
B11 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),33); B11.Name = "B11";
FormulaData B12;
B12 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),36); B12.Name = "B12";
FormulaData B13;
B13 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),39); B13.Name = "B13";
FormulaData B14;
B14 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),42); B14.Name = "B14";
FormulaData B15;
B15 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),45); B15.Name = "B15";
FormulaData B16;
B16 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),48); B16.Name = "B16";
FormulaData B17;
B17 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),51); B17.Name = "B17";
FormulaData B18;
B18 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),54); B18.Name = "B18";
FormulaData B19;
B19 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),57); B19.Name = "B19";
FormulaData B20;
B20 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),60); B20.Name = "B20";
FormulaData B21;
// From B21 the step widens to 12, from 72 up to 240 at B35. These fifteen series serve only as the
// slow partners for A6 to A20.
B21 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),72); B21.Name = "B21";
FormulaData B22;
B22 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),84); B22.Name = "B22";
FormulaData B23;
B23 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),96); B23.Name = "B23";
FormulaData B24;
B24 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),108); B24.Name = "B24";
FormulaData B25;
B25 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),120); B25.Name = "B25";
FormulaData B26;
B26 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),132); B26.Name = "B26";
FormulaData B27;
B27 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),144); B27.Name = "B27";
FormulaData B28;
B28 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),156); B28.Name = "B28";
FormulaData B29;
B29 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),168); B29.Name = "B29";
FormulaData B30;
B30 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),180); B30.Name = "B30";
FormulaData B31;
B31 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),192); B31.Name = "B31";
FormulaData B32;
B32 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),204); B32.Name = "B32";
FormulaData B33;
B33 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),216); B33.Name = "B33";
FormulaData B34;
B34 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),228); B34.Name = "B34";
FormulaData B35;
B35 = BUTTERWORTHFILTER_2POLE(((this.OPEN + this.CLOSE)/2),240); B35.Name = "B35";
FormulaData A1;
// Each A is 1 when its faster filter is strictly above its slower one, and 0 otherwise, so equal
// values give 0. In every pair the slow period is four times the fast one: A1 compares 3 with 12,
// and A5 compares 15 with 60.
A1 = IF((B1 - B4 > 0),1,0); A1.Name = "A1";
FormulaData A2;
A2 = IF((B2 - B8 > 0),1,0); A2.Name = "A2";
FormulaData A3;
A3 = IF((B3 - B12 > 0),1,0); A3.Name = "A3";
FormulaData A4;
A4 = IF((B4 - B16 > 0),1,0); A4.Name = "A4";
FormulaData A5;
A5 = IF((B5 - B20 > 0),1,0); A5.Name = "A5";
FormulaData A6;
// From A6 the slow partner changes from B(4n) to B(n+15), and the four-to-one ratio still holds:
// B6 is 18 and B21 is 72, and A20 compares 60 with 240.
A6 = IF((B6 - B21 > 0),1,0); A6.Name = "A6";
FormulaData A7;
A7 = IF((B7 - B22 > 0),1,0); A7.Name = "A7";
FormulaData A8;
A8 = IF((B8 - B23 > 0),1,0); A8.Name = "A8";
FormulaData A9;
A9 = IF((B9 - B24 > 0),1,0); A9.Name = "A9";
FormulaData A10;
A10 = IF((B10 - B25 > 0),1,0); A10.Name = "A10";
FormulaData A11;
A11 = IF((B11 - B26 > 0),1,0); A11.Name = "A11";
FormulaData A12;
A12 = IF((B12 - B27 > 0),1,0); A12.Name = "A12";
FormulaData A13;
A13 = IF((B13 - B28 > 0),1,0); A13.Name = "A13";
FormulaData A14;
A14 = IF((B14 - B29 > 0),1,0); A14.Name = "A14";
FormulaData A15;
A15 = IF((B15 - B30 > 0),1,0); A15.Name = "A15";
FormulaData A16;
A16 = IF((B16 - B31 > 0),1,0); A16.Name = "A16";
FormulaData A17;
A17 = IF((B17 - B32 > 0),1,0); A17.Name = "A17";
FormulaData A18;
A18 = IF((B18 - B33 > 0),1,0); A18.Name = "A18";
FormulaData A19;
A19 = IF((B19 - B34 > 0),1,0); A19.Name = "A19";
FormulaData A20;
A20 = IF((B20 - B35 > 0),1,0); A20.Name = "A20";
FormulaData Total;
// Total counts how many of the twenty tests are 1, so it lies between 0 and 20. DALDARA 1 reads
// its change from one bar to the next. For example, 14 then 12 counts as a fall, while 12 then 12
// does not.
Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";
#line 44 ""
Total.SetAttrs("Width3,ColorBlack");
FormulaData Closeup;
// Closeup and CloseDn split every bar by comparing CLOSE with its REF one bar back, using >= on
// one side and < on the other, so an unchanged close counts as up. Each colouring rule pairs its
// zone or trend test with one of the two. This picks between a white-brush and a solid-brush
// variant of the same colour.
Closeup = this.CLOSE >= REF(this.CLOSE,1); Closeup.Name = "Closeup";
FormulaData CloseDn;
CloseDn = this.CLOSE < REF(this.CLOSE,1); CloseDn.Name = "CloseDn";
FormulaData AA1;
// Bar colouring for DALDARA 1 to 21: AA1 to AA4 split bars into four mutually exclusive sets,
// trend-off or trend-on crossed with close up or down. Exactly one branch of the IF chain can
// match for a given DALDARA, so the nesting order does not change the result. DALDARA 1 tests whether
// Total fell from the prior bar, and DALDARA n for n from 2 to 21 tests A(n-1). Any other DALDARA value
// gives NaN here, so these four series draw nothing.
AA1 = IF((DALDARA == 1) & Total < REF(Total,1) & Closeup,this.STOCK,IF((DALDARA == 2) & A1 == 0 & Closeup,this.STOCK,IF((DALDARA == 3) & A2 == 0 & Closeup,this.STOCK,IF((DALDARA == 4) & A3 == 0 & Closeup,this.STOCK,IF((DALDARA == 5) & A4 == 0 & Closeup,this.STOCK,IF((DALDARA == 6) & A5 == 0 & Closeup,this.STOCK,IF((DALDARA == 7) & A6 == 0 & Closeup,this.STOCK,IF((DALDARA == 8) & A7 == 0 & Closeup,this.STOCK,IF((DALDARA == 9) & A8 == 0 & Closeup,this.STOCK,IF((DALDARA == 10) & A9 == 0 & Closeup,this.STOCK,IF((DALDARA == 11) & A10 == 0 & Closeup,this.STOCK,IF((DALDARA == 12) & A11 == 0 & Closeup,this.STOCK,IF((DALDARA == 13) & A12 == 0 & Closeup,this.STOCK,IF((DALDARA == 14) & A13 == 0 & Closeup,this.STOCK,IF((DALDARA == 15) & A14 == 0 & Closeup,this.STOCK,IF((DALDARA == 16) & A15 == 0 & Closeup,this.STOCK,IF((DALDARA == 17) & A16 == 0 & Closeup,this.STOCK,IF((DALDARA == 18) & A17 == 0 & Closeup,this.STOCK,IF((DALDARA == 19) & A18 == 0 & Closeup,this.STOCK,IF((DALDARA == 20) & A19 == 0 & Closeup,this.STOCK,IF((DALDARA == 21) & A20 == 0 & Closeup,this.STOCK,double.NaN))))))))))))))))))))); AA1.Name = "AA1";
#line 45 ""
// AA1 and AA2 share COLORDarkRed and differ only in brush. AA3 and AA4 do the same in Blue.
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
FormulaData AA2;
AA2 = IF((DALDARA == 1) & Total < REF(Total,1) & CloseDn,this.STOCK,IF((DALDARA == 2) & A1 == 0 & CloseDn,this.STOCK,IF((DALDARA == 3) & A2 == 0 & CloseDn,this.STOCK,IF((DALDARA == 4) & A3 == 0 & CloseDn,this.STOCK,IF((DALDARA == 5) & A4 == 0 & CloseDn,this.STOCK,IF((DALDARA == 6) & A5 == 0 & CloseDn,this.STOCK,IF((DALDARA == 7) & A6 == 0 & CloseDn,this.STOCK,IF((DALDARA == 8) & A7 == 0 & CloseDn,this.STOCK,IF((DALDARA == 9) & A8 == 0 & CloseDn,this.STOCK,IF((DALDARA == 10) & A9 == 0 & CloseDn,this.STOCK,IF((DALDARA == 11) & A10 == 0 & CloseDn,this.STOCK,IF((DALDARA == 12) & A11 == 0 & CloseDn,this.STOCK,IF((DALDARA == 13) & A12 == 0 & CloseDn,this.STOCK,IF((DALDARA == 14) & A13 == 0 & CloseDn,this.STOCK,IF((DALDARA == 15) & A14 == 0 & CloseDn,this.STOCK,IF((DALDARA == 16) & A15 == 0 & CloseDn,this.STOCK,IF((DALDARA == 17) & A16 == 0 & CloseDn,this.STOCK,IF((DALDARA == 18) & A17 == 0 & CloseDn,this.STOCK,IF((DALDARA == 19) & A18 == 0 & CloseDn,this.STOCK,IF((DALDARA == 20) & A19 == 0 & CloseDn,this.STOCK,IF((DALDARA == 21) & A20 == 0 & CloseDn,this.STOCK,double.NaN))))))))))))))))))))); AA2.Name = "AA2";
#line 46 ""
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
FormulaData AA3;
// The up-trend mirror of AA1 and AA2. For DALDARA 1 a flat Total counts as up, because the test is >=
// here and < there. For DALDARA n from 2 to 21 the tests A(n-1) == 1 and A(n-1) == 0 together cover
// every bar, since each A is only ever 0 or 1.
AA3 = IF((DALDARA == 1) & Total >= REF(Total,1) & Closeup,this.STOCK,IF((DALDARA == 2) & A1 == 1 & Closeup,this.STOCK,IF((DALDARA == 3) & A2 == 1 & Closeup,this.STOCK,IF((DALDARA == 4) & A3 == 1 & Closeup,this.STOCK,IF((DALDARA == 5) & A4 == 1 & Closeup,this.STOCK,IF((DALDARA == 6) & A5 == 1 & Closeup,this.STOCK,IF((DALDARA == 7) & A6 == 1 & Closeup,this.STOCK,IF((DALDARA == 8) & A7 == 1 & Closeup,this.STOCK,IF((DALDARA == 9) & A8 == 1 & Closeup,this.STOCK,IF((DALDARA == 10) & A9 == 1 & Closeup,this.STOCK,IF((DALDARA == 11) & A10 == 1 & Closeup,this.STOCK,IF((DALDARA == 12) & A11 == 1 & Closeup,this.STOCK,IF((DALDARA == 13) & A12 == 1 & Closeup,this.STOCK,IF((DALDARA == 14) & A13 == 1 & Closeup,this.STOCK,IF((DALDARA == 15) & A14 == 1 & Closeup,this.STOCK,IF((DALDARA == 16) & A15 == 1 & Closeup,this.STOCK,IF((DALDARA == 17) & A16 == 1 & Closeup,this.STOCK,IF((DALDARA == 18) & A17 == 1 & Closeup,this.STOCK,IF((DALDARA == 19) & A18 == 1 & Closeup,this.STOCK,IF((DALDARA == 20) & A19 == 1 & Closeup,this.STOCK,IF((DALDARA == 21) & A20 == 1 & Closeup,this.STOCK,double.NaN))))))))))))))))))))); AA3.Name = "AA3";
#line 47 ""
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA4;
AA4 = IF((DALDARA == 1) & Total >= REF(Total,1) & CloseDn,this.STOCK,IF((DALDARA == 2) & A1 == 1 & CloseDn,this.STOCK,IF((DALDARA == 3) & A2 == 1 & CloseDn,this.STOCK,IF((DALDARA == 4) & A3 == 1 & CloseDn,this.STOCK,IF((DALDARA == 5) & A4 == 1 & CloseDn,this.STOCK,IF((DALDARA == 6) & A5 == 1 & CloseDn,this.STOCK,IF((DALDARA == 7) & A6 == 1 & CloseDn,this.STOCK,IF((DALDARA == 8) & A7 == 1 & CloseDn,this.STOCK,IF((DALDARA == 9) & A8 == 1 & CloseDn,this.STOCK,IF((DALDARA == 10) & A9 == 1 & CloseDn,this.STOCK,IF((DALDARA == 11) & A10 == 1 & CloseDn,this.STOCK,IF((DALDARA == 12) & A11 == 1 & CloseDn,this.STOCK,IF((DALDARA == 13) & A12 == 1 & CloseDn,this.STOCK,IF((DALDARA == 14) & A13 == 1 & CloseDn,this.STOCK,IF((DALDARA == 15) & A14 == 1 & CloseDn,this.STOCK,IF((DALDARA == 16) & A15 == 1 & CloseDn,this.STOCK,IF((DALDARA == 17) & A16 == 1 & CloseDn,this.STOCK,IF((DALDARA == 18) & A17 == 1 & CloseDn,this.STOCK,IF((DALDARA == 19) & A18 == 1 & CloseDn,this.STOCK,IF((DALDARA == 20) & A19 == 1 & CloseDn,this.STOCK,IF((DALDARA == 21) & A20 == 1 & CloseDn,this.STOCK,double.NaN))))))))))))))))))))); AA4.Name = "AA4";
#line 48 ""
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA5;
// DALDARA 22 colours bars against the pivot channel made from DD and DD1. There are three zones: below
// PLmn, at or above PLmx, and between them (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
// When DD equals DD1, PLmn equals PLmx, so the middle zone is empty and those bars fall only into the
// below or at-or-above zones.
AA5 = IF((DALDARA == 22) & this.CLOSE < PLmn & Closeup,this.STOCK,double.NaN); AA5.Name = "AA5";
#line 49 ""
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA6;
// With DD at 101 and DD1 at 100, PLmn is 100 and PLmx is 101. A close of 99.5 lands in AA5 or AA6.
// A close of 100 or 100.5 lands in AA9 or AA10. A close of 101 or higher lands in AA7 or AA8.
AA6 = IF((DALDARA == 22) & this.CLOSE < PLmn & CloseDn,this.STOCK,double.NaN); AA6.Name = "AA6";
#line 50 ""
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA7;
AA7 = IF((DALDARA == 22) & this.CLOSE >= PLmx & Closeup,this.STOCK,double.NaN); AA7.Name = "AA7";
#line 51 ""
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8;
AA8 = IF((DALDARA == 22) & this.CLOSE >= PLmx & CloseDn,this.STOCK,double.NaN); AA8.Name = "AA8";
#line 52 ""
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA9;
AA9 = IF((DALDARA == 22) & this.CLOSE >= PLmn & this.CLOSE < PLmx & Closeup,this.STOCK,double.NaN); AA9.Name = "AA9";
#line 53 ""
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10;
AA10 = IF((DALDARA == 22) & this.CLOSE >= PLmn & this.CLOSE < PLmx & CloseDn,this.STOCK,double.NaN); AA10.Name = "AA10";
#line 54 ""
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
FormulaData AA11;
// DALDARA 23 uses the same three-zone split as DALDARA 22, but against the band between Tenkan and Kijun
// (MnTK and MxTK), with the same boundary rules.
AA11 = IF((DALDARA == 23) & this.CLOSE < MnTK & Closeup,this.STOCK,double.NaN); AA11.Name = "AA11";
#line 55 ""
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA12;
// With Tenkan 50 and Kijun 52, MnTK is 50 and MxTK is 52. A close of 49 lands in AA11 or AA12, 51
// in AA15 or AA16, and 52 in AA13 or AA14. Swapping Tenkan and Kijun gives the same zones, because
// only their MIN and MAX are read.
AA12 = IF((DALDARA == 23) & this.CLOSE < MnTK & CloseDn,this.STOCK,double.NaN); AA12.Name = "AA12";
#line 56 ""
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA13;
AA13 = IF((DALDARA == 23) & this.CLOSE >= MxTK & Closeup,this.STOCK,double.NaN); AA13.Name = "AA13";
#line 57 ""
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA14;
AA14 = IF((DALDARA == 23) & this.CLOSE >= MxTK & CloseDn,this.STOCK,double.NaN); AA14.Name = "AA14";
#line 58 ""
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA15;
AA15 = IF((DALDARA == 23) & this.CLOSE >= MnTK & this.CLOSE < MxTK & Closeup,this.STOCK,double.NaN); AA15.Name = "AA15";
#line 59 ""
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA16;
AA16 = IF((DALDARA == 23) & this.CLOSE >= MnTK & this.CLOSE < MxTK & CloseDn,this.STOCK,double.NaN); AA16.Name = "AA16";
#line 60 ""
AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
#line 61 ""
SETTEXTVISIBLE(AA1,false);
#line 62 ""
SETTEXTVISIBLE(AA2,false);
#line 63 ""
SETTEXTVISIBLE(AA3,false);
#line 64 ""
SETTEXTVISIBLE(AA4,false);
#line 65 ""
SETTEXTVISIBLE(AA5,false);
#line 66 ""
SETTEXTVISIBLE(AA6,false);
#line 67 ""
SETTEXTVISIBLE(AA7,false);
#line 68 ""
SETTEXTVISIBLE(AA8,false);
#line 69 ""
SETTEXTVISIBLE(AA9,false);
#line 70 ""
SETTEXTVISIBLE(AA10,false);
#line 71 ""
SETTEXTVISIBLE(AA11,false);
#line 72 ""
SETTEXTVISIBLE(AA12,false);
#line 73 ""
SETTEXTVISIBLE(AA13,false);
#line 74 ""
SETTEXTVISIBLE(AA14,false);
#line 75 ""
SETTEXTVISIBLE(AA15,false);
#line 76 ""
SETTEXTVISIBLE(AA16,false);
// The package holds 41 series in a fixed order: the nine band lines, then the Tenkan, Kijun,
// Chikou and Senkou lines, the six fills, DD, DD1, WD and their two fills, and last the sixteen AA
// colouring series. MID, Base, A, TR, B1 to B35, A1 to A20 and Total are computed but left out.
return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,TKBuyCloud,TKSellCloud,SenkouA_B_Buy,SenkouA_B_Sell,TK_Buy,TK_Sell,DD,DD1,WD,CloudGreen1,CloudRed1,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");
		}
/// <summary>
/// LongName returns the fixed text Clouds, and Description returns an empty string. Neither depends
/// on any parameter.
/// </summary>
public override string LongName
{
get
{
return "Clouds";
}
}
public override string Description
{
get
{
return "";
}
}
	}
}
