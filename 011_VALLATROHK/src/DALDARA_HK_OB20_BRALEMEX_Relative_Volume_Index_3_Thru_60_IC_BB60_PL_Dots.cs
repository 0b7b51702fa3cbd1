/*
 * Builds chart series from bar prices and volume and returns them in one package for drawing. Run
 * reads the public parameter fields and builds five groups in order: lagged bands, Ichimoku lines
 * with shaded fills, short typical-price averages with fills, a twenty-horizon volume score, and
 * the bar-recolouring series AA1 to AA16. The recolouring series reuse the earlier ones (Total, A1
 * to A20, PLmn, PLmx, MnTK, MxTK), so those must be computed first. Only the drawn series are
 * returned; the score series stay internal.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	/// <summary>
	/// This draws bands around a lagged typical price average, a Tenkan/Kijun cloud and short PL
	/// averages. It then recolours price bars in the mode chosen by DALDARA.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_3_Thru_60_IC_BB60_PL_Dots: FormulaBase
	{
		/// <summary>
		/// Window length for both the typical-price average behind MID and the population standard
		/// deviation of the close that sets the band widths.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Deviation multiplier for the inner pair HL and LL.
		/// </summary>
		public double P1;
		/// <summary>
		/// Deviation multiplier for the outer pair HL2 and LL2.
		/// </summary>
		public double P2;
		/// <summary>
		/// High and low lookback for Tenkan.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Used four ways: the Kijun lookback, the lag on both Senkou lines, the negative shift of
		/// Chikou, and half the SenkouB lookback. At 26, SenkouB spans 52 bars and is drawn 26 bars
		/// late.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes every Chikou value NaN, so the line is hidden; any other value shows it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Paint mode: 1 uses the fall in Total, 2 to 21 use A1 to A20, 22 uses the PL band, and 23
		/// uses the Tenkan and Kijun band. Any other value makes every AA series NaN, so this
		/// formula recolours no bars.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Registers the seven user parameters under the names that match the fields above.
		/// </summary>
		public DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_3_Thru_60_IC_BB60_PL_Dots()
		{
			AddParam("BBN","60","10","100","",0);
			AddParam("P1","1",".8","3","",0);
			AddParam("P2","2","1.8","4","",0);
			AddParam("TenkanPeriod","9","0","100","",0);
			AddParam("KijunPeriod","26","0","100","",0);
			AddParam("Chikou_Plt","0","0","1","",0);
			AddParam("DALDARA","2","0","23","",0);
		}

		/// <summary>
		/// Each call rebuilds every series from the provider's bars. DP is stored on the instance
		/// before any series expression below is evaluated.
		/// </summary>
		public override FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP )
		{
			this.DataProvider = DP;

			FormulaData MID;
			FormulaData HL;
			FormulaData LL;
			FormulaData HL2;
			FormulaData LL2;
			FormulaData Tenkan;
			FormulaData Kijun;
			FormulaData Chikou;
			FormulaData MnTK;
			FormulaData MxTK;
			FormulaData SenkouA;
			FormulaData SenkouB;
			FormulaData MnSAB;
			FormulaData MxSAB;
			FormulaData FillInTriangle;
			FormulaData FillOutTriangle;
			FormulaData FillCloud;
			FormulaData FillCloud2;
			FormulaData FillCloud3;
			FormulaData FillCloud4;
			FormulaData PLdd;
			FormulaData PLdd1;
			FormulaData PLww;
			FormulaData PLmx;
			FormulaData PLmn;
			FormulaData FillPL;
			FormulaData FillPL2;
			FormulaData B1;
			FormulaData B2;
			FormulaData B3;
			FormulaData B4;
			FormulaData B5;
			FormulaData B6;
			FormulaData B7;
			FormulaData B8;
			FormulaData B9;
			FormulaData B10;
			FormulaData B11;
			FormulaData B12;
			FormulaData B13;
			FormulaData B14;
			FormulaData B15;
			FormulaData B16;
			FormulaData B17;
			FormulaData B18;
			FormulaData B19;
			FormulaData B20;
			FormulaData A1;
			FormulaData A2;
			FormulaData A3;
			FormulaData A4;
			FormulaData A5;
			FormulaData A6;
			FormulaData A7;
			FormulaData A8;
			FormulaData A9;
			FormulaData A10;
			FormulaData A11;
			FormulaData A12;
			FormulaData A13;
			FormulaData A14;
			FormulaData A15;
			FormulaData A16;
			FormulaData A17;
			FormulaData A18;
			FormulaData A19;
			FormulaData A20;
			FormulaData Total;
			FormulaData TotalA;
			FormulaData BBUP;
			FormulaData BBDN;
			FormulaData AA1;
			FormulaData AA2;
			FormulaData AA3;
			FormulaData AA4;
			FormulaData AA5;
			FormulaData AA6;
			FormulaData AA7;
			FormulaData AA8;
			FormulaData AA9;
			FormulaData AA10;
			FormulaData AA11;
			FormulaData AA12;
			FormulaData AA13;
			FormulaData AA14;
			FormulaData AA15;
			FormulaData AA16;
			
			
			///////// A. Bollinger Bands.
			MID=REF(MA((H+L+C)/3,BBN),1); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
			// MID is lagged one bar, but the deviation is not. For example, with MID at 100 and
			// STDP at 2, P1 of 1 puts HL at 102 and LL at 98, and P2 of 2 puts HL2 at 104 and LL2
			// at 96.
			HL=MID + P1*STDP(CLOSE,BBN); HL.Name="HL"; HL.SetAttrs("Width2,ColorBlack");
			LL=MID - P1*STDP(CLOSE,BBN); LL.Name="LL"; LL.SetAttrs("Width2,ColorBlack");
			HL2=MID + P2*STDP(CLOSE,BBN); HL2.Name="HL2"; HL2.SetAttrs("Width2,ColorBlack");
			LL2=MID  - P2*STDP(CLOSE,BBN); LL2.Name="LL2"; LL2.SetAttrs("Width2,ColorBlack");
			
			// Switches off the value text for the band lines only; the lines themselves are still
			// returned and drawn.
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			///B. Ichimoku Clouds
			
			Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
			// Each line is the midpoint of the period's highest high and lowest low. For example,
			// a high of 110 and a low of 100 give 105.
			Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
			// A negative REF offset reads the close KIJUNPERIOD bars ahead. Each close is
			// therefore drawn that many bars back, and the latest bars have no later close to
			// read.
			Chikou=IF(CHIKOU_PLT==0, NaN, REF(C, -KIJUNPERIOD)); Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");

			//Kumo (Cloud) with Forward Shift of 26
			MnTK=MIN(Tenkan,Kijun); MnTK.Name="MnTK";
			// MnTK and MxTK bound the Tenkan–Kijun band. The fills and mode 23 read these bounds.
			MxTK=MAX(Tenkan,Kijun); MxTK.Name="MxTK";
			(Tenkan>=Kijun).Name="BLTK";
			(Tenkan<Kijun).Name="BRTK";
			// The positive REF offset reads the midpoint from KIJUNPERIOD bars earlier, which
			// pushes the cloud forward on the chart.
			SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
			// Uses a lookback of twice KIJUNPERIOD with the same forward lag as SenkouA.
			SenkouB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");
			
			//Kumo Paint
			MnSAB=MIN(SenkouA,SenkouB); MnSAB.Name="MnSAB";
			MxSAB=MAX(SenkouA,SenkouB); MxSAB.Name="MxSAB";
			(SenkouA>=SenkouB).Name="BLSAB";
			(SenkouA<SenkouB).Name="BRSAB";
			
			// Shades the gap between the cloud and the Tenkan–Kijun band: green where both lines
			// sit above the whole cloud, sandy where both sit below it.
			FillInTriangle=FILLRGN(MnTK>MxSAB, MnTK, MxSAB); FillInTriangle.SetAttrs("Brush#307FFF00");
			FillOutTriangle=FILLRGN(MxTK<MnSAB, MxTK, MnSAB); FillOutTriangle.SetAttrs("Brush#30F4A460");
			// FillCloud and FillCloud2 share their bounds and differ only in the condition, so
			// each bar gets at most one colour. Bars where the two Senkou lines are equal get
			// neither.
			FillCloud=FILLRGN(SenkouA>SenkouB, SenkouA, SenkouB); FillCloud.SetAttrs("Brush#300000FF");
			FillCloud2=FILLRGN(SenkouB>SenkouA, SenkouA, SenkouB); FillCloud2.SetAttrs("Brush#30FF0000");
			// Same split for Tenkan against Kijun: cyan when Tenkan is higher, magenta when Kijun
			// is higher, and nothing when they are equal.
			FillCloud3=FILLRGN(Tenkan>Kijun, Tenkan, Kijun); FillCloud3.SetAttrs("Brush#3500FFFF");
			FillCloud4=FILLRGN(Kijun>Tenkan, Tenkan, Kijun); FillCloud4.SetAttrs("Brush#30FF00FF");
			
			
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			/////E. Plot PL (DD and WW)
			
			PLdd=REF(MA((H+L+C)/3,3),1);
			// PLdd is the 3-bar typical-price average ending on the prior bar. Typical prices of
			// 9, 10 and 11 give 10.
			PLdd.Name="DD"; PLdd.SetAttrs("Width2,ColorDarkGreen");
			// PLdd1 is PLdd one bar further back. PLww is the 15-bar average, also lagged one bar.
			PLdd1=REF(PLdd,1); PLdd1.Name="DD1"; PLdd1.SetAttrs("Width2,ColorDarkGreen");
			PLww=REF(MA((H+L+C)/3,15),1); PLww.Name="WD"; PLww.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn bound the band between the current and prior PLdd values. Mode 22
			// reads this band.
			PLmx=MAX(PLdd,PLdd1); PLmx.Name="PLmx";
			PLmn=MIN(PLdd,PLdd1); PLmn.Name="PLmn";
			
			SETTEXTVISIBLE(PLdd, false);
			SETTEXTVISIBLE(PLdd1, false);
			SETTEXTVISIBLE(PLww, false);
			
			// Light green while PLdd is rising over PLdd1 and darker green while it is falling.
			// Equal values get no fill.
			FillPL=FILLRGN(PLdd>PLdd1, PLdd, PLdd1); FillPL.SetAttrs("Brush#5000FF00");
			FillPL2=FILLRGN(PLdd<PLdd1, PLdd, PLdd1); FillPL2.SetAttrs("Brush#80008000");
			
			
			//////////// F. Relative Volume Index
			B1=MA(IF(C>REF(C,3),1,-1)*(V/MA(V,3 )),3);      B1.Name="B1";
			// Each Bk averages, over k bars, a sign times relative volume. The sign is +1 if the
			// close beats the close k bars back, otherwise -1, so an equal close counts as -1. For
			// example, at k=3 with V=300 and MA(V,3)=200, a higher close adds +1.5 to the average.
			B2=MA(IF(C>REF(C,6),1,-1)*(V/MA(V,6 )),6);      B2.Name="B2";
			B3=MA(IF(C>REF(C,9),1,-1)*(V/MA(V,9 )),9);      B3.Name="B3";
			B4=MA(IF(C>REF(C,12),1,-1)*(V/MA(V,12)),12);     B4.Name="B4"; 
			B5=MA(IF(C>REF(C,15),1,-1)*(V/MA(V,15)),15);     B5.Name="B5";
			B6=MA(IF(C>REF(C,18),1,-1)*(V/MA(V,18)),18);     B6.Name="B6";
			B7=MA(IF(C>REF(C,21),1,-1)*(V/MA(V,21)),21);     B7.Name="B7";
			B8=MA(IF(C>REF(C,24),1,-1)*(V/MA(V,24)),24);     B8.Name="B8";
			B9=MA(IF(C>REF(C,27),1,-1)*(V/MA(V,27)),27);     B9.Name="B9";
			B10=MA(IF(C>REF(C,30),1,-1)*(V/MA(V,30)),30);    B10.Name="B10";
			B11=MA(IF(C>REF(C,33),1,-1)*(V/MA(V,33)),33);    B11.Name="B11";
			B12=MA(IF(C>REF(C,36),1,-1)*(V/MA(V,36)),36);    B12.Name="B12";
			B13=MA(IF(C>REF(C,39),1,-1)*(V/MA(V,39)),39);    B13.Name="B13";
			B14=MA(IF(C>REF(C,42),1,-1)*(V/MA(V,42)),42);    B14.Name="B14";
			B15=MA(IF(C>REF(C,45),1,-1)*(V/MA(V,45)),45);    B15.Name="B15";
			B16=MA(IF(C>REF(C,48),1,-1)*(V/MA(V,48)),48);    B16.Name="B16";
			B17=MA(IF(C>REF(C,51),1,-1)*(V/MA(V,51)),51);    B17.Name="B17";
			B18=MA(IF(C>REF(C,54),1,-1)*(V/MA(V,54)),54);    B18.Name="B18";
			B19=MA(IF(C>REF(C,57),1,-1)*(V/MA(V,57)),57);    B19.Name="B19";
			B20=MA(IF(C>REF(C,60),1,-1)*(V/MA(V,60)),60);    B20.Name="B20";

			// Ak is 1 when Bk is zero or above and 0 when it is negative. This is what turns the
			// twenty scores into votes.
			A1=IF(B1>=0,1,0); A1.Name="A1";
			A2=IF(B2>=0,1,0); A2.Name="A2";
			A3=IF(B3>=0,1,0);  A3.Name="A3";
			A4=IF(B4>=0,1,0);  A4.Name="A4";
			A5=IF(B5>=0,1,0); A5.Name="A5";
			A6=IF(B6>=0,1,0); A6.Name="A6";
			A7=IF(B7>=0,1,0); A7.Name="A7";
			A8=IF(B8>=0,1,0); A8.Name="A8";
			A9=IF(B9>=0,1,0); A9.Name="A9";
			A10=IF(B10>=0,1,0); A10.Name="A10";
			A11=IF(B11>=0,1,0); A11.Name="A11";
			A12=IF(B12>=0,1,0); A12.Name="A12";
			A13=IF(B13>=0,1,0); A13.Name="A13";
			A14=IF(B14>=0,1,0); A14.Name="A14";
			A15=IF(B15>=0,1,0); A15.Name="A15";
			A16=IF(B16>=0,1,0); A16.Name="A16";
			A17=IF(B17>=0,1,0); A17.Name="A17";
			A18=IF(B18>=0,1,0); A18.Name="A18";
			A19=IF(B19>=0,1,0);  A19.Name="A19";
			A20=IF(B20>=0,1,0); A20.Name="A20";
			
			// Total counts the horizons (3 to 60 bars) with non-negative scores, so it ranges from
			// 0 to 20. Twelve non-negative horizons give 12.
			Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
			TotalA=MA(Total,5); TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");
			// BBUP and BBDN are exact complements, and an unchanged close counts as up. In every
			// mode this choice selects a hollow body (white brush) or a filled body.
			BBUP=CLOSE>=REF(CLOSE,1);BBUP.Name="Closeup";
			BBDN=CLOSE<REF(CLOSE,1);BBDN.Name="CloseDn";
			
			// DALDARA 1 paints by whether Total fell against the prior bar. DALDARA 2 to 21 paint by A1 to
			// A20, so DALDARA n reads A(n-1). DALDARA holds one value, so at most one branch of the chain
			// can match. A bar that matches none gets NaN and is left undrawn here.
			AA1=IF(DALDARA==1 & Total<REF(Total,1) & BBUP, STOCK, IF(DALDARA==2 & A1==0 & BBUP, STOCK, IF(DALDARA==3 & A2==0 & BBUP, STOCK, IF(DALDARA==4 & A3==0 & BBUP, STOCK, IF(DALDARA==5 & A4==0 & BBUP, STOCK, IF(DALDARA==6 & A5==0 & BBUP, STOCK, IF(DALDARA==7 & A6==0 & BBUP, STOCK, IF(DALDARA==8 & A7==0 & BBUP, STOCK, IF(DALDARA==9 & A8==0 & BBUP, STOCK, IF(DALDARA==10 & A9==0 & BBUP, STOCK, IF(DALDARA==11 & A10==0 & BBUP, STOCK, IF(DALDARA==12 & A11==0 & BBUP, STOCK, IF(DALDARA==13 & A12==0 & BBUP, STOCK, IF(DALDARA==14 & A13==0 & BBUP, STOCK, IF(DALDARA==15 & A14==0 & BBUP, STOCK, IF(DALDARA==16 & A15==0 & BBUP, STOCK, IF(DALDARA==17 & A16==0 & BBUP, STOCK, IF(DALDARA==18 & A17==0 & BBUP, STOCK, IF(DALDARA==19 & A18==0 & BBUP, STOCK, IF(DALDARA==20 & A19==0 & BBUP, STOCK, IF(DALDARA==21 & A20==0 & BBUP, STOCK, NaN)))))))))))))))))))));AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// The same chain as AA1 but gated on BBDN, so the matching down-close bars get a
			// filled dark red body instead.
			AA2=IF(DALDARA==1 & Total<REF(Total,1) & BBDN, STOCK, IF(DALDARA==2 & A1==0 & BBDN, STOCK, IF(DALDARA==3 & A2==0 & BBDN, STOCK, IF(DALDARA==4 & A3==0 & BBDN, STOCK, IF(DALDARA==5 & A4==0 & BBDN, STOCK, IF(DALDARA==6 & A5==0 & BBDN, STOCK, IF(DALDARA==7 & A6==0 & BBDN, STOCK, IF(DALDARA==8 & A7==0 & BBDN, STOCK, IF(DALDARA==9 & A8==0 & BBDN, STOCK, IF(DALDARA==10 & A9==0 & BBDN, STOCK, IF(DALDARA==11 & A10==0 & BBDN, STOCK, IF(DALDARA==12 & A11==0 & BBDN, STOCK, IF(DALDARA==13 & A12==0 & BBDN, STOCK, IF(DALDARA==14 & A13==0 & BBDN, STOCK, IF(DALDARA==15 & A14==0 & BBDN, STOCK, IF(DALDARA==16 & A15==0 & BBDN, STOCK, IF(DALDARA==17 & A16==0 & BBDN, STOCK, IF(DALDARA==18 & A17==0 & BBDN, STOCK, IF(DALDARA==19 & A18==0 & BBDN, STOCK, IF(DALDARA==20 & A19==0 & BBDN, STOCK, IF(DALDARA==21 & A20==0 & BBDN, STOCK, NaN)))))))))))))))))))));AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// This mirrors AA1 with the opposite test (Total rising or equal, or A equal to 1).
			// For DALDARA 1 to 21, each bar with defined inputs lands in exactly one of AA1 to AA4.
			// The up or down close picks the hollow or filled body.
			AA3=IF(DALDARA==1 & Total>=REF(Total,1) & BBUP, STOCK, IF(DALDARA==2 & A1==1 & BBUP, STOCK, IF(DALDARA==3 & A2==1 & BBUP, STOCK, IF(DALDARA==4 & A3==1 & BBUP, STOCK, IF(DALDARA==5 & A4==1 & BBUP, STOCK, IF(DALDARA==6 & A5==1 & BBUP, STOCK, IF(DALDARA==7 & A6==1 & BBUP, STOCK, IF(DALDARA==8 & A7==1 & BBUP, STOCK, IF(DALDARA==9 & A8==1 & BBUP, STOCK, IF(DALDARA==10 & A9==1 & BBUP, STOCK, IF(DALDARA==11 & A10==1 & BBUP, STOCK, IF(DALDARA==12 & A11==1 & BBUP, STOCK, IF(DALDARA==13 & A12==1 & BBUP, STOCK, IF(DALDARA==14 & A13==1 & BBUP, STOCK, IF(DALDARA==15 & A14==1 & BBUP, STOCK, IF(DALDARA==16 & A15==1 & BBUP, STOCK, IF(DALDARA==17 & A16==1 & BBUP, STOCK, IF(DALDARA==18 & A17==1 & BBUP, STOCK, IF(DALDARA==19 & A18==1 & BBUP, STOCK, IF(DALDARA==20 & A19==1 & BBUP, STOCK, IF(DALDARA==21 & A20==1 & BBUP, STOCK, NaN)))))))))))))))))))));AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// The down-close twin of AA3, with a filled blue body. For example, DALDARA 5 reads
			// A4, the 12-bar horizon, so when A4 is 1 and the close falls, the bar is painted
			// here.
			AA4=IF(DALDARA==1 & Total>=REF(Total,1) & BBDN, STOCK, IF(DALDARA==2 & A1==1 & BBDN, STOCK, IF(DALDARA==3 & A2==1 & BBDN, STOCK, IF(DALDARA==4 & A3==1 & BBDN, STOCK, IF(DALDARA==5 & A4==1 & BBDN, STOCK, IF(DALDARA==6 & A5==1 & BBDN, STOCK, IF(DALDARA==7 & A6==1 & BBDN, STOCK, IF(DALDARA==8 & A7==1 & BBDN, STOCK, IF(DALDARA==9 & A8==1 & BBDN, STOCK, IF(DALDARA==10 & A9==1 & BBDN, STOCK, IF(DALDARA==11 & A10==1 & BBDN, STOCK, IF(DALDARA==12 & A11==1 & BBDN, STOCK, IF(DALDARA==13 & A12==1 & BBDN, STOCK, IF(DALDARA==14 & A13==1 & BBDN, STOCK, IF(DALDARA==15 & A14==1 & BBDN, STOCK, IF(DALDARA==16 & A15==1 & BBDN, STOCK, IF(DALDARA==17 & A16==1 & BBDN, STOCK, IF(DALDARA==18 & A17==1 & BBDN, STOCK, IF(DALDARA==19 & A18==1 & BBDN, STOCK, IF(DALDARA==20 & A19==1 & BBDN, STOCK, IF(DALDARA==21 & A20==1 & BBDN, STOCK, NaN)))))))))))))))))))));AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 splits the close around the PL band: red below PLmn and blue at or above
			// PLmx. With PLdd at 10 and PLdd1 at 11, a close of 9.5 is red and a close of 11 is
			// blue.
			AA5=IF(DALDARA==22 & CLOSE<PLmn & BBUP, STOCK, NaN);AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			AA6=IF(DALDARA==22 & CLOSE<PLmn & BBDN, STOCK, NaN);AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			AA7=IF(DALDARA==22 & CLOSE>=PLmx & BBUP, STOCK, NaN);AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA8=IF(DALDARA==22 & CLOSE>=PLmx & BBDN, STOCK, NaN);AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly on PLmn, below PLmx, is gold. When PLdd equals PLdd1, this band is
			// empty and only the other two cases apply.
			AA9=IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & BBUP, STOCK, NaN);AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			AA10=IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & BBDN, STOCK, NaN);AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 applies the same three-way split against MnTK and MxTK. When Tenkan equals
			// Kijun, the gold band is empty, so every bar is either red or blue.
			AA11=IF(DALDARA==23 & CLOSE<MnTK & BBUP, STOCK, NaN);AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			AA12=IF(DALDARA==23 & CLOSE<MnTK & BBDN, STOCK, NaN);AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			AA13=IF(DALDARA==23 & CLOSE>=MxTK & BBUP, STOCK, NaN);AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA14=IF(DALDARA==23 & CLOSE>=MxTK & BBDN, STOCK, NaN);AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			AA15=IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & BBUP, STOCK, NaN);AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			AA16=IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & BBDN, STOCK, NaN);AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Hides the value text for every recolouring series. Unmatched bars are already NaN
			// and draw nothing.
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
			
			// The array order is the order of the returned series. Intermediate series such as B1
			// to B20, A1 to A20, Total, the BB flags and the min/max bounds are left out, so they
			// are used only inside this method.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FillInTriangle, FillOutTriangle, FillCloud, FillCloud2, FillCloud3, FillCloud4, PLdd, PLdd1, PLww, FillPL, FillPL2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13,AA14, AA15, AA16 }, "");
		}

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
