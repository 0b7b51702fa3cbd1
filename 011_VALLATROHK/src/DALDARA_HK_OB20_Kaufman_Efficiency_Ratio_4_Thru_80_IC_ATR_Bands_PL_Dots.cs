/*
 * Draws a chart overlay from one bar series: volatility bands around a long smoothed typical
 * price, Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded regions, short
 * pivot-style averages, and price bars recoloured by one of several rules. Run builds every series
 * from the price data, reads the public parameter fields for lengths and mode, and returns the
 * series in one package. DALDARA picks the colouring rule. Modes 1 to 21 use twenty Kaufman
 * efficiency ratios over 4 to 80 bars. Mode 22 uses the short averages, and mode 23 uses Tenkan
 * and Kijun. Each recoloured series holds the bar only where its condition is true and NaN
 * elsewhere.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using JalveVel.Edge;

	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Run reads these fields as lengths and switches. TENKANPERIOD and KIJUNPERIOD are the
		/// high/low lookbacks. KIJUNPERIOD also sets the Senkou shift, the doubled Senkou B window
		/// and the Chikou lead. CHIKOU_PLT turns the Chikou line on or off, and DALDARA selects the
		/// bar colouring.
		/// </summary>
		public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
		
		/// <summary>
		/// Registers the seven tunable parameters, one AddParam call each.
		/// </summary>
		public DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_4_Thru_80_IC_ATR_Bands_PL_Dots()
		{
			// Defaults and ranges are given as strings in the order name, default, minimum,
			// maximum. DALDARA 22 selects the pivot colouring and DALDARA 23 the Tenkan and Kijun
			// colouring.
			AddParam("BBN","60","10","100","",FormulaParamType.DEFAULT);
			AddParam("P1","1",".8","3","",FormulaParamType.DEFAULT);
			AddParam("P2","2","1.8","4","",FormulaParamType.DEFAULT);
			AddParam("TenkanPeriod","9","0","100","",FormulaParamType.DEFAULT);
			AddParam("KijunPeriod","26","0","100","",FormulaParamType.DEFAULT);
			// Range 0 to 1: at 0 the Chikou series is NaN on every bar, and any other value plots
			// it.
			AddParam("Chikou_Plt","0","0","1","",FormulaParamType.DEFAULT);
			// The default of 2 colours bars by the sign of the 4-bar efficiency ratio.
			AddParam("DALDARA","2","0","23","",FormulaParamType.DEFAULT);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first, so the price series used by every expression below come from this
			// provider.
			DataProvider = DP;
			// Typical price (H+L+C)/3, averaged over BBN bars and taken from the previous bar, so
			// the current bar's own prices do not move the band centre.
			FormulaData MID = REF(MA((H+L+C)/3,BBN),1); MID.Name = "MID";MID.SetAttrs("Width3,ColorBlue");
			// A second 60-bar smoothing of MID gives the centre line for all eight bands.
			FormulaData Base = MA(MID,60); Base.Name="Base";
			FormulaData A = 1 * ATR(10); A.Name="A";
			// The 10-bar ATR, averaged over 60 bars, is the band unit. Every band sits a fixed
			// multiple of TR from Base.
			FormulaData TR = MA(A,60); TR.Name="TR";
			// With Base 100 and TR 2, the bands come out as UB1 103.236, UB2 105.236, UB3 108.5
			// and UB4 113.7. The lower bands mirror these at 96.764, 94.764, 91.5 and 86.3.
			FormulaData UB4 = Base + 6.85 * TR; UB4.Name="UB4";UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4,false);
			FormulaData UB3 = Base + 4.25 * TR; UB3.Name="UB3";UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3,false);
			FormulaData UB2 = Base + 2.618 * TR; UB2.Name="UB2";UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2,false);
			FormulaData UB1 = Base + 1.618 * TR; UB1.Name="UB1";UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1,false);
			FormulaData Cen = Base.Clone(); Cen.Name="Cen";Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen,false);
			FormulaData LB1 = Base - 1.618 * TR; LB1.Name="LB1";LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1,false);
			FormulaData LB2 = Base - 2.618 * TR; LB2.Name="LB2";LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2,false);
			FormulaData LB3 = Base - 4.25 * TR; LB3.Name="LB3";LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3,false);
			FormulaData LB4 = Base - 6.85 * TR; LB4.Name="LB4";LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4,false);
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. Kijun below does
			// the same over KIJUNPERIOD.
			FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name="Tenkan";Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;Kijun.Name="Kijun";Kijun.SetAttrs("ColorMagenta");
			// The negative offset in REF reads the close KIJUNPERIOD bars ahead, so each close is
			// drawn KIJUNPERIOD bars back. The last KIJUNPERIOD bars have no later close to show.
			FormulaData Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));Chikou.Name="Chikou";Chikou.SetAttrs("ColorBlack");
			// Per-bar lower and upper of Tenkan and Kijun. The shading below and the mode-23
			// colouring use them.
			FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name="MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name="MxTK";
			FormulaData BLTK = (Tenkan>=Kijun); BLTK.Name="BLTK";
			FormulaData BRTK = (Tenkan<Kijun); BRTK.Name="BRTK";
			// Both Senkou lines take the value computed KIJUNPERIOD bars earlier. With the default
			// 26, Senkou B is the midpoint of a 52-bar high/low range from 26 bars ago.
			FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name="SenkouB";SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA,SenkouB); MnSAB.Name="MnSAB";
			FormulaData MxSAB = MAX(SenkouA,SenkouB); MxSAB.Name="MxSAB";
			FormulaData BLSAB = (SenkouA>=SenkouB); BLSAB.Name="BLSAB";
			FormulaData BRSAB = (SenkouA<SenkouB); BRSAB.Name="BRSAB";
			// CG shades only where even the lower of Tenkan and Kijun is above the higher Senkou
			// line. CR shades only where even the higher of the two is below the lower Senkou
			// line. When the pairs overlap, neither region is shaded.
			FormulaData CG = FILLRGN(MnTK>MxSAB,MnTK,MxSAB);CG.SetAttrs("Brush#307FFF00");
			FormulaData CR = FILLRGN(MxTK<MnSAB,MxTK,MnSAB); CR.SetAttrs("Brush#30F4A460");
			// The cloud between the Senkou lines and the band between Tenkan and Kijun each get
			// one fill per ordering. On a bar where the two lines are equal, neither fill applies.
			FormulaData UpCB = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);UpCB.SetAttrs("Brush#300000FF");
			FormulaData UpCR = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);UpCR.SetAttrs("Brush#30FF0000");
			FormulaData UpCG = FILLRGN(Tenkan>Kijun,Tenkan,Kijun);UpCG.SetAttrs("Brush#3500FFFF");
			FormulaData UpCC = FILLRGN(Kijun>Tenkan,Tenkan,Kijun);UpCC.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			// Three-bar typical-price average from the previous bar. DD1 is the same value one
			// more bar back, and WD is a 15-bar version.
			FormulaData DD = REF(MA((H+L+C)/3,3),1); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD,1); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA((H+L+C)/3,15),1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn bracket the last two DD values and act as the thresholds for mode 22.
			FormulaData PLmx = MAX(DD,DD1); PLmx.Name="PLmx";
			FormulaData PLmn = MIN(DD,DD1); PLmn.Name="PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			// DU shades where DD rose from the bar before, and DL where it fell.
			FormulaData DU = FILLRGN(DD>DD1,DD,DD1); DU.SetAttrs("Brush#5000FF00");
			FormulaData DL = FILLRGN(DD<DD1,DD,DD1); DL.SetAttrs("Brush#80008000");


			// Each block compares the close with the close n bars ago, with n running from 4 to 80
			// in steps of 4. Netchg is the net move. SumChg adds the n absolute one-bar moves over
			// the same span. Their ratio lies between -1 and 1 and is rounded to two decimals.
			// With closes 10, 11, 10.5, 11.5, 12 and n 4, the ratio is 2 / 3 = 0.667, which rounds
			// to 0.67.
			FormulaData Netchg1 = CLOSE-REF(CLOSE,4);  Netchg1.Name="Netchg1";
			FormulaData SumChg1 = SUM(ABS(CLOSE-REF(CLOSE,1)),4); SumChg1.Name="SumChg1";
			FormulaData KER1 = ROUND(Netchg1/SumChg1,2); KER1.Name="KER1";

			FormulaData Netchg2 = CLOSE-REF(CLOSE,8);  Netchg2.Name="Netchg2";
			FormulaData SumChg2 = SUM(ABS(CLOSE-REF(CLOSE,1)),8); SumChg2.Name="SumChg2";
			FormulaData KER2 = ROUND(Netchg2/SumChg2,2); KER2.Name="KER2";

			FormulaData Netchg3 = CLOSE-REF(CLOSE,12);  Netchg3.Name="Netchg3";
			FormulaData SumChg3 = SUM(ABS(CLOSE-REF(CLOSE,1)),12); SumChg3.Name="SumChg3";
			FormulaData KER3 = ROUND(Netchg3/SumChg3,2); KER3.Name="KER3";

			FormulaData Netchg4 = CLOSE-REF(CLOSE,16);  Netchg4.Name="Netchg4";
			FormulaData SumChg4 = SUM(ABS(CLOSE-REF(CLOSE,1)),16); SumChg4.Name="SumChg4";
			FormulaData KER4 = ROUND(Netchg4/SumChg4,2); KER4.Name="KER4";

			FormulaData Netchg5 = CLOSE-REF(CLOSE,20);  Netchg5.Name="Netchg5";
			FormulaData SumChg5 = SUM(ABS(CLOSE-REF(CLOSE,1)),20); SumChg5.Name="SumChg5";
			FormulaData KER5 = ROUND(Netchg5/SumChg5,2); KER5.Name="KER5";

			FormulaData Netchg6 = CLOSE-REF(CLOSE,24);  Netchg6.Name="Netchg6";
			FormulaData SumChg6 = SUM(ABS(CLOSE-REF(CLOSE,1)),24); SumChg6.Name="SumChg6";
			FormulaData KER6 = ROUND(Netchg6/SumChg6,2); KER6.Name="KER6";

			FormulaData Netchg7 = CLOSE-REF(CLOSE,28);  Netchg7.Name="Netchg7";
			FormulaData SumChg7 = SUM(ABS(CLOSE-REF(CLOSE,1)),28); SumChg7.Name="SumChg7";
			FormulaData KER7 = ROUND(Netchg7/SumChg7,2); KER7.Name="KER7";

			FormulaData Netchg8 = CLOSE-REF(CLOSE,32);  Netchg8.Name="Netchg8";
			FormulaData SumChg8 = SUM(ABS(CLOSE-REF(CLOSE,1)),32); SumChg8.Name="SumChg8";
			FormulaData KER8 = ROUND(Netchg8/SumChg8,2); KER8.Name="KER8";

			FormulaData Netchg9 = CLOSE-REF(CLOSE,36);  Netchg9.Name="Netchg9";
			FormulaData SumChg9 = SUM(ABS(CLOSE-REF(CLOSE,1)),36); SumChg9.Name="SumChg9";
			FormulaData KER9 = ROUND(Netchg9/SumChg9,2); KER9.Name="KER9";

			FormulaData Netchg10 = CLOSE-REF(CLOSE,40);  Netchg10.Name="Netchg10";
			FormulaData SumChg10 = SUM(ABS(CLOSE-REF(CLOSE,1)),40); SumChg10.Name="SumChg10";
			FormulaData KER10 = ROUND(Netchg10/SumChg10,2); KER10.Name="KER10";

			FormulaData Netchg11 = CLOSE-REF(CLOSE,44);  Netchg11.Name="Netchg11";
			FormulaData SumChg11 = SUM(ABS(CLOSE-REF(CLOSE,1)),44); SumChg11.Name="SumChg11";
			FormulaData KER11 = ROUND(Netchg11/SumChg11,2); KER11.Name="KER11";

			FormulaData Netchg12 = CLOSE-REF(CLOSE,48);  Netchg12.Name="Netchg12";
			FormulaData SumChg12 = SUM(ABS(CLOSE-REF(CLOSE,1)),48); SumChg12.Name="SumChg12";
			FormulaData KER12 = ROUND(Netchg12/SumChg12,2); KER12.Name="KER12";

			FormulaData Netchg13 = CLOSE-REF(CLOSE,52);  Netchg13.Name="Netchg13";
			FormulaData SumChg13 = SUM(ABS(CLOSE-REF(CLOSE,1)),52); SumChg13.Name="SumChg13";
			FormulaData KER13 = ROUND(Netchg13/SumChg13,2); KER13.Name="KER13";

			FormulaData Netchg14 = CLOSE-REF(CLOSE,56);  Netchg14.Name="Netchg14";
			FormulaData SumChg14 = SUM(ABS(CLOSE-REF(CLOSE,1)),56); SumChg14.Name="SumChg14";
			FormulaData KER14 = ROUND(Netchg14/SumChg14,2); KER14.Name="KER14";

			FormulaData Netchg15 = CLOSE-REF(CLOSE,60);  Netchg15.Name="Netchg15";
			FormulaData SumChg15 = SUM(ABS(CLOSE-REF(CLOSE,1)),60); SumChg15.Name="SumChg15";
			FormulaData KER15 = ROUND(Netchg15/SumChg15,2); KER15.Name="KER15";

			FormulaData Netchg16 = CLOSE-REF(CLOSE,64);  Netchg16.Name="Netchg16";
			FormulaData SumChg16 = SUM(ABS(CLOSE-REF(CLOSE,1)),64); SumChg16.Name="SumChg16";
			FormulaData KER16 = ROUND(Netchg16/SumChg16,2); KER16.Name="KER16";

			FormulaData Netchg17 = CLOSE-REF(CLOSE,68);  Netchg17.Name="Netchg17";
			FormulaData SumChg17 = SUM(ABS(CLOSE-REF(CLOSE,1)),68); SumChg17.Name="SumChg17";
			FormulaData KER17 = ROUND(Netchg17/SumChg17,2); KER17.Name="KER17";

			FormulaData Netchg18 = CLOSE-REF(CLOSE,72);  Netchg18.Name="Netchg18";
			FormulaData SumChg18 = SUM(ABS(CLOSE-REF(CLOSE,1)),72); SumChg18.Name="SumChg18";
			FormulaData KER18 = ROUND(Netchg18/SumChg18,2); KER18.Name="KER18";

			FormulaData Netchg19 = CLOSE-REF(CLOSE,76);  Netchg19.Name="Netchg19";
			FormulaData SumChg19 = SUM(ABS(CLOSE-REF(CLOSE,1)),76); SumChg19.Name="SumChg19";
			FormulaData KER19 = ROUND(Netchg19/SumChg19,2); KER19.Name="KER19";

			FormulaData Netchg20 = CLOSE-REF(CLOSE,80);  Netchg20.Name="Netchg20";
			FormulaData SumChg20 = SUM(ABS(CLOSE-REF(CLOSE,1)),80); SumChg20.Name="SumChg20";
			FormulaData KER20 = ROUND(Netchg20/SumChg20,2); KER20.Name="KER20";

			// Each flag is 1 when its ratio is zero or positive, which means the close is at or
			// above the close n bars back. Rounding comes first, so a ratio of -0.004 rounds to
			// zero and still gives 1.
			FormulaData A1 = IF(KER1>=0,1,0); A1.Name="A1";
			FormulaData A2 = IF(KER2>=0,1,0); A2.Name="A2";
			FormulaData A3 = IF(KER3>=0,1,0); A3.Name="A3";
			FormulaData A4 = IF(KER4>=0,1,0); A4.Name="A4";
			FormulaData A5 = IF(KER5>=0,1,0); A5.Name="A5";
			FormulaData A6 = IF(KER6>=0,1,0); A6.Name="A6";
			FormulaData A7 = IF(KER7>=0,1,0); A7.Name="A7";
			FormulaData A8 = IF(KER8>=0,1,0); A8.Name="A8";
			FormulaData A9 = IF(KER9>=0,1,0); A9.Name="A9";
			FormulaData A10 = IF(KER10>=0,1,0); A10.Name="A10";
			FormulaData A11 = IF(KER11>=0,1,0); A11.Name="A11";
			FormulaData A12 = IF(KER12>=0,1,0); A12.Name="A12";
			FormulaData A13 = IF(KER13>=0,1,0); A13.Name="A13";
			FormulaData A14 = IF(KER14>=0,1,0); A14.Name="A14";
			FormulaData A15 = IF(KER15>=0,1,0); A15.Name="A15";
			FormulaData A16 = IF(KER16>=0,1,0); A16.Name="A16";
			FormulaData A17 = IF(KER17>=0,1,0); A17.Name="A17";
			FormulaData A18 = IF(KER18>=0,1,0); A18.Name="A18";
			FormulaData A19 = IF(KER19>=0,1,0); A19.Name="A19";
			FormulaData A20 = IF(KER20>=0,1,0); A20.Name="A20";
			// Total counts how many of the twenty horizons are non-negative, from 0 to 20. Mode 1
			// compares it with the previous bar.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total,5); TotalA.Name="TotalA";TotalA.SetAttrs("Width3,ColorRed");
			// Closeup and CloseDn are exact complements, so within one DALDARA mode a bar that meets
			// its condition falls into exactly one hollow or filled series.
			FormulaData Closeup = CLOSE>=REF(CLOSE,1); Closeup.Name="Closeup";
			FormulaData CloseDn = CLOSE<REF(CLOSE,1); CloseDn.Name="CloseDn";
			// DALDARA 1 compares Total with the previous bar; DALDARA 2 to 21 each pick one sign flag, DALDARA
			// n reading A(n-1), so DALDARA 2 uses the 4-bar ratio and DALDARA 21 the 80-bar one. Any other
			// DALDARA value yields NaN on every bar, so no bar is painted by this series.
			FormulaData AA1 = IF(DALDARA==1 & Total<REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==0 & Closeup,STOCK,IF(DALDARA==3 & A2==0 & Closeup,STOCK,IF(DALDARA==4 & A3==0 & Closeup,STOCK,IF(DALDARA==5 & A4==0 & Closeup,STOCK,IF(DALDARA==6 & A5==0 & Closeup,STOCK,IF(DALDARA==7 & A6==0 & Closeup,STOCK,IF(DALDARA==8 & A7==0 & Closeup,STOCK,IF(DALDARA==9 & A8==0 & Closeup,STOCK,IF(DALDARA==10 & A9==0 & Closeup,STOCK,IF(DALDARA==11 & A10==0 & Closeup,STOCK,IF(DALDARA==12 & A11==0 & Closeup,STOCK,IF(DALDARA==13 & A12==0 & Closeup,STOCK,IF(DALDARA==14 & A13==0 & Closeup,STOCK,IF(DALDARA==15 & A14==0 & Closeup,STOCK,IF(DALDARA==16 & A15==0 & Closeup,STOCK,IF(DALDARA==17 & A16==0 & Closeup,STOCK,IF(DALDARA==18 & A17==0 & Closeup,STOCK,IF(DALDARA==19 & A18==0 & Closeup,STOCK,IF(DALDARA==20 & A19==0 & Closeup,STOCK,IF(DALDARA==21 & A20==0 & Closeup,STOCK,double.NaN)))))))))))))))))))));AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA2 = IF(DALDARA==1 & Total<REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==0 & CloseDn,STOCK,IF(DALDARA==3 & A2==0 & CloseDn,STOCK,IF(DALDARA==4 & A3==0 & CloseDn,STOCK,IF(DALDARA==5 & A4==0 & CloseDn,STOCK,IF(DALDARA==6 & A5==0 & CloseDn,STOCK,IF(DALDARA==7 & A6==0 & CloseDn,STOCK,IF(DALDARA==8 & A7==0 & CloseDn,STOCK,IF(DALDARA==9 & A8==0 & CloseDn,STOCK,IF(DALDARA==10 & A9==0 & CloseDn,STOCK,IF(DALDARA==11 & A10==0 & CloseDn,STOCK,IF(DALDARA==12 & A11==0 & CloseDn,STOCK,IF(DALDARA==13 & A12==0 & CloseDn,STOCK,IF(DALDARA==14 & A13==0 & CloseDn,STOCK,IF(DALDARA==15 & A14==0 & CloseDn,STOCK,IF(DALDARA==16 & A15==0 & CloseDn,STOCK,IF(DALDARA==17 & A16==0 & CloseDn,STOCK,IF(DALDARA==18 & A17==0 & CloseDn,STOCK,IF(DALDARA==19 & A18==0 & CloseDn,STOCK,IF(DALDARA==20 & A19==0 & CloseDn,STOCK,IF(DALDARA==21 & A20==0 & CloseDn,STOCK,double.NaN)))))))))))))))))))));AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// The blue pair mirrors AA1 and AA2. They apply where the chosen ratio is non-negative
			// or, in mode 1, where Total held or rose. Within a mode, each bar meets the condition
			// of exactly one of the four series.
			FormulaData AA3 = IF(DALDARA==1 & Total>=REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==1 & Closeup,STOCK,IF(DALDARA==3 & A2==1 & Closeup,STOCK,IF(DALDARA==4 & A3==1 & Closeup,STOCK,IF(DALDARA==5 & A4==1 & Closeup,STOCK,IF(DALDARA==6 & A5==1 & Closeup,STOCK,IF(DALDARA==7 & A6==1 & Closeup,STOCK,IF(DALDARA==8 & A7==1 & Closeup,STOCK,IF(DALDARA==9 & A8==1 & Closeup,STOCK,IF(DALDARA==10 & A9==1 & Closeup,STOCK,IF(DALDARA==11 & A10==1 & Closeup,STOCK,IF(DALDARA==12 & A11==1 & Closeup,STOCK,IF(DALDARA==13 & A12==1 & Closeup,STOCK,IF(DALDARA==14 & A13==1 & Closeup,STOCK,IF(DALDARA==15 & A14==1 & Closeup,STOCK,IF(DALDARA==16 & A15==1 & Closeup,STOCK,IF(DALDARA==17 & A16==1 & Closeup,STOCK,IF(DALDARA==18 & A17==1 & Closeup,STOCK,IF(DALDARA==19 & A18==1 & Closeup,STOCK,IF(DALDARA==20 & A19==1 & Closeup,STOCK,IF(DALDARA==21 & A20==1 & Closeup,STOCK,double.NaN)))))))))))))))))))));AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==1 & CloseDn,STOCK,IF(DALDARA==3 & A2==1 & CloseDn,STOCK,IF(DALDARA==4 & A3==1 & CloseDn,STOCK,IF(DALDARA==5 & A4==1 & CloseDn,STOCK,IF(DALDARA==6 & A5==1 & CloseDn,STOCK,IF(DALDARA==7 & A6==1 & CloseDn,STOCK,IF(DALDARA==8 & A7==1 & CloseDn,STOCK,IF(DALDARA==9 & A8==1 & CloseDn,STOCK,IF(DALDARA==10 & A9==1 & CloseDn,STOCK,IF(DALDARA==11 & A10==1 & CloseDn,STOCK,IF(DALDARA==12 & A11==1 & CloseDn,STOCK,IF(DALDARA==13 & A12==1 & CloseDn,STOCK,IF(DALDARA==14 & A13==1 & CloseDn,STOCK,IF(DALDARA==15 & A14==1 & CloseDn,STOCK,IF(DALDARA==16 & A15==1 & CloseDn,STOCK,IF(DALDARA==17 & A16==1 & CloseDn,STOCK,IF(DALDARA==18 & A17==1 & CloseDn,STOCK,IF(DALDARA==19 & A18==1 & CloseDn,STOCK,IF(DALDARA==20 & A19==1 & CloseDn,STOCK,IF(DALDARA==21 & A20==1 & CloseDn,STOCK,double.NaN)))))))))))))))))))));AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 places the close against PLmn and PLmx. With DD 10.2 and DD1 10.0, a close
			// of 9.9 is red, 10.1 is gold and 10.2 is blue.
			FormulaData AA5 = IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK,double.NaN);AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK,double.NaN);AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK,double.NaN);AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN);AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly on PLmn, below PLmx, is gold. A close equal to PLmx goes to AA7 or
			// AA8 through their >= test.
			FormulaData AA9 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN);AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN);AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 applies the same three-way split against the lower and upper of Tenkan and
			// Kijun.
			FormulaData AA11 = IF(DALDARA==23 & CLOSE<MnTK & Closeup,STOCK,double.NaN);AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA==23 & CLOSE<MnTK & CloseDn,STOCK,double.NaN);AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA==23 & CLOSE>=MxTK & Closeup,STOCK,double.NaN);AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN);AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly on MnTK, below MxTK, is gold; when Tenkan equals Kijun the
			// middle band is empty.
			FormulaData AA15 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN);AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN);AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
			// The order of the array sets the order of the returned series. With DALDARA at 0,
			// every AA series is NaN on all bars and no bar is recoloured.
			return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,
				CG,CR,UpCB,UpCR,UpCG,UpCC,DD,DD1,WD,DU,DL,
				AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
			},"");
		}

		public override string LongName
		{
			// Name reported for this formula through the LongName override.
			get { return "Clouds"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
