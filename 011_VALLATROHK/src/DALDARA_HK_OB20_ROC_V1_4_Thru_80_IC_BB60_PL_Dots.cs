/*
 * Draws a price-chart overlay with three parts: bands around a shifted moving average of the
 * typical price, Ichimoku-style Tenkan, Kijun and Senkou lines with shaded regions between them,
 * and short pivot lines. On top of these it colours the price bars by a rule chosen with DALDARA.
 * Run points the formula at the data provider, derives every series from the price arrays in a
 * fixed order, hides their text labels, and returns the plotted series in one package. The
 * momentum rules rest on 20 rate-of-change flags whose look-backs step by 4 bars, from 4 up to 80.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_ROC_V1_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Run reads these parameter fields, but nothing in this class assigns them.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;
		/// <summary>
		/// Registers seven parameters, one per public field. TenkanPeriod, KijunPeriod and
		/// Chikou_Plt differ from their fields only in letter case.
		/// </summary>
		public DALDARA_HK_OB20_ROC_V1_4_Thru_80_IC_BB60_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);		
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			// DALDARA selects the colouring rule. 1 compares Total with the previous bar, 2 to 21 use
			// a single ROC flag, 22 uses the PLT/DD1 band, and 23 uses the Tenkan/Kijun band. 0
			// paints no bars.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);					
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
		    // The provider is set first, before any price series such as H, L or CLOSE is used
		    // below.
		    DataProvider = DP;

		    // The typical price (H+L+C)/3 is averaged over BBN bars and then shifted back one bar,
		    // so MID on a bar is built only from earlier bars.
		    var MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The bands sit P1 or P2 population standard deviations of the close away from MID.
			// For example, MID 100, deviation 2, P1 1 and P2 2 give HL 102, LL 98, HL2 104 and LL2
			// 96.
			var HL = MID + (P1 * STDP(CLOSE, BBN));HL.Name = "HL";HL.SetAttrs("Width2,ColorBlack");
			var LL = MID- (P1 * STDP(CLOSE, BBN));LL.Name="LL";LL.SetAttrs("Width2,ColorBlack");
			var HL2 = MID + (P2 * STDP(CLOSE, BBN));HL2.Name="HL2";HL2.SetAttrs("Width2,ColorBlack");
			var LL2 = MID - (P2 * STDP(CLOSE, BBN));LL2.Name="LL2";LL2.SetAttrs("Width2,ColorBlack");
			
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			
			// Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
			// own period.
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;Tenkan.Name="Tenkan";Tenkan.SetAttrs("ColorCyan");
			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;Kijun.Name="Kijun";Kijun.SetAttrs("ColorMagenta");
			// With CHIKOU_PLT at 0 the line is NaN and nothing is drawn. Otherwise the negated
			// KIJUNPERIOD offset makes REF read the close in the opposite direction from the other
			// REF calls here.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));Chikou.Name="Chikou";Chikou.SetAttrs("ColorBlack");

			var MnTK = MIN(Tenkan, Kijun);MnTK.Name="MnTK";
			var MxTK = MAX(Tenkan, Kijun);MxTK.Name="MxTK";
			var BLTK = (Tenkan >= Kijun);BLTK.Name="BLTK";
			var BRTK = (Tenkan < Kijun);BRTK.Name="BRTK";

			// SenkouA averages Tenkan and Kijun, and SenkouB takes the high/low midpoint over
			// twice KIJUNPERIOD. Both are shifted by KIJUNPERIOD bars, so with the defaults
			// SenkouB spans 52 bars.
			var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);SenkouA.Name="SenkouA";SenkouA.SetAttrs("colorBlue");
			var SenkouB = REF((HHV(H, KIJUNPERIOD * 2) + LLV(L, KIJUNPERIOD * 2)) / 2, KIJUNPERIOD);SenkouB.Name="SenkouB";SenkouB.SetAttrs("Colorred");

			var MnSAB = MIN(SenkouA, SenkouB);MnSAB.Name="MnSAB";
			var MxSAB = MAX(SenkouA, SenkouB);MxSAB.Name="MxSAB";
			var BLSAB = (SenkouA >= SenkouB);BLSAB.Name="BLSAB";
			var BRSAB = (SenkouA < SenkouB);BRSAB.Name="BRSAB";

			// BULL1 shades only where the whole Tenkan/Kijun band lies above the whole Senkou
			// band. BEAR1 shades only where it lies wholly below. Bars where the two bands overlap
			// get neither.
			var BULL1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);BULL1.SetAttrs("Brush#307FFF00");
			var BEAR1 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);BEAR1.SetAttrs("Brush#30F4A460");

			var BULL2 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);BULL2.SetAttrs("Brush#300000FF");
			// BEAR2 fills the same two lines as BULL2 under the opposite strict test, so on bars
			// where SenkouA equals SenkouB neither fill is drawn.
			var BEAR2 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);BEAR2.SetAttrs("Brush#30FF0000");

			// BULL3 and BEAR3 follow the same rule for the gap between Tenkan and Kijun.
			var BULL3 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);BULL3.SetAttrs("Brush#3500FFFF");
			var BEAR3 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);BEAR3.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			// PLT is a 3-bar average of the typical price shifted one bar, and it is published
			// under the name "DD". PLTW uses 15 bars and is published as "WD", so output names do
			// not match these variable names.
			var PLT = REF(MA((H + L + C) / 3, 3), 1);PLT.Name="DD";PLT.SetAttrs("Width2,ColorDarkGreen");
			// DD1 lags PLT by one more bar, so PLT and DD1 bound the band between this bar's pivot
			// value and the one before it.
			var DD1 = REF(PLT, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			var PLTW = REF(MA((H + L + C) / 3, 15), 1); PLTW.Name = "WD"; PLTW.SetAttrs("Width3,ColorRed");
			var PLmx = MAX(PLT, DD1);PLmx.Name="PLmx";
			var PLmn = MIN(PLT, DD1);PLmn.Name="PLmn";

			

			SETTEXTVISIBLE(PLT, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(PLTW, false);

			// PLTBULL shades the pivot band when PLT is rising and PLTBEAR when it is falling. An
			// unchanged PLT shades nothing.
			var PLTBULL = FILLRGN((PLT > DD1), PLT, DD1);PLTBULL.SetAttrs("Brush#5000FF00");
			var PLTBEAR = FILLRGN((PLT < DD1), PLT, DD1);PLTBEAR.SetAttrs("Brush#80008000");


			// Each ROCn is the percentage change of the close over 4*n bars. For example, a close
			// of 110 against 100 four bars earlier gives ROC1 = 10.
			var ROC1 = (CLOSE - REF(CLOSE, 4))/REF(CLOSE, 4)*100;ROC1.Name="ROC1";
			var ROC2 = (CLOSE - REF(CLOSE, 8))/REF(CLOSE, 8)*100;ROC2.Name="ROC2";
			var ROC3 = (CLOSE - REF(CLOSE, 12))/REF(CLOSE, 12)*100;ROC3.Name="ROC3";
			var ROC4 = (CLOSE - REF(CLOSE, 16))/REF(CLOSE, 16)*100;ROC4.Name="ROC4";
			var ROC5 = (CLOSE - REF(CLOSE, 20))/REF(CLOSE, 20)*100;ROC5.Name="ROC5";
			var ROC6 = (CLOSE - REF(CLOSE, 24))/REF(CLOSE, 24)*100;ROC6.Name="ROC6";
			var ROC7 = (CLOSE - REF(CLOSE, 28))/REF(CLOSE, 28)*100;ROC7.Name="ROC7";
			var ROC8 = (CLOSE - REF(CLOSE, 32))/REF(CLOSE, 32)*100;ROC8.Name="ROC8";
			var ROC9 = (CLOSE - REF(CLOSE, 36))/REF(CLOSE, 36)*100;ROC9.Name="ROC9";
			var ROC10 = (CLOSE - REF(CLOSE, 40))/REF(CLOSE, 40)*100;ROC10.Name="ROC10";
			var ROC11 = (CLOSE - REF(CLOSE, 44))/REF(CLOSE, 44)*100;ROC11.Name="ROC11";
			var ROC12 = (CLOSE - REF(CLOSE, 48))/REF(CLOSE, 48)*100;ROC12.Name="ROC12";
			var ROC13 = (CLOSE - REF(CLOSE, 52))/REF(CLOSE, 52)*100;ROC13.Name="ROC13";
			var ROC14 = (CLOSE - REF(CLOSE, 56))/REF(CLOSE, 56)*100;ROC14.Name="ROC14";
			var ROC15 = (CLOSE - REF(CLOSE, 60))/REF(CLOSE, 60)*100;ROC15.Name="ROC15";
			var ROC16 = (CLOSE - REF(CLOSE, 64))/REF(CLOSE, 64)*100;ROC16.Name="ROC16";
			var ROC17 = (CLOSE - REF(CLOSE, 68))/REF(CLOSE, 68)*100;ROC17.Name="ROC17";
			var ROC18 = (CLOSE - REF(CLOSE, 72))/REF(CLOSE, 72)*100;ROC18.Name="ROC18";
			var ROC19 = (CLOSE - REF(CLOSE, 76))/REF(CLOSE, 76)*100;ROC19.Name="ROC19";
			var ROC20 = (CLOSE - REF(CLOSE, 80))/REF(CLOSE, 80)*100;ROC20.Name="ROC20";


			// Each flag is 1 when its ROC is zero or positive and 0 when negative, so an unchanged
			// close counts as rising.
			var A1 = IF(ROC1 >= 0,1,0);A1.Name="A1";
			var A2 = IF(ROC2 >= 0,1,0);A2.Name="A2";
			var A3 = IF(ROC3 >= 0,1,0);A3.Name="A3";
			var A4 = IF(ROC4 >= 0,1,0);A4.Name="A4";
			var A5 = IF(ROC5 >= 0,1,0);A5.Name="A5";
			var A6 = IF(ROC6 >= 0,1,0);A6.Name="A6";
			var A7 = IF(ROC7 >= 0,1,0);A7.Name="A7";
			var A8 = IF(ROC8 >= 0,1,0);A8.Name="A8";
			var A9 = IF(ROC9 >= 0,1,0);A9.Name="A9";
			var A10 = IF(ROC10 >= 0,1,0);A10.Name="A10";
			var A11 = IF(ROC11 >= 0,1,0);A11.Name="A11";
			var A12 = IF(ROC12 >= 0,1,0);A12.Name="A12";
			var A13 = IF(ROC13 >= 0,1,0);A13.Name="A13";
			var A14 = IF(ROC14 >= 0,1,0);A14.Name="A14";
			var A15 = IF(ROC15 >= 0,1,0);A15.Name="A15";
			var A16 = IF(ROC16 >= 0,1,0);A16.Name="A16";
			var A17 = IF(ROC17 >= 0,1,0);A17.Name="A17";
			var A18 = IF(ROC18 >= 0,1,0);A18.Name="A18";
			var A19 = IF(ROC19 >= 0,1,0);A19.Name="A19";
			var A20 = IF(ROC20 >= 0,1,0);A20.Name="A20";
			
			// Total counts the rising flags, from 0 to 20. If only the 4-bar and 8-bar changes are
			// negative, Total is 18.
			var Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");
			var TotalA = MA(Total, 5);TotalA.Name="TotalA";TotalA.SetAttrs("Width3,ColorRed");

			// Closeup and CloseDn are exact complements, and a close equal to the previous close
			// falls under Closeup. This split is what lets each colouring rule assign a bar to one
			// series only.
			var Closeup = (CLOSE >= REF(CLOSE, 1));Closeup.Name="Closeup";
			var CloseDn = (CLOSE < REF(CLOSE, 1));CloseDn.Name="CloseDn";

			// Momentum bar colouring: DALDARA 1 compares Total with the previous bar, and DALDARA 2 to 21
			// test one flag, A(DALDARA-1), whose look-back is 4*(DALDARA-1) bars. For example, DALDARA 6 tests
			// A5, a 20-bar change. AA1 takes the bars whose flag is 0 (falling) but whose close
			// rose, so exactly one of AA1 to AA4 paints a bar when DALDARA is 1 to 21. For DALDARA 0, 22
			// or 23 the chain ends in NaN and nothing is drawn.
			var AA1 = IF(DALDARA==1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA==2 & A1==0 & Closeup, STOCK, IF(DALDARA==3 & A2==0 & Closeup, STOCK, IF(DALDARA==4 & A3==0 & Closeup, STOCK, IF(DALDARA==5 & A4==0 & Closeup, STOCK, IF(DALDARA==6 & A5==0 & Closeup, STOCK, IF(DALDARA==7 & A6==0 & Closeup, STOCK, IF(DALDARA==8 & A7==0 & Closeup, STOCK, IF(DALDARA==9 & A8==0 & Closeup, STOCK, IF(DALDARA==10 & A9==0 & Closeup, STOCK, IF(DALDARA==11 & A10==0 & Closeup, STOCK, IF(DALDARA==12 & A11==0 & Closeup, STOCK, IF(DALDARA==13 & A12==0 & Closeup, STOCK, IF(DALDARA==14 & A13==0 & Closeup, STOCK, IF(DALDARA==15 & A14==0 & Closeup, STOCK, IF(DALDARA==16 & A15==0 & Closeup, STOCK, IF(DALDARA==17 & A16==0 & Closeup, STOCK, IF(DALDARA==18 & A17==0 & Closeup, STOCK, IF(DALDARA==19 & A18==0 & Closeup, STOCK, IF(DALDARA==20 & A19==0 & Closeup, STOCK, IF(DALDARA==21 & A20==0 & Closeup, STOCK, double.NaN)))))))))))))))))))));AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// AA2 takes falling-flag bars that closed down, and AA3 below takes rising-flag bars
			// that closed up. Their conditions differ from AA1 only in the flag value or the close
			// direction.
			var AA2 = IF(DALDARA==1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA==2 & A1==0 & CloseDn, STOCK, IF(DALDARA==3 & A2==0 & CloseDn, STOCK, IF(DALDARA==4 & A3==0 & CloseDn, STOCK, IF(DALDARA==5 & A4==0 & CloseDn, STOCK, IF(DALDARA==6 & A5==0 & CloseDn, STOCK, IF(DALDARA==7 & A6==0 & CloseDn, STOCK, IF(DALDARA==8 & A7==0 & CloseDn, STOCK, IF(DALDARA==9 & A8==0 & CloseDn, STOCK, IF(DALDARA==10 & A9==0 & CloseDn, STOCK, IF(DALDARA==11 & A10==0 & CloseDn, STOCK, IF(DALDARA==12 & A11==0 & CloseDn, STOCK, IF(DALDARA==13 & A12==0 & CloseDn, STOCK, IF(DALDARA==14 & A13==0 & CloseDn, STOCK, IF(DALDARA==15 & A14==0 & CloseDn, STOCK, IF(DALDARA==16 & A15==0 & CloseDn, STOCK, IF(DALDARA==17 & A16==0 & CloseDn, STOCK, IF(DALDARA==18 & A17==0 & CloseDn, STOCK, IF(DALDARA==19 & A18==0 & CloseDn, STOCK, IF(DALDARA==20 & A19==0 & CloseDn, STOCK, IF(DALDARA==21 & A20==0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			var AA3 = IF(DALDARA==1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA==2 & A1==1 & Closeup, STOCK, IF(DALDARA==3 & A2==1 & Closeup, STOCK, IF(DALDARA==4 & A3==1 & Closeup, STOCK, IF(DALDARA==5 & A4==1 & Closeup, STOCK, IF(DALDARA==6 & A5==1 & Closeup, STOCK, IF(DALDARA==7 & A6==1 & Closeup, STOCK, IF(DALDARA==8 & A7==1 & Closeup, STOCK, IF(DALDARA==9 & A8==1 & Closeup, STOCK, IF(DALDARA==10 & A9==1 & Closeup, STOCK, IF(DALDARA==11 & A10==1 & Closeup, STOCK, IF(DALDARA==12 & A11==1 & Closeup, STOCK, IF(DALDARA==13 & A12==1 & Closeup, STOCK, IF(DALDARA==14 & A13==1 & Closeup, STOCK, IF(DALDARA==15 & A14==1 & Closeup, STOCK, IF(DALDARA==16 & A15==1 & Closeup, STOCK, IF(DALDARA==17 & A16==1 & Closeup, STOCK, IF(DALDARA==18 & A17==1 & Closeup, STOCK, IF(DALDARA==19 & A18==1 & Closeup, STOCK, IF(DALDARA==20 & A19==1 & Closeup, STOCK, IF(DALDARA==21 & A20==1 & Closeup, STOCK, double.NaN)))))))))))))))))))));AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// AA1 to AA4 split the bars on two tests: flag 0 or 1, and Closeup or CloseDn. Every
			// new DALDARA case has to be added at the same position in all four chains, or some bars
			// would be left unpainted or painted twice.
			var AA4 = IF(DALDARA==1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA==2 & A1==1 & CloseDn, STOCK, IF(DALDARA==3 & A2==1 & CloseDn, STOCK, IF(DALDARA==4 & A3==1 & CloseDn, STOCK, IF(DALDARA==5 & A4==1 & CloseDn, STOCK, IF(DALDARA==6 & A5==1 & CloseDn, STOCK, IF(DALDARA==7 & A6==1 & CloseDn, STOCK, IF(DALDARA==8 & A7==1 & CloseDn, STOCK, IF(DALDARA==9 & A8==1 & CloseDn, STOCK, IF(DALDARA==10 & A9==1 & CloseDn, STOCK, IF(DALDARA==11 & A10==1 & CloseDn, STOCK, IF(DALDARA==12 & A11==1 & CloseDn, STOCK, IF(DALDARA==13 & A12==1 & CloseDn, STOCK, IF(DALDARA==14 & A13==1 & CloseDn, STOCK, IF(DALDARA==15 & A14==1 & CloseDn, STOCK, IF(DALDARA==16 & A15==1 & CloseDn, STOCK, IF(DALDARA==17 & A16==1 & CloseDn, STOCK, IF(DALDARA==18 & A17==1 & CloseDn, STOCK, IF(DALDARA==19 & A18==1 & CloseDn, STOCK, IF(DALDARA==20 & A19==1 & CloseDn, STOCK, IF(DALDARA==21 & A20==1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// For DALDARA 22 the close is compared with the band between the two-bar pivot lines PLT
			// and DD1. A close exactly on PLmn, below PLmx, is gold.
			var AA5 = IF(DALDARA==22 & CLOSE < PLmn & Closeup , STOCK, double.NaN);AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// The six DALDARA 22 series split the close into three zones: below PLmn is red, at or
			// above PLmx is blue, and in between is gold. Each zone is split again by Closeup or
			// CloseDn. For example, with PLT 101 and DD1 99, a close of 98.5 is red, 100 is gold
			// and 101 is blue.
			var AA6 = IF(DALDARA==22 & CLOSE < PLmn & CloseDn , STOCK, double.NaN);AA6.Name= "AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// The blue zone test is CLOSE >= PLmx, so a close exactly on the upper pivot line is
			// blue rather than gold.
			var AA7 = IF(DALDARA==22 & CLOSE >= PLmx & Closeup , STOCK, double.NaN);AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8 = IF(DALDARA==22 & CLOSE >= PLmx & CloseDn , STOCK, double.NaN);AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA9 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup , STOCK, double.NaN);AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn , STOCK, double.NaN);AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// For DALDARA 23 the same three-zone rule applies to the band between Tenkan and Kijun. A
			// close exactly on MnTK, below MxTK, is gold.
			var AA11 = IF(DALDARA==23 & CLOSE < MnTK & Closeup , STOCK, double.NaN);AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// These mirror AA5 to AA10 with MnTK and MxTK in place of PLmn and PLmx. With Tenkan
			// 50 and Kijun 52, a close of 51 is gold and 52 is blue.
			var AA12 = IF(DALDARA==23 & CLOSE < MnTK & CloseDn , STOCK, double.NaN);AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13 = IF(DALDARA==23 & CLOSE >= MxTK & Closeup , STOCK, double.NaN);AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14 = IF(DALDARA==23 & CLOSE >= MxTK & CloseDn , STOCK, double.NaN);AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA15 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup , STOCK, double.NaN);AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn , STOCK, double.NaN);AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Each colouring series has its label hidden. On any bar, at most one of AA1 to AA16
			// holds STOCK, so at most one colour paints that bar.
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

			// Only the series in this array are returned. The ROC values, A flags and Total reach
			// the chart only through the AA series built from them.
			return new FormulaPackage(new[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, BULL1, BEAR1, BULL2, BEAR2, BULL3, BEAR3, PLT, DD1, PLTW, PLTBULL, PLTBEAR, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
		}
		/// <summary>
		/// The display name is "Clouds", which differs from the class name.
		/// </summary>
		public override string LongName
		{
			get { return "Clouds"; }
		}
		public override string Description
		{
			get { return ""; }
		}
	}
}
