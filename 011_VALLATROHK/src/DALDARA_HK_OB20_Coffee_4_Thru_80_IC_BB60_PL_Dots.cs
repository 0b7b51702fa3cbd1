/*
 * Draws a price overlay made of five parts: deviation bands around a lagged typical-price average,
 * Tenkan, Kijun, Chikou and Senkou lines with shaded regions between them, a short drift pair, and
 * bar colouring chosen by the DALDARA parameter. The constructor registers seven numeric
 * parameters. Run then builds every series in one pass over the data provider, each series from
 * earlier ones. Helper series such as Coffee, the twenty WMA flags, Total, the min/max pairs and
 * Closeup/CloseDn are computed only to feed the fills and the sixteen AA bar series. Run returns
 * the series as one FormulaPackage.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Coffee_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window for both the typical-price average behind MID and the STDP of CLOSE that sets the
		/// band width.
		/// </summary>
		public double BBN;
		/// <summary>
		/// P1 and P2 multiply that deviation, giving the inner (HL/LL) and outer (HL2/LL2) band
		/// pairs.
		/// </summary>
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Only its zero test matters: 0 blanks Chikou and any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Compared with == against whole numbers 1 to 23, so 0, a fraction such as 2.5, or any
		/// other value leaves all sixteen AA series empty.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_OB20_Coffee_4_Thru_80_IC_BB60_PL_Dots()
		{
			
			// The second to fourth strings read as a default between a low and a high value, e.g.
			// BBN 60 within 10 to 100.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is read, since H, L, C, CLOSE and the rest below draw on
			// this provider.
			DataProvider = DP;
			
			//---------KIJUN-CLOUDS-------------
			FormulaData BKMID = REF(MA((H+L+C)/3,BBN),1);//midline
			// MID is the BBN-bar average of (H+L+C)/3 as it stood one bar earlier.
			BKMID.Name = "MID";
			BKMID.SetAttrs("Width3,ColorBlue");
			// The centre comes from the prior bar but the deviation uses the current one. Example:
			// MID 100, deviation 2, defaults P1 1 and P2 2 give HL 102, LL 98, HL2 104, LL2 96.
			FormulaData BKHL = BKMID + P1*STDP(CLOSE,BBN);
			BKHL.Name = "HL";
			BKHL.SetAttrs("Width2,ColorBlack");
			FormulaData BKLL = BKMID - P1*STDP(CLOSE,BBN);
			BKLL.Name = "LL";
			BKLL.SetAttrs("Width2,ColorBlack");
			FormulaData BKHL2 = BKMID + P2*STDP(CLOSE,BBN);
			BKHL2.Name = "HL2";
			BKHL2.SetAttrs("Width2,ColorBlack");
			FormulaData BKLL2 = BKMID - P2*STDP(CLOSE,BBN);
			BKLL2.Name = "LL2";
			BKLL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(BKMID,false);
			SETTEXTVISIBLE(BKHL,false);
			SETTEXTVISIBLE(BKLL,false);
			SETTEXTVISIBLE(BKHL2,false);
			SETTEXTVISIBLE(BKLL2,false);
			
			//--------------tenkan-sen---------------
			FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;
			// Tenkan and Kijun are midpoints of the highest high and lowest low over their
			// periods. Example: 9-bar high 110 and low 100 give Tenkan 105.
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			//---------------kijun-sen---------------
			FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			//----------------CHIKOU-SPAN-------------
			FormulaData Chikou = IF(CHIKOU_PLT==0, double.NaN, REF((C),-KIJUNPERIOD));
				
			// REF with the negative offset -KIJUNPERIOD gives each bar the close from that many
			// bars later. With CHIKOU_PLT 0 the whole series is NaN.
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");

			//-------------senkou-span-A,B------------------
			FormulaData MnTK = MIN(Tenkan,Kijun);//min of kijun, tenkan
			// MnTK and MxTK feed the KJP3/KBP3 fills and the DALDARA 23 zones.
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun);//max of kijun, tenkan
			MxTK.Name = "MxTK";
			FormulaData BLTK = (Tenkan>=Kijun);
			BLTK.Name = "BLTK";
			FormulaData BRTK = (Tenkan<Kijun);
			BRTK.Name = "BRTK";
			
			// Both Senkou lines are delayed KIJUNPERIOD bars. With defaults, SenkouB is the 52-bar
			// high/low midpoint as it was 26 bars back.
			FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+ LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA,SenkouB);//for cloud fill
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA,SenkouB);//for cloud fill
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = (SenkouA>=SenkouB);
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = (SenkouA<SenkouB);
			BRSAB.Name = "BRSAB";
			
			
			//--------------cloud-fills---------------
			//---kijun/senkou-cloud----
			FormulaData KJP3 = FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
			// Fills from the cloud top to the lower of Tenkan and Kijun, only where both lines sit
			// above the whole cloud. KBP3 is the mirror case below the cloud bottom.
			KJP3.SetAttrs("Brush#307FFF00");

			FormulaData KBP3 = FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
			KBP3.SetAttrs("Brush#30F4A460");

			// KP3 and KB3 use strict comparisons, so a bar where SenkouA equals SenkouB gets
			// neither fill. The same holds for TKCD/TKD and SKY/HPD.
			FormulaData KP3 = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
			KP3.SetAttrs("Brush#300000FF");

			FormulaData KB3 = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
			KB3.SetAttrs("Brush#30FF0000");
			

			FormulaData TKCD = FILLRGN(Tenkan>Kijun, Tenkan, Kijun);//crossover
			TKCD.SetAttrs("Brush#3500FFFF");

			FormulaData TKD = FILLRGN(Kijun>Tenkan, Tenkan, Kijun);
			TKD.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);

			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);

			
			//-------------PBCD-Area------------
			FormulaData DD = REF(MA((H+L+C)/3,3),1);//DriftDn
			// DD is the prior bar's 3-bar typical-price average and DD1 lags it one more bar, so
			// PLmx and PLmn bracket the last two DD values. Example: DD 101 and DD1 99 give PLmn
			// 99 and PLmx 101.
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD,1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD is only plotted; no other series reads it.
			FormulaData WD = REF(MA((H+L+C)/3,15),1);//WyRH/DI thin
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx = MAX(DD,DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD,DD1);
			PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			
			//PBCD
			FormulaData SKY = FILLRGN(DD>DD1,DD,DD1);
			SKY.SetAttrs("Brush#5000FF00");
			FormulaData HPD = FILLRGN(DD<DD1,DD,DD1);//Hunter Green fill
			HPD.SetAttrs("Brush#80008000");

			//-------------------------Coffee------------------------------
			FormulaData MaxHigh = MAX(REF(CLOSE,10),HIGH);
			// MaxHigh and MinLow widen the bar's high and low to take in the close from ten bars
			// back.
			MaxHigh.Name = "MaxHigh";
			FormulaData MinLow = MIN(REF(CLOSE,10),LOW);
			MinLow.Name = "MinLow";
			FormulaData Range = MaxHigh-MinLow;
			Range.Name = "Range";
			// Replaces a zero range with 0.0001 so the division below never divides by zero. With
			// the close inside the bar, the numerator is then zero as well, so Coffee becomes 0.
			FormulaData Divisor = IF(Range==0,0.0001,Range);
			Divisor.Name = "Divisor";
			// Simplifies to (2*CLOSE - MaxHigh - MinLow)/Range, running from -1 with the close at
			// MinLow to +1 at MaxHigh. Example: close ten bars back 50, high 55, low 48, close 54
			// gives (6-1)/7, about 0.71.
			FormulaData Coffee = ((CLOSE-MinLow)-(MaxHigh-CLOSE))/Divisor;
			Coffee.Name = "Coffee";
			// Each flag is 1 when the weighted average of Coffee over its length is strictly above
			// zero, and 0 otherwise, including at exactly zero. An uses 4n bars, so A20 spans 80.
			FormulaData A1 = IF(WMA(Coffee,4)> 0, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(WMA(Coffee,8)> 0, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(WMA(Coffee,12)> 0, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(WMA(Coffee,16)> 0, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(WMA(Coffee,20)> 0, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(WMA(Coffee,24)> 0, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(WMA(Coffee,28)> 0, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(WMA(Coffee,32)> 0, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(WMA(Coffee,36)> 0, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(WMA(Coffee,40)> 0, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(WMA(Coffee,44)> 0, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(WMA(Coffee,48)> 0, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(WMA(Coffee,52)> 0, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(WMA(Coffee,56)> 0, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(WMA(Coffee,60)> 0, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(WMA(Coffee,64)> 0, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(WMA(Coffee,68)> 0, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(WMA(Coffee,72)> 0, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(WMA(Coffee,76)> 0, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(WMA(Coffee,80)> 0, 1, 0);
			A20.Name = "A20";


			FormulaData Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20);//coffee active
			// Total runs from 0 to 20. DALDARA 1 compares it with the prior bar's Total.
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			
			// An unchanged close counts as up. CloseDn is the strict opposite, so the two never
			// hold together.
			FormulaData Closeup = (CLOSE>=REF(CLOSE,1));
			Closeup.Name = "Closeup";
			FormulaData CloseDn = (CLOSE<REF(CLOSE,1));
			CloseDn.Name = "CloseDn";

			// DALDARA picks the regime. 1 compares Total with the prior bar; 2 to 21 test A1 to A20,
			// so DALDARA n uses the WMA of length 4*(n-1). Example: DALDARA 6 tests A5, the 20-bar WMA. 22
			// and 23 are handled by AA5 to AA16, and 0 paints nothing.
			FormulaData AA1 = IF(DALDARA==1 & Total<(REF(Total,1)) & Closeup,STOCK,
				IF(DALDARA==2 & A1==0 & Closeup, STOCK,
				IF(DALDARA==3 & A2==0 & Closeup, STOCK,
				IF(DALDARA==4 & A3==0 & Closeup, STOCK,
				IF(DALDARA==5 & A4==0 & Closeup, STOCK,
				IF(DALDARA==6 & A5==0 & Closeup, STOCK,
				IF(DALDARA==7 & A6==0 & Closeup, STOCK,
				IF(DALDARA==8 & A7==0 & Closeup, STOCK,
				IF(DALDARA==9 & A8==0 & Closeup, STOCK,
				IF(DALDARA==10 & A9==0 & Closeup, STOCK,
				IF(DALDARA==11 & A10==0 & Closeup, STOCK,
				IF(DALDARA==12 & A11==0 & Closeup, STOCK,
				IF(DALDARA==13 & A12==0 & Closeup, STOCK,
				IF(DALDARA==14 & A13==0 & Closeup, STOCK,
				IF(DALDARA==15 & A14==0 & Closeup, STOCK,
				IF(DALDARA==16 & A15==0 & Closeup, STOCK,
				IF(DALDARA==17 & A16==0 & Closeup, STOCK,
				IF(DALDARA==18 & A17==0 & Closeup, STOCK,
				IF(DALDARA==19 & A18==0 & Closeup, STOCK,
				IF(DALDARA==20 & A19==0 & Closeup, STOCK,
				IF(DALDARA==21 & A20==0 & Closeup, STOCK,Double.NaN)))))))))))))))))))));
			// Only the branch whose DALDARA value matches can be true, so the nesting order does
			// not change the result. A match returns STOCK, anything else Double.NaN. Example:
			// DALDARA 1, Total falling from 14 to 12, close up: AA1.
			AA1.Name = "AA1";
			// AA1 and AA3 use a white brush for up closes, while AA2 and AA4 fill solid for down
			// closes. The colour is dark red when the tested flag is 0 or Total fell, and blue
			// otherwise.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			FormulaData AA2 = IF(DALDARA==1 & Total<(REF(Total,1)) & CloseDn,STOCK,
				IF(DALDARA==2 & A1==0 & CloseDn, STOCK,
				IF(DALDARA==3 & A2==0 & CloseDn, STOCK,
				IF(DALDARA==4 & A3==0 & CloseDn, STOCK,
				IF(DALDARA==5 & A4==0 & CloseDn, STOCK,
				IF(DALDARA==6 & A5==0 & CloseDn, STOCK,
				IF(DALDARA==7 & A6==0 & CloseDn, STOCK,
				IF(DALDARA==8 & A7==0 & CloseDn, STOCK,
				IF(DALDARA==9 & A8==0 & CloseDn, STOCK,
				IF(DALDARA==10 & A9==0 & CloseDn, STOCK,
				IF(DALDARA==11 & A10==0 & CloseDn, STOCK,
				IF(DALDARA==12 & A11==0 & CloseDn, STOCK,
				IF(DALDARA==13 & A12==0 & CloseDn, STOCK,
				IF(DALDARA==14 & A13==0 & CloseDn, STOCK,
				IF(DALDARA==15 & A14==0 & CloseDn, STOCK,
				IF(DALDARA==16 & A15==0 & CloseDn, STOCK,
				IF(DALDARA==17 & A16==0 & CloseDn, STOCK,
				IF(DALDARA==18 & A17==0 & CloseDn, STOCK,
				IF(DALDARA==19 & A18==0 & CloseDn, STOCK,
				IF(DALDARA==20 & A19==0 & CloseDn, STOCK,
				IF(DALDARA==21 & A20==0 & CloseDn, STOCK,Double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			
			// Uses the complement of AA1's tests (Total not falling, or A equal to 1), so for DALDARA
			// 1 to 21 each bar after the first lands in exactly one of AA1 to AA4.
			FormulaData AA3 = IF(DALDARA==1 & Total>=(REF(Total,1)) & Closeup,STOCK,
				IF(DALDARA==2 & A1==1 & Closeup, STOCK,
				IF(DALDARA==3 & A2==1 & Closeup, STOCK,
				IF(DALDARA==4 & A3==1 & Closeup, STOCK,
				IF(DALDARA==5 & A4==1 & Closeup, STOCK,
				IF(DALDARA==6 & A5==1 & Closeup, STOCK,
				IF(DALDARA==7 & A6==1 & Closeup, STOCK,
				IF(DALDARA==8 & A7==1 & Closeup, STOCK,
				IF(DALDARA==9 & A8==1 & Closeup, STOCK,
				IF(DALDARA==10 & A9==1 & Closeup, STOCK,
				IF(DALDARA==11 & A10==1 & Closeup, STOCK,
				IF(DALDARA==12 & A11==1 & Closeup, STOCK,
				IF(DALDARA==13 & A12==1 & Closeup, STOCK,
				IF(DALDARA==14 & A13==1 & Closeup, STOCK,
				IF(DALDARA==15 & A14==1 & Closeup, STOCK,
				IF(DALDARA==16 & A15==1 & Closeup, STOCK,
				IF(DALDARA==17 & A16==1 & Closeup, STOCK,
				IF(DALDARA==18 & A17==1 & Closeup, STOCK,
				IF(DALDARA==19 & A18==1 & Closeup, STOCK,
				IF(DALDARA==20 & A19==1 & Closeup, STOCK,
				IF(DALDARA==21 & A20==1 & Closeup, STOCK,Double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA4 = IF(DALDARA==1 & Total>=(REF(Total,1)) & CloseDn,STOCK,
				IF(DALDARA==2 & A1==1 & CloseDn, STOCK,
				IF(DALDARA==3 & A2==1 & CloseDn, STOCK,
				IF(DALDARA==4 & A3==1 & CloseDn, STOCK,
				IF(DALDARA==5 & A4==1 & CloseDn, STOCK,
				IF(DALDARA==6 & A5==1 & CloseDn, STOCK,
				IF(DALDARA==7 & A6==1 & CloseDn, STOCK,
				IF(DALDARA==8 & A7==1 & CloseDn, STOCK,
				IF(DALDARA==9 & A8==1 & CloseDn, STOCK,
				IF(DALDARA==10 & A9==1 & CloseDn, STOCK,
				IF(DALDARA==11 & A10==1 & CloseDn, STOCK,
				IF(DALDARA==12 & A11==1 & CloseDn, STOCK,
				IF(DALDARA==13 & A12==1 & CloseDn, STOCK,
				IF(DALDARA==14 & A13==1 & CloseDn, STOCK,
				IF(DALDARA==15 & A14==1 & CloseDn, STOCK,
				IF(DALDARA==16 & A15==1 & CloseDn, STOCK,
				IF(DALDARA==17 & A16==1 & CloseDn, STOCK,
				IF(DALDARA==18 & A17==1 & CloseDn, STOCK,
				IF(DALDARA==19 & A18==1 & CloseDn, STOCK,
				IF(DALDARA==20 & A19==1 & CloseDn, STOCK,
				IF(DALDARA==21 & A20==1 & CloseDn, STOCK,Double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Drift regime. Below both DD and DD1 is red, at or above the higher one is blue,
			// between them (or on PLmn) is gold. White brush marks an up close and a solid
			// brush a down close.
			FormulaData AA5 = IF(DALDARA==22 & CLOSE<PLmn & Closeup, STOCK, Double.NaN);
			// If DD equals DD1, PLmn and PLmx coincide and the gold zone is empty, so every bar is
			// red or blue. Example: PLmn 99, PLmx 101, close 100 lands in gold.
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA==22 & CLOSE<PLmn & CloseDn, STOCK, Double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA==22 & CLOSE>=PLmx & Closeup, STOCK, Double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn, STOCK, Double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup, STOCK, Double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn, STOCK, Double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Same three zones as DALDARA 22, measured against the lower and higher of Tenkan and
			// Kijun.
			FormulaData AA11 = IF(DALDARA==23 & CLOSE<MnTK & Closeup, STOCK, Double.NaN);
			// When Tenkan equals Kijun, MnTK equals MxTK and the gold zone vanishes in the same
			// way.
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA==23 & CLOSE<MnTK & CloseDn, STOCK, Double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA==23 & CLOSE>=MxTK & Closeup, STOCK, Double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA==23 & CLOSE>=MxTK & CloseDn, STOCK, Double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup, STOCK, Double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn, STOCK, Double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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
			// Returns 37 series in this order. Coffee, the A flags, Total and the min/max and
			// Closeup/CloseDn helpers are not in the list and reach the chart only through the
			// fills and AA series.
			return new FormulaPackage(new FormulaData[]{BKMID,BKHL,BKLL,BKHL2,BKLL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,KJP3,KBP3,KP3,KB3,TKCD,TKD,DD,DD1,WD,SKY,HPD,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
		}
		
		/// <summary>
		/// Returns a fixed display name unrelated to the class name. Description below is empty.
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
