/*
 * Builds one chart overlay from price data: bands around a lagged typical-price line,
 * Ichimoku-style lines with shaded regions between them, short and medium typical-price lines with
 * fills, and candles colored by a trend score. Run sets the data provider first, then derives
 * every series from the price arrays and the six public fields, whose names match the parameters
 * registered in the constructor. The trend score Total is computed but not returned; it only
 * decides which of the four candle series AA1 to AA4 shows a bar. The returned package lists the
 * plotted series in a fixed order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
[UserCategory( "HK" )]
public class Color_HK_Ichimoku_Clouds_w_Trend_Advisor_Diamond_Phase_V2 : FormulaBase
{
  		/// <summary>
  		/// Run reads these as window lengths (TENKANPERIOD, KIJUNPERIOD, BBN), a plot switch
  		/// (CHIKOU_PLT) and band multipliers (P1, P2).
  		/// </summary>
  		public double TENKANPERIOD;
  		public double KIJUNPERIOD;
  		public double CHIKOU_PLT;
  		public double BBN;
  		public double P1;
  		public double P2;



	  public Color_HK_Ichimoku_Clouds_w_Trend_Advisor_Diamond_Phase_V2()
  	{
  		AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.REQUIRED);
	  	AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.REQUIRED);
	  	AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.REQUIRED);
	  	AddParam("BBN", "60", "20", "100", "", FormulaParamType.REQUIRED);
  		AddParam("P1", "1", ".8", "2", "", FormulaParamType.REQUIRED);
  		AddParam("P2", "2", "1.8", "3", "", FormulaParamType.REQUIRED);
  	}

    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)	
    {
			// Set before any series is built, so the price series used below come from this call's
			// data.
			DataProvider = DP;
			
			// Bollinger Bands
			FormulaData MID = REF( MA(( H + L + C )/3, BBN),1);
			MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
			// Inner bands sit P1 deviations from MID and outer bands P2 deviations; with MID 100,
			// STDP 5, P1 1 and P2 2 this gives HL 105, LL 95, HL2 110 and LL2 90.
			FormulaData HL = MID + P1*STDP(CLOSE,BBN);
			HL.Name="HL"; HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = MID - P1*STDP(CLOSE,BBN);
			LL.Name="LL"; LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2 = MID + P2*STDP(CLOSE,BBN);
			HL2.Name="HL2"; HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = MID - P2*STDP(CLOSE,BBN);
			LL2.Name="LL2"; LL2.SetAttrs("Width2,ColorBlack");
			
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			
			// Trend Advisor
			FormulaData ML1 = MA(CLOSE, 50);
			ML1.Name="ML1";
			FormulaData ML2 = MA(CLOSE, 200);
			ML2.Name="ML2";
			
			// The six phase tests use strict comparisons and are mutually exclusive. When ML1 <
			// ML2, a close between them gives 1, above both gives 2, and below both gives -3. The
			// mirrored cases apply when ML1 > ML2. Any tie leaves every test at 0.
			FormulaData RecP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE > ML1), 1, 0);
			RecP.Name="RecP"; RecP.SetAttrs("ColorLightGreen");
			
			FormulaData WarnP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE < ML1), -1, 0);
			WarnP.Name="WarnP"; WarnP.SetAttrs("ColorOrange");
			
			FormulaData AcumP = IF((ML1 < ML2) & (CLOSE > ML2) & (CLOSE > ML1), 2, 0);
			AcumP.Name="AcumP"; AcumP.SetAttrs("ColorGreen");
			
			FormulaData DispP = IF((ML1 > ML2) & (CLOSE < ML2) & (CLOSE < ML1), -2, 0);
			DispP.Name="DispP"; DispP.SetAttrs("ColorRed");
			
			FormulaData BullP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE > ML1), 3, 0);
			BullP.Name="BullP"; BullP.SetAttrs("ColorDarkGreen");
			
			FormulaData BearP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE < ML1), -3, 0);
			BearP.Name="BearP"; BearP.SetAttrs("ColorDarkRed");
			
			// Because at most one phase is nonzero, Total lies in -3..3. For example, ML1 > ML2
			// with the close above both gives BullP 3 and Total 3, and a zero Total suppresses all
			// four candle series.
			FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
			Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
			
			// Ichimoku Clouds
			FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;
			Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
			
			FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;
			Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
			
			// CHIKOU_PLT is 0 by default, and at 0 every value is NaN, so the line stays empty
			// unless the switch is set to 1.
			FormulaData Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");
			
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name="MnTK";
			
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name="MxTK";
			
			(Tenkan >= Kijun).Name="BLTK";
			(Tenkan < Kijun).Name="BRTK";
			
			FormulaData SenkouA = REF((Tenkan + Kijun)/2, KIJUNPERIOD);
			SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
			
			// Like SenkouA, this is shifted by KIJUNPERIOD, but its window is twice that length,
			// so the default of 26 gives 52 bars.
			FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");
			
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name="MnSAB";
			
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name="MxSAB";
			
			(SenkouA >= SenkouB).Name="BLSAB";
			(SenkouA < SenkouB).Name="BRSAB";
			
			// This shades only where both Tenkan and Kijun sit above the higher cloud line. FILL2
			// is the mirror case, with both below the lower cloud line.
			FormulaData FILL1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			FILL1.SetAttrs("Brush#307FFF00");
			
			FormulaData FILL2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			FILL2.SetAttrs("Brush#30F4A460");
			
			FormulaData FILL3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			FILL3.SetAttrs("Brush#300000FF");
			
			FormulaData FILL4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			FILL4.SetAttrs("Brush#30FF0000");
			
			FormulaData FILL5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			FILL5.SetAttrs("Brush#3500FFFF");
			
			FormulaData FILL6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			FILL6.SetAttrs("Brush#30FF00FF");
			
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			
			// Diamond
			FormulaData DD = REF( MA(( H + L + C )/3, 3),1);
			DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			
			FormulaData DD1 = REF(DD,1);
			DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			
			FormulaData WD = REF( MA(( H + L + C )/3, 15),1);
			WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
			
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			
			FormulaData XDD = FILLRGN(DD > DD1, DD, DD1);
			XDD.SetAttrs("Brush#5000FF00");
			
			FormulaData DDX = FILLRGN(DD < DD1, DD, DD1);
			DDX.SetAttrs("Brush#80008000");
			
			// Stock Phase Advisor
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name="Closeup";
			
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name="CloseDn";
			
			// Total's sign selects the blue or red candle set, and the close direction selects the
			// brush. Bars that match no case get NaN, so only one of AA1 to AA4 draws on a bar.
			FormulaData AA1 = IF(((Total < 0) & Closeup), STOCK, double.NaN);
			AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA2 = IF(((Total < 0) & CloseDn), STOCK, double.NaN);
			AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA3 = IF(((Total > 0) & Closeup), STOCK, double.NaN);
			AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA4 = IF(((Total > 0) & CloseDn), STOCK, double.NaN);
			AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			
			// The intermediate series are not returned. These include the ML lines, the phase
			// series, Total, the min and max helpers and the close tests.
			return new FormulaPackage(new FormulaData[] {MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,FILL1,FILL2,FILL3,FILL4,FILL5,FILL6,DD,DD1,WD,XDD,DDX,AA1,AA2,AA3,AA4}, "");
    }

    public override string LongName {get{ return "Clouds"; }}
    public override string Description
    {get{return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'."; }}


}
}
