/*
 * Builds one chart overlay from price data: bands around a lagged typical-price average,
 * Ichimoku-style lines with shaded regions, a short DD/DD1 ribbon, and recoloured price bars. The
 * constructor registers nine Double parameters, and Run builds every series from the public fields
 * that hold those settings. Run first stores the provider it is handed, then derives each series
 * from earlier ones. TRIX slope signals feed D, and the ribbon and Ichimoku lines feed the bar
 * colouring that DALDARA selects. Run returns 37 series in a FormulaPackage, and helper series
 * such as A, Buy, Sell and D are built but left out of it.
 */
using JalveVel.Edge;
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    
    [UserCategory("HK")]
    public class DALDARA_HK_Trix_Mo_System_w_IC_BB60_PL_Dots : FormulaBase
	{
	
	/// <summary>
	/// BBN is the window for both the band average and its deviation, P1 and P2 are the inner and
	/// outer band multipliers, and DALDARA picks the bar-colouring mode.
	/// </summary>
	public double BBN;
	public double TENKANPERIOD;
	public double KIJUNPERIOD;
	public double CHIKOU_PLT;
	public double P1;
	public double P2;
	public double PDS;
	public double APDS;
	public double DALDARA;

	
		public DALDARA_HK_Trix_Mo_System_w_IC_BB60_PL_Dots()
		{
			// Each call passes a name and three numeric strings, and BBN, for instance, is given
			// 60, 10 and 100.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.Double);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("Pds", "30", "5", "100", "", FormulaParamType.Double);
			AddParam("APds", "3", "0", "100", "", FormulaParamType.Double);
			AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double);			
		}

        public override FormulaPackage Run(IDataProvider DP)
        {
			// The provider is stored before any series expression is built, so the price series
			// used below come from this call's data.
			DataProvider = DP;
	       
		
			// Typical price is averaged over BBN bars, and REF(...,1) shifts the average back one
			// bar so each bar uses the previous bar's value.
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");

			// The bands use the population deviation of CLOSE over the same BBN bars, which is not
			// lagged like MID. With MID 100, deviation 2, P1 1 and P2 2, the lines sit at 102, 98,
			// 104 and 96.
			FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");

			FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");

			FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");

			FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");

			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

		
			// This is the midpoint of the highest high and lowest low over the period, so a range
			// of 100 to 110 gives 105.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");

			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");

			// With the default CHIKOU_PLT of 0 every value is NaN, so nothing is drawn. Any
			// nonzero value selects the close shifted by minus KIJUNPERIOD.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");

			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";

			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";

			FormulaData BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";
			FormulaData BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";

			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			// This uses twice the Kijun window, so the default 26 gives a 52-bar high/low
			// midpoint, and then lags it 26 bars like SenkouA.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";

			FormulaData BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = (SenkouA < SenkouB);
			BRSAB.Name = "BRSAB";

			// IC1 shades where both Tenkan and Kijun sit above the whole Senkou pair, and IC2
			// shades where both sit below it.
			FormulaData IC1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
			IC1.SetAttrs("Brush#307FFF00");

			FormulaData IC2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
			IC2.SetAttrs("Brush#30F4A460");

			// The strict comparisons mean that on bars where the two spans are equal, neither of
			// these fills applies. Tkdone and Tkdtwo handle Tenkan and Kijun the same way.
			FormulaData TDone = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
			TDone.SetAttrs("Brush#300000FF");

			FormulaData TDtwo = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
			TDtwo.SetAttrs("Brush#30FF0000");

			FormulaData Tkdone = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			Tkdone.SetAttrs("Brush#3500FFFF");

			FormulaData Tkdtwo = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
			Tkdtwo.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			// DD is a 3-bar typical-price average lagged one bar, and DD1 lags it one more bar.
			// PLmx and PLmn are the higher and lower of those two values, and DALDARA 2 colours bars
			// against them.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");

			FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

			// WD, a 15-bar lagged typical-price average, is drawn but feeds no other series.
			FormulaData WD = REF(MA((H+L+C)/3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
	
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";

			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
             
			// F1 and F2 shade the DD/DD1 ribbon by which of the two is higher, and nothing is
			// shaded where they are equal.
			FormulaData F1 = FILLRGN((DD > DD1), DD, DD1);
			F1.SetAttrs("Brush#5000FF00");
			FormulaData F2 = FILLRGN((DD < DD1), DD, DD1);
			F2.SetAttrs("Brush#80008000");	
			
			//STICK
			FormulaData A = FML(DP, "TRIX(12,20)[TRIX]");
			A.Name = "A";

			// A Sell bar has a falling TRIX slope below its own 3-bar average. A Buy
			// bar has a rising slope above that average. Both need two earlier TRIX values before
			// they can be true.
			FormulaData Sell = (A - REF(A, 1) < 0 & MA(A - REF(A, 1), 3) > A - REF(A, 1));
			Sell.Name = "Sell";

			FormulaData Buy = ((A - REF(A, 1) > 0) & MA(A - REF(A, 1), 3) <A - REF(A, 1));
			Buy.Name = "Buy";

			// Positive means the latest Buy bar is more recent than the latest Sell bar, and
			// negative means the reverse. It is 0 when both happened on the same bar, and then no
			// DALDARA 1 bar colour matches.
			FormulaData D = IF(BARSSINCE(Buy) < BARSSINCE(Sell), 1, IF(BARSSINCE(Buy) > BARSSINCE(Sell), -1, 0));
			D.Name = "D";
			D.SetAttrs("Colorstick");

			//STK
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// DALDARA selects the colouring mode. 1 uses the TRIX direction D, 2 uses the DD/DD1 pair,
			// and 3 uses Tenkan/Kijun. Any other value draws none of AA1 to AA16. The exact ==
			// test means a fractional DALDARA matches no mode.
			FormulaData AA1 = IF((DALDARA == 1) & D < 0 & Closeup, STOCK, double.NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA2 = IF((DALDARA == 1) & D < 0 & CloseDn, STOCK, double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA3 = IF((DALDARA == 1) & D > 0 & Closeup, STOCK, double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF((DALDARA == 1) & D > 0 & CloseDn, STOCK, double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

			// For example, DD 101 and DD1 99 give PLmx 101 and PLmn 99, so a rising close of 100
			// lands in AA9.
			FormulaData AA5 = IF((DALDARA == 2) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF((DALDARA == 2) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF((DALDARA == 2) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF((DALDARA == 2) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly equal to PLmn therefore falls in no DALDARA 2 group, while a close
			// equal to PLmx is counted as blue. The same applies with MnTK and MxTK in mode 3.
			FormulaData AA9 = IF((DALDARA == 2) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF((DALDARA == 2) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			FormulaData AA11 = IF((DALDARA == 3) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF((DALDARA == 3) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF((DALDARA == 3) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF((DALDARA == 3) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF((DALDARA == 3) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF((DALDARA == 3) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Text display is switched off for each coloured-bar series.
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

			// The order of this array fixes the order of the returned series.
			return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,IC1,IC2,TDone,TDtwo,Tkdone,Tkdtwo,DD,DD1,WD, F1, F2,
            AA1,  AA2,  AA3,  AA4,  AA5,  AA6,  AA7,  AA8,  AA9,  AA10, AA11, AA12, AA13, AA14, AA15, AA16
            }, "");
        }

		
		/// <summary>
		/// The display name reported for this formula.
		/// </summary>
		public override string LongName
        {
            get
            {
                return "Bands";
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
