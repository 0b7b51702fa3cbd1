/*
 * Builds a chart overlay from bar data: bands around a lagged average of (H+L+C)/3, an
 * Ichimoku-style cloud from tenkan and kijun midpoints, a fast pair of lagged averages, and
 * sixteen candle series that recolour bars by a mode chosen with DALDARA. The constructor
 * registers seven parameters, and Run reads the fields named like them. Run builds every series
 * from the data provider in one pass and returns them in a single FormulaPackage. Twenty breakout
 * tests on windows of 4 to 80 bars feed a 0 to 20 count that drives mode 1. Modes 2 to 21 use
 * single tests, and modes 22 and 23 compare each close with the fast pair or the tenkan/kijun
 * pair.
 */
using System;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/////////////////////////////////////////////////////////////////////////// 
	/// user category - Set this category to suite the type of Studyxx 

	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_Close_Breakout_4_Thru_80_IC_BB60_PL_Dots 

	: JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Registers the parameters by name. Each name has a field of the same letters in upper
		/// case, and Run reads that field rather than the parameter.
		/// </summary>
		public DALDARA_HK_OB20_Close_Breakout_4_Thru_80_IC_BB60_PL_Dots()
		{
			//************************************************ 
			/// Parameters used by formula:
			AddParam("BBN", "60", "10", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
			AddParam("P1", "1", ".8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
			AddParam("P2", "2", "1.8", "4", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
			AddParam("TenkanPeriod", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
			AddParam("KijunPeriod", "26", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
			AddParam("Chikou_Plt", "0", "0", "1", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
			AddParam("DALDARA", "2", "0", "23", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
		}
		/// <summary>
		/// Nothing in this class assigns these fields; their values reach Run from outside the
		/// class. BBN is the window for MID and STDP, and P1 and P2 are the inner and outer band
		/// multipliers.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;

		/// <summary>
		/// Window lengths for the tenkan and kijun midpoints. KIJUNPERIOD also sets the SenkouA and
		/// SenkouB shift, the chikou shift and the 2*KIJUNPERIOD window of SenkouB.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Compared with 0 only: 0 blanks chikou, and any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;

		
		/// <summary>
		/// Colouring mode for the AA candle series. Only 1 to 23 produce candles, and its default
		/// of 2 selects the A1 test.
		/// </summary>
		public double DALDARA;

			
		/////////////////////////////////////////////////////////////////////////// 
		/// This Function is the main part of the interface to the host. // The data 
		///provider is the key to any calculations in this function. 

		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			
			// Set before any series is built, so that every expression below works on this call's
			// DP.
			this.DataProvider = DP;
			// REF(..., 1) shifts the average back one bar, so the current bar's own prices never
			// move its band centre.
			var MID= REF(MA((H+L+C)/3,BBN),1);

			MID.Name= "MID";
			MID.SetAttrs("Width3"+","+"ColorBlue");
			
			// Bands are MID plus or minus a multiple of STDP(CLOSE, BBN). For example, MID 100,
			// STDP 2 and the default P1 1 and P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
			var HL= MID+P1*STDP(CLOSE,BBN);

			HL.Name= "HL";
			HL.SetAttrs("Width2"+","+"ColorBlack");
			
			var LL= MID-P1*STDP(CLOSE,BBN);

			LL.Name= "LL";
			LL.SetAttrs("Width2"+","+"ColorBlack");

			var HL2= MID+P2*STDP(CLOSE,BBN);

			HL2.Name= "HL2";
			HL2.SetAttrs("Width2"+","+"ColorBlack");
			
			var LL2= MID-P2*STDP(CLOSE,BBN);

			LL2.Name= "LL2";
			LL2.SetAttrs("Width2"+","+"ColorBlack");

			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);


			
			// Midpoint of the highest H and lowest L over TENKANPERIOD bars. With a 110 high and a
			// 100 low, tenkan is 105.
			var tenkan= (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
			tenkan.Name= "Tenkan";
			tenkan.SetAttrs("ColorCyan");
			
			var kijun= (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
			kijun.Name= "Kijun";
			kijun.SetAttrs("ColorMagenta");
			
			// A negative REF count takes C from KIJUNPERIOD bars later, so the last KIJUNPERIOD
			// bars have no chikou value. When CHIKOU_PLT is 0, every bar is NaN instead.
			var chikou= IF(CHIKOU_PLT==0,(FormulaData)Double.NaN, REF(C,-KIJUNPERIOD));
			chikou.Name= "Chikou";
			chikou.SetAttrs("ColorBlack");
			
			// MnTK and MxTK give the lower and upper of the tenkan/kijun pair. FR1 and FR2 use
			// them against the cloud, and mode 23 uses them against CLOSE.
			var MnTK= MIN(tenkan, kijun);
			MnTK.Name= "MnTK";
			
			var MxTK= MAX(tenkan, kijun);
			MxTK.Name= "MxTK";
			
			var BLTK= tenkan>=kijun;
			BLTK.Name= "BLTK";
			
			var BRTK= tenkan<kijun;
			BRTK.Name= "BRTK";
			
			// A positive count shifts the value back, so each bar shows the average of tenkan and
			// kijun from KIJUNPERIOD bars earlier.
			var SenkouA= REF((tenkan+kijun)/2, KIJUNPERIOD);
			SenkouA.Name= "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			
			// The same midpoint as kijun but over twice the window, 52 bars at the default of 26,
			// then shifted back like SenkouA.
			var SenkouB= REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD);
			SenkouB.Name= "SenkouB";
			SenkouB.SetAttrs("Colorred");
			
			var MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			
			var MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			
			var BLSAB = SenkouA>=SenkouB;
			BLSAB.Name = "BLSAB";
			
			var BRSAB = SenkouA<SenkouB;
			BRSAB.Name = "BRSAB";
			
			// FR1 fills only when both tenkan and kijun sit above the whole cloud. FR2 fills only
			// when both sit below it, and on bars where the pair overlaps the cloud neither fills.
			var FR1= FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			FR1.SetAttrs("Brush"+ "#307FFF00");
			
			var FR2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			FR2.SetAttrs("Brush" + "#30F4A460");
			
			// FR3 and FR4 share the same bounds with opposite strict tests, so a bar gets at most
			// one cloud fill. When SenkouA equals SenkouB, neither fills.
			var FR3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			FR3.SetAttrs("Brush" + "#300000FF");
			
			var FR4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			FR4.SetAttrs("Brush" + "#30FF0000");

			// FR5 and FR6 split the tenkan/kijun gap the same way, and equal values leave it
			// unfilled.
			var FR5= FILLRGN(tenkan > kijun, tenkan, kijun);
			FR5.SetAttrs("Brush"+ "#3500FFFF");
			
			var FR6= FILLRGN(kijun > tenkan, tenkan, kijun);
			FR6.SetAttrs("Brush"+ "#30FF00FF");
			
			SETTEXTVISIBLE(tenkan, false);
			SETTEXTVISIBLE(kijun, false);
			SETTEXTVISIBLE(chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			// Three-bar average of (H+L+C)/3, shifted back one bar. DD1 is the same line one bar
			// further back, so the pair shows the recent slope.
			var DD= REF(MA((H+L+C)/3,3),1);

			DD.Name= "DD";
			DD.SetAttrs("Width2"+","+"ColorDarkGreen");

			var DD1= REF(DD,1);

			DD1.Name= "DD1";
			DD1.SetAttrs("Width2"+","+"ColorDarkGreen");
			
			// A slower 15-bar version of DD. It is only plotted, and no test below reads it.
			var WD= REF(MA((H+L+C)/3,15),1);

			WD.Name= "WD";
			WD.SetAttrs("Width3"+","+"ColorRed");
			
			// PLmx and PLmn order the DD pair, so mode 22 need not know which one is higher.
			var PLmx= MAX(DD, DD1);

			PLmx.Name= "PLmx";
			
			var PLmn= MIN(DD, DD1);

			PLmn.Name= "PLmn";

			
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			// FR7 fills while DD is rising against DD1 and FR8 while it is falling. Equal values
			// leave the gap unfilled.
			var FR7= FILLRGN(DD>DD1, DD, DD1);

			FR7.SetAttrs("Brush" + "#5000FF00");

			var FR8= FILLRGN(DD<DD1, DD, DD1);

			FR8.SetAttrs("Brush" + "#80008000");
			
			// True when CLOSE exceeds the lowest L of the last 4 bars by more than 2*ATR(10). For
			// example, LLV 100 and ATR 1.5 give a threshold of 103, so a close of 104 sets A1.
			var A1= C>LLV(L,4)+2*ATR(10);

			A1.Name= "A1";
		
			// The mirror test: CLOSE is more than 2*ATR(10) below the highest H of the last 4
			// bars.
			var B1= C<HHV(H,4)-2*ATR(10);

			B1.Name= "B1";

			// AB1 is 1 when A1 held more recently than B1. For example, A1 true 2 bars ago and B1
			// true 5 bars ago give 2 < 5, so AB1 is 1. A tie, with both true on the same bar,
			// gives 0.
			var AB1= IF(BARSSINCE(A1)<BARSSINCE(B1),1,0);

			AB1.Name= "AB1";
			AB1.SetAttrs("Colorstick");
			
			// From here on, each block repeats the same tests with the window four bars longer, up
			// to 80 bars in block 20, while the ATR term stays fixed at 10.
			var A2= C>LLV(L,8)+2*ATR(10);

			A2.Name= "A2";

			var B2= C<HHV(H,8)-2*ATR(10);

			B2.Name= "B2";

			var AB2= IF(BARSSINCE(A2)<BARSSINCE(B2),1,0);

			AB2.Name= "AB2";
			AB2.SetAttrs("Colorstick");
			
			var A3= C>LLV(L,12)+2*ATR(10);

			A3.Name= "A3";

			var B3= C<HHV(H,12)-2*ATR(10);

			B3.Name= "B3";

			var AB3= IF(BARSSINCE(A3)<BARSSINCE(B3),1,0);

			AB3.Name= "AB3";
			AB3.SetAttrs("Colorstick");
			
			var A4= C>LLV(L,16)+2*ATR(10);

			A4.Name= "A4";

			var B4= C<HHV(H,16)-2*ATR(10);

			B4.Name= "B4";

			var AB4= IF(BARSSINCE(A4)<BARSSINCE(B4),1,0);

			AB4.Name= "AB4";
			AB4.SetAttrs("Colorstick");
			
			var A5= C>LLV(L,20)+2*ATR(10);

			A5.Name= "A5";

			var B5= C<HHV(H,20)-2*ATR(10);

			B5.Name= "B5";

			var AB5= IF(BARSSINCE(A5)<BARSSINCE(B5),1,0);

			AB5.Name= "AB5";
			AB5.SetAttrs("Colorstick");
			
			var A6= C>LLV(L,24)+2*ATR(10);

			A6.Name= "A6";

			var B6= C<HHV(H,24)-2*ATR(10);

			B6.Name= "B6";

			var AB6= IF(BARSSINCE(A6)<BARSSINCE(B6),1,0);

			AB6.Name= "AB6";
			AB6.SetAttrs("Colorstick");
			
			var A7= C>LLV(L,28)+2*ATR(10);

			A7.Name= "A7";

			var B7= C<HHV(H,28)-2*ATR(10);

			B7.Name= "B7";

			var AB7= IF(BARSSINCE(A7)<BARSSINCE(B7),1,0);

			AB7.Name= "AB7";
			AB7.SetAttrs("Colorstick");
			
			var A8= C>LLV(L,32)+2*ATR(10);

			A8.Name= "A8";

			var B8= C<HHV(H,32)-2*ATR(10);

			B8.Name= "B8";

			var AB8= IF(BARSSINCE(A8)<BARSSINCE(B8),1,0);

			AB8.Name= "AB8";
			AB8.SetAttrs("Colorstick");
			
			var A9= C>LLV(L,36)+2*ATR(10);

			A9.Name= "A9";

			var B9= C<HHV(H,36)-2*ATR(10);

			B9.Name= "B9";

			var AB9= IF(BARSSINCE(A9)<BARSSINCE(B9),1,0);

			AB9.Name= "AB9";
			AB9.SetAttrs("Colorstick");
			
			var A10= C>LLV(L,40)+2*ATR(10);

			A10.Name= "A10";

			var B10= C<HHV(H,40)-2*ATR(10);

			B10.Name= "B10";

			var AB10= IF(BARSSINCE(A10)<BARSSINCE(B10),1,0);

			AB10.Name= "AB10";
			AB10.SetAttrs("Colorstick");
			
			var A11= C>LLV(L,44)+2*ATR(10);

			A11.Name= "A11";

			var B11= C<HHV(H,44)-2*ATR(10);

			B11.Name= "B11";

			var AB11= IF(BARSSINCE(A11)<BARSSINCE(B11),1,0);

			AB11.Name= "AB11";
			AB11.SetAttrs("Colorstick");
			
			var A12= C>LLV(L,48)+2*ATR(10);

			A12.Name= "A12";

			var B12= C<HHV(H,48)-2*ATR(10);

			B12.Name= "B12";

			var AB12= IF(BARSSINCE(A12)<BARSSINCE(B12),1,0);

			AB12.Name= "AB12";
			AB12.SetAttrs("Colorstick");
			
			var A13= C>LLV(L,52)+2*ATR(10);

			A13.Name= "A13";

			var B13= C<HHV(H,52)-2*ATR(10);

			B13.Name= "B13";

			var AB13= IF(BARSSINCE(A13)<BARSSINCE(B13),1,0);

			AB13.Name= "AB13";
			AB13.SetAttrs("Colorstick");
			
			var A14= C>LLV(L,56)+2*ATR(10);

			A14.Name= "A14";

			var B14= C<HHV(H,56)-2*ATR(10);

			B14.Name= "B14";

			var AB14= IF(BARSSINCE(A14)<BARSSINCE(B14),1,0);

			AB14.Name= "AB14";
			AB14.SetAttrs("Colorstick");
			
			var A15= C>LLV(L,60)+2*ATR(10);

			A15.Name= "A15";

			var B15= C<HHV(H,60)-2*ATR(10);

			B15.Name= "B15";

			var AB15= IF(BARSSINCE(A15)<BARSSINCE(B15),1,0);

			AB15.Name= "AB15";
			AB15.SetAttrs("Colorstick");
			
			var A16= C>LLV(L,64)+2*ATR(10);

			A16.Name= "A16";

			var B16= C<HHV(H,64)-2*ATR(10);

			B16.Name= "B16";

			var AB16= IF(BARSSINCE(A16)<BARSSINCE(B16),1,0);

			AB16.Name= "AB16";
			AB16.SetAttrs("Colorstick");
			
			var A17= C>LLV(L,68)+2*ATR(10);

			A17.Name= "A17";

			var B17= C<HHV(H,68)-2*ATR(10);

			B17.Name= "B17";

			var AB17= IF(BARSSINCE(A17)<BARSSINCE(B17),1,0);

			AB17.Name= "AB17";
			AB17.SetAttrs("Colorstick");
			
			var A18= C>LLV(L,72)+2*ATR(10);

			A18.Name= "A18";

			var B18= C<HHV(H,72)-2*ATR(10);

			B18.Name= "B18";

			var AB18= IF(BARSSINCE(A18)<BARSSINCE(B18),1,0);

			AB18.Name= "AB18";
			AB18.SetAttrs("Colorstick");
			
			var A19= C>LLV(L,76)+2*ATR(10);

			A19.Name= "A19";

			var B19= C<HHV(H,76)-2*ATR(10);

			B19.Name= "B19";

			var AB19= IF(BARSSINCE(A19)<BARSSINCE(B19),1,0);

			AB19.Name= "AB19";
			AB19.SetAttrs("Colorstick");
			
			var A20= C>LLV(L,80)+2*ATR(10);

			A20.Name= "A20";

			var B20= C<HHV(H,80)-2*ATR(10);

			B20.Name= "B20";

			var AB20= IF(BARSSINCE(A20)<BARSSINCE(B20),1,0);

			AB20.Name= "AB20";
			AB20.SetAttrs("Colorstick");

			// Counts how many of the twenty windows are in their A-more-recent state, from 0 to
			// 20. For example, if AB1 to AB12 are 1 and the rest 0, Total is 12.
			var Total= AB1+AB2+AB3+AB4+AB5+AB6+AB7+AB8+AB9+AB10+AB11+AB12+AB13+AB14+AB15+AB16+AB17+AB18+AB19+AB20;

			Total.Name= "Total";
			Total.SetAttrs("Width3"+","+"ColorBlack");
			
			var TotalA= MA(Total,5);

			TotalA.Name= "TotalA";
			TotalA.SetAttrs("Width3"+","+"ColorRed");

			// Closeup and CloseDn are complementary, and an unchanged close counts as up. For each
			// mode, this lets every qualifying bar fall into exactly one of each AA pair.
			var Closeup= CLOSE>=REF(CLOSE,1);

			Closeup.Name= "Closeup";
			
			var CloseDn= CLOSE<REF(CLOSE,1);

			CloseDn.Name= "CloseDn";
			
			// DALDARA picks one colouring mode. Because each branch tests DALDARA for equality, at most
			// one branch can match. Mode 1 compares Total with the prior bar. Modes 2 to 21 test
			// A1 to A20 in turn. Any other DALDARA value, including 0, yields NaN, and a NaN bar gets
			// no candle from this series. AA1 to AA4 split modes 1 to 21 by falling or rising
			// state and by close direction.
			var AA1=IF(DALDARA==1 & Total < REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1 == 0 & Closeup,STOCK,IF(DALDARA==3 & A2 == 0 & Closeup,STOCK,IF(DALDARA==4 & A3 == 0 & Closeup,STOCK,IF(DALDARA==5 & A4 == 0 & Closeup,STOCK,IF(DALDARA==6 & A5 == 0 & Closeup,STOCK,IF(DALDARA==7 & A6 == 0 & Closeup,STOCK,IF(DALDARA==8 & A7 == 0 & Closeup,STOCK,IF(DALDARA==9 & A8 == 0 & Closeup,STOCK,IF(DALDARA==10 & A9 == 0 & Closeup,STOCK,IF(DALDARA==11 & A10 == 0 & Closeup,STOCK,IF(DALDARA==12 & A11 == 0 & Closeup,STOCK,IF(DALDARA==13 & A12 == 0 & Closeup,STOCK,IF(DALDARA==14 & A13 == 0 & Closeup,STOCK,IF(DALDARA==15 & A14 == 0 & Closeup,STOCK,IF(DALDARA==16 & A15 == 0 & Closeup,STOCK,IF(DALDARA==17 & A16 == 0 & Closeup,STOCK,IF(DALDARA==18 & A17 == 0 & Closeup,STOCK,IF(DALDARA==19 & A18 == 0 & Closeup,STOCK,IF(DALDARA==20 & A19 == 0 & Closeup,STOCK,IF(DALDARA==21 & A20 == 0 & Closeup,STOCK,(FormulaData)Double.NaN)))))))))))))))))))));

			AA1.Name= "AA1";
			// Up closes in every colour group get a white brush with a coloured outline, and down
			// closes get a brush filled in the outline colour.
			AA1.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORDarkRed");
			
			var AA2=IF(DALDARA==1 & Total < REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1 == 0 & CloseDn,STOCK,IF(DALDARA==3 & A2 == 0 & CloseDn,STOCK,IF(DALDARA==4 & A3 == 0 & CloseDn,STOCK,IF(DALDARA==5 & A4 == 0 & CloseDn,STOCK,IF(DALDARA==6 & A5 == 0 & CloseDn,STOCK,IF(DALDARA==7 & A6 == 0 & CloseDn,STOCK,IF(DALDARA==8 & A7 == 0 & CloseDn,STOCK,IF(DALDARA==9 & A8 == 0 & CloseDn,STOCK,IF(DALDARA==10 & A9 == 0 & CloseDn,STOCK,IF(DALDARA==11 & A10 == 0 & CloseDn,STOCK,IF(DALDARA==12 & A11 == 0 & CloseDn,STOCK,IF(DALDARA==13 & A12 == 0 & CloseDn,STOCK,IF(DALDARA==14 & A13 == 0 & CloseDn,STOCK,IF(DALDARA==15 & A14 == 0 & CloseDn,STOCK,IF(DALDARA==16 & A15 == 0 & CloseDn,STOCK,IF(DALDARA==17 & A16 == 0 & CloseDn,STOCK,IF(DALDARA==18 & A17 == 0 & CloseDn,STOCK,IF(DALDARA==19 & A18 == 0 & CloseDn,STOCK,IF(DALDARA==20 & A19 == 0 & CloseDn,STOCK,IF(DALDARA==21 & A20 == 0 & CloseDn,STOCK,(FormulaData)Double.NaN)))))))))))))))))))));

			AA2.Name= "AA2";
			AA2.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHDarkRed"+","+"COLORDarkRed");
			
			// AA3 and AA4 take the complement of AA1 and AA2 for each mode. For example, with the
			// default mode 2, a bar where A1 holds and CLOSE has risen lands in AA3, while one
			// where A1 fails lands in AA1 or AA2.
			var AA3=IF(DALDARA==1 & Total >= REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1 == 1 & Closeup,STOCK,IF(DALDARA==3 & A2 == 1 & Closeup,STOCK,IF(DALDARA==4 & A3 == 1 & Closeup,STOCK,IF(DALDARA==5 & A4 == 1 & Closeup,STOCK,IF(DALDARA==6 & A5 == 1 & Closeup,STOCK,IF(DALDARA==7 & A6 == 1 & Closeup,STOCK,IF(DALDARA==8 & A7 == 1 & Closeup,STOCK,IF(DALDARA==9 & A8 == 1 & Closeup,STOCK,IF(DALDARA==10 & A9 == 1 & Closeup,STOCK,IF(DALDARA==11 & A10 == 1 & Closeup,STOCK,IF(DALDARA==12 & A11 == 1 & Closeup,STOCK,IF(DALDARA==13 & A12 == 1 & Closeup,STOCK,IF(DALDARA==14 & A13 == 1 & Closeup,STOCK,IF(DALDARA==15 & A14 == 1 & Closeup,STOCK,IF(DALDARA==16 & A15 == 1 & Closeup,STOCK,IF(DALDARA==17 & A16 == 1 & Closeup,STOCK,IF(DALDARA==18 & A17 == 1 & Closeup,STOCK,IF(DALDARA==19 & A18 == 1 & Closeup,STOCK,IF(DALDARA==20 & A19 == 1 & Closeup,STOCK,IF(DALDARA==21 & A20 == 1 & Closeup,STOCK,(FormulaData)Double.NaN)))))))))))))))))))));

			AA3.Name= "AA3";
			AA3.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORBlue");
			
			var AA4=IF(DALDARA==1 & Total >= REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1 == 1 & CloseDn,STOCK,IF(DALDARA==3 & A2 == 1 & CloseDn,STOCK,IF(DALDARA==4 & A3 == 1 & CloseDn,STOCK,IF(DALDARA==5 & A4 == 1 & CloseDn,STOCK,IF(DALDARA==6 & A5 == 1 & CloseDn,STOCK,IF(DALDARA==7 & A6 == 1 & CloseDn,STOCK,IF(DALDARA==8 & A7 == 1 & CloseDn,STOCK,IF(DALDARA==9 & A8 == 1 & CloseDn,STOCK,IF(DALDARA==10 & A9 == 1 & CloseDn,STOCK,IF(DALDARA==11 & A10 == 1 & CloseDn,STOCK,IF(DALDARA==12 & A11 == 1 & CloseDn,STOCK,IF(DALDARA==13 & A12 == 1 & CloseDn,STOCK,IF(DALDARA==14 & A13 == 1 & CloseDn,STOCK,IF(DALDARA==15 & A14 == 1 & CloseDn,STOCK,IF(DALDARA==16 & A15 == 1 & CloseDn,STOCK,IF(DALDARA==17 & A16 == 1 & CloseDn,STOCK,IF(DALDARA==18 & A17 == 1 & CloseDn,STOCK,IF(DALDARA==19 & A18 == 1 & CloseDn,STOCK,IF(DALDARA==20 & A19 == 1 & CloseDn,STOCK,IF(DALDARA==21 & A20 == 1 & CloseDn,STOCK,(FormulaData)Double.NaN)))))))))))))))))))));

			AA4.Name= "AA4";
			AA4.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHBlue"+","+"COLORBlue");
			
			// Mode 22 colours candles against the pivot pair. Red marks a close below PLmn, blue
			// marks a close at or above PLmx, and gold marks a close between them (or on PLmn).
			var AA5=IF(DALDARA==22 & CLOSE < PLmn & Closeup,STOCK,(FormulaData)Double.NaN);

			AA5.Name= "AA5";
			AA5.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORRed");
			
			var AA6=IF(DALDARA==22 & CLOSE < PLmn & CloseDn,STOCK,(FormulaData)Double.NaN);

			AA6.Name= "AA6";
			AA6.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHRed"+","+"COLORRed");
			
			var AA7=IF(DALDARA==22 & CLOSE >= PLmx & Closeup,STOCK,(FormulaData)Double.NaN);

			AA7.Name= "AA7";
			AA7.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORBlue");
			
			var AA8=IF(DALDARA==22 & CLOSE >= PLmx & CloseDn,STOCK,(FormulaData)Double.NaN);

			AA8.Name= "AA8";
			AA8.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHBlue"+","+"COLORBlue");
			
			// The lower bound is inclusive and the upper is exclusive, so a close equal to PLmn is
			// gold and one equal to PLmx is blue. When DD equals DD1, PLmn equals PLmx and no
			// close can be gold.
			var AA9=IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup,STOCK,(FormulaData)Double.NaN);

			AA9.Name= "AA9";
			AA9.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORGold");
			
			var AA10=IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK,(FormulaData)Double.NaN);

			AA10.Name= "AA10";
			AA10.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHGold"+","+"COLORGold");
			
			// Mode 23 uses the same three zones as mode 22 against MnTK and MxTK. For example,
			// with tenkan 105 and kijun 102, a close of 101 is red, 103 is gold and 105 is blue.
			var AA11=IF(DALDARA==23 & CLOSE < MnTK & Closeup,STOCK,(FormulaData)Double.NaN);

			AA11.Name= "AA11";
			AA11.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORRed");
			
			var AA12=IF(DALDARA==23 & CLOSE < MnTK & CloseDn,STOCK,(FormulaData)Double.NaN);

			AA12.Name= "AA12";
			AA12.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHRed"+","+"COLORRed");
			
			var AA13=IF(DALDARA==23 & CLOSE >= MxTK & Closeup,STOCK,(FormulaData)Double.NaN);

			AA13.Name= "AA13";
			AA13.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORBlue");
			
			var AA14=IF(DALDARA==23 & CLOSE >= MxTK & CloseDn,STOCK,(FormulaData)Double.NaN);

			AA14.Name= "AA14";
			AA14.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHBlue"+","+"COLORBlue");
			
			var AA15=IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup,STOCK,(FormulaData)Double.NaN);

			AA15.Name= "AA15";
			AA15.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHWhite"+","+"COLORGold");
			
			var AA16=IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn,STOCK,(FormulaData)Double.NaN);

			AA16.Name= "AA16";
			AA16.SetAttrs("width2"+","+"MONOSTOCK"+","+"BRUSHGold"+","+"COLORGold");
			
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

             // The package holds 37 series. A1 to A20, AB1 to AB20, Total and the Closeup and
             // CloseDn tests feed the AA candles but are not in the package themselves.
             return new JalveVel.Edge.Scripting.FormulaPackage(new[] { MID,HL,LL,HL2,LL2,tenkan,kijun,chikou,SenkouA,SenkouB,FR1,FR2,FR3,FR4,FR5,FR6,DD,DD1,WD,FR7,FR8,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16 }, "");
		}

		/// <summary>
		/// The short name the host gets for this formula.
		/// </summary>
		public override string LongName { get { return "Clouds"; } }
		public override string Description { get { return ""; } }
	}
}
