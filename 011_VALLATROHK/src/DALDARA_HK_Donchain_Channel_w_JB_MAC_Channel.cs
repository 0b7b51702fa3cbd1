/*
 * Draws a chart overlay made of three groups of series, then recolours price bars using one of
 * four trend tests. The first group is a price channel: it takes the highest and lowest
 * previous-bar highs and lows over PER bars, splits the span between the highest low and the
 * lowest high into eighths, and shades the bands between them. The second group is a pair of
 * Butterworth-smoothed typical-price lines, shifted DISPLACE bars, that form a coloured cloud. The
 * third group is three pairs of moving averages of high and low, giving short, medium and long
 * channels. Closes that stay beyond each moving-average channel for two bars set Sys1 to Sys3. The
 * DALDARA parameter picks which of those, or the cloud, decides the bar colours.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>
	/// The Per, N1, N2, Displace and DALDARA parameters are read by the engine into the public fields
	/// of the same names, and Run then reads those fields.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_Donchain_Channel_w_JB_MAC_Channel : JalveVel.Edge.Scripting.FormulaBase //EdgeScript
	{
	  public double PER;
	  public double N1;
	  public double N2;
	  public double DISPLACE;
	  /// <summary>
	  /// Picks the bar colouring. The values 1, 2 and 3 use Sys1, Sys2 and Sys3, and 4 compares the
	  /// close with the smoothed-line cloud. The tests compare for equality, so any other value,
	  /// including a fraction such as 2.5, colours nothing.
	  /// </summary>
	  public double DALDARA;
	  
	  public DALDARA_HK_Donchain_Channel_w_JB_MAC_Channel()
	   {
		// The arguments are name, default, minimum and maximum. An DALDARA of 0 matches none of the
		// bar-colouring tests, so no bars are recoloured.
		AddParam("Per", "60", "10", "100", "");
		AddParam("N1", "3", "1", "10", "");
		AddParam("N2", "5", "2", "20", "");
		AddParam("Displace",	"2", "0", "10", "");
		AddParam("DALDARA",	"3", "0", "4", "");
	   }
	   /// <summary>
	   /// Builds every series in one pass. Each block reads only series made above it, so a block
	   /// cannot be moved above its inputs.
	   /// </summary>
	   public override FormulaPackage Run(IDataProvider DP)
	   {
		this.DataProvider = DP;

		//Donchain
		FormulaData DAR=HHV(REF(HIGH, 1), PER);
		DAR.Name="hh";
		DAR.SetAttrs("Width2,ColorBlack");

		FormulaData DCR=HHV(REF(LOW, 1), PER);
		DCR.Name="hl";
		DCR.SetAttrs("Width2,ColorBlack");

		FormulaData DGR=LLV(REF(HIGH, 1), PER);
		DGR.Name="lh";
		DGR.SetAttrs("Width2,ColorBlack");

		FormulaData DHR=LLV(REF(LOW, 1), PER);
		DHR.Name="ll";
		DHR.SetAttrs("Width2,ColorBlack");

		// Height is the distance from the lowest high up to the highest low, and the seven levels
		// step up from DGR in eighths of it. For DGR 100 and DCR 116 the height is 16, giving 102,
		// 104, 106, 108, 110, 112 and 114. When the highest low lies below the lowest high, the
		// height is negative and the same levels run downward from DGR.
		FormulaData Upper_Side_Band=DCR-DGR;
		Upper_Side_Band.Name="Height";
		FormulaData Fib125=(DGR+Upper_Side_Band*0.125);
		Fib125.Name="DCA1";
		Fib125.SetAttrs("Width2,ColorGold");
		FormulaData Fib25=(DGR+Upper_Side_Band*0.25);
		Fib25.Name="DCA2";
		Fib25.SetAttrs("Width2,ColorRed");
		FormulaData Fib375=(DGR+Upper_Side_Band*0.375);
		Fib375.Name="DCA3";
		Fib375.SetAttrs("Width2,ColorGreen");
		FormulaData Fib5=(DGR+Upper_Side_Band*0.5);
		Fib5.Name="DCA4";
		Fib5.SetAttrs("Width2,ColorBlue");
		FormulaData Fib625=(DGR+Upper_Side_Band*0.625);
		Fib625.Name="DCA5";
		Fib625.SetAttrs("Width2,ColorGreen");
		FormulaData Fib75=(DGR+Upper_Side_Band*0.75);
		Fib75.Name="DCA6";
		Fib75.SetAttrs("Width2,ColorRed");
		FormulaData Fib875=(DGR+Upper_Side_Band*0.875);
		Fib875.Name="DCA7";
		Fib875.SetAttrs("Width2,ColorGold");

		 // A condition of 1 fills on every bar. These eight fills tile the span from DCR to DGR,
		 // and their colours are mirrored about the middle level.
		 FormulaData FiboUpper_Side_Band=FILLRGN(1, DCR,Fib875);
		FiboUpper_Side_Band.SetAttrs("ExtendLR,Brush#30FFD700");
		
		
		FormulaData FiboFib1618UpperBand=FILLRGN(1, Fib875,Fib75);
		FiboFib1618UpperBand.SetAttrs("ExtendLR,Brush#20FF0000");
		FormulaData FiboFib618UpperBand=FILLRGN(1, Fib75, Fib625);
		FiboFib618UpperBand.SetAttrs("ExtendLR,Brush#3098FB98");
		FormulaData FiboFib382UpperBand=FILLRGN(1, Fib625, Fib5);
		FiboFib382UpperBand.SetAttrs("ExtendLR,Brush#3000FFFF");
		
		FormulaData FiboFib382LowerBand=FILLRGN(1, Fib5, Fib375);
		FiboFib382LowerBand.SetAttrs("ExtendLR,Brush#3000FFFF");
		FormulaData FiboFib618LowerBand=FILLRGN(1, Fib375, Fib25);
		FiboFib618LowerBand.SetAttrs("ExtendLR,Brush#3098FB98");
		FormulaData FiboFib1618LowerBand=FILLRGN(1, Fib25, Fib125);
		FiboFib1618LowerBand.SetAttrs("ExtendLR,Brush#20FF0000");
		FormulaData FiboLowerBand=FILLRGN(1, Fib125,DGR);
		FiboLowerBand.SetAttrs("ExtendLR,Brush#30FFD700");

		// These two fills shade the outer strips, from the highest high down to the highest low
		// and from the lowest high down to the lowest low.
		FormulaData FillUpper_Side_Band=FILLRGN(1, DAR ,DCR);
		FillUpper_Side_Band.SetAttrs("ExtendLR,Brush#40FF0000");
		FormulaData FillLower_Side_Band=FILLRGN(1, DGR ,DHR);
		FillLower_Side_Band.SetAttrs("ExtendLR,Brush#4098FB98");

		SETTEXTVISIBLE(DAR, false);
		SETTEXTVISIBLE(DHR, false);
		SETTEXTVISIBLE(DCR, false);
		SETTEXTVISIBLE(DGR, false);
		SETTEXTVISIBLE(Fib125, false);
		SETTEXTVISIBLE(Fib25, false);
		SETTEXTVISIBLE(Fib375, false);
		SETTEXTVISIBLE(Fib5, false);
		SETTEXTVISIBLE(Fib625, false);
		SETTEXTVISIBLE(Fib75, false);
		SETTEXTVISIBLE(Fib875, false);

		//JB move Channel
		FormulaData SLLowTemp1 = BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE)/3, N1);
		FormulaData SLLowLine1=REF(SLLowTemp1,DISPLACE);
		SLLowLine1.Name="SL1";
		SLLowLine1.SetAttrs("width3,ColorCyan");

		FormulaData SLLowTemp2 = BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE)/3, N2);
		FormulaData SLLowLine2=REF(SLLowTemp2,DISPLACE);
		SLLowLine2.Name="SL2";
		SLLowLine2.SetAttrs("width3,ColorMagenta");

		// The blue fill shows only on bars where SL1 is above SL2, and the red fill only where SL2
		// is above SL1. On bars where the two are equal, neither is drawn.
		FormulaData SLCloudUp=FILLRGN(SLLowLine1>SLLowLine2, SLLowLine1, SLLowLine2);
		SLCloudUp.SetAttrs("Brush#FF0000FF");
		FormulaData SLCloudDn=FILLRGN(SLLowLine2>SLLowLine1, SLLowLine1, SLLowLine2);
		SLCloudDn.SetAttrs("Brush#FFFF0000");

		FormulaData SLMx=MAX(SLLowLine1, SLLowLine2);
		SLMx.Name="SLMx";

		FormulaData SLMn=MIN(SLLowLine1, SLLowLine2);
		SLMn.Name="SLMn";

		SETTEXTVISIBLE(SLLowLine1, false);
		SETTEXTVISIBLE(SLLowLine2, false);


		//MAC
		FormulaData MAH = MA(H, 10);
		MAH.Name="MAH";
		MAH.SetAttrs("Width2,ColorGreen");
		FormulaData MAL= MA(L, 8);
		MAL.Name="MAL";
		MAL.SetAttrs("Width2,ColorRed");
		FormulaData MACD=FILLRGN(1, MAH, MAL);
		MACD.SetAttrs("ExtendLR,Brush#6000CED1");

		FormulaData MAHW = MA(H, 50);
		MAHW.Name="MAHW";
		MAHW.SetAttrs("Width3,ColorGreen");
		FormulaData MALW= MA(L, 40);
		MALW.Name="MALW";
		MALW.SetAttrs("Width3,ColorRed");

		FormulaData MAHM = MA(H, 200);
		MAHM.Name="MAHM";
		MAHM.SetAttrs("Width4,ColorGreen");
		FormulaData MALM= MA(L, 160);
		MALM.Name="MALM";
		MALM.SetAttrs("Width4,ColorRed");

		SETTEXTVISIBLE(MAH, false);
		SETTEXTVISIBLE(MAL, false);

		// MAX and MIN take the upper and lower edge of each channel bar by bar, whichever average
		// is on top, so the trend tests below need not know which line is higher.
		FormulaData MXCD=MAX(MAH, MAL);
		MXCD.Name="MXCD";

		FormulaData MNCD=MIN(MAH, MAL);
		MNCD.Name="MNCD";

		FormulaData MXCW=MAX(MAHW, MALW);
		MXCW.Name="MXCW";

		FormulaData MNCW=MIN(MAHW, MALW);
		MNCW.Name="MNCW";

		FormulaData MXCM=MAX(MAHM, MALM);
		MXCM.Name="MXCM";

		FormulaData MNCM=MIN(MAHM, MALM);
		MNCM.Name="MNCM";


		//JB MAC TREND SYSTEM
		FormulaData LongD = BARSSINCEWITHRESET(SUM(CLOSE >= MXCD,2) > 1, SUM(CLOSE < MNCD,2) > 1);
		LongD.Name="LongD";

		FormulaData ShortD = BARSSINCEWITHRESET(SUM(CLOSE < MNCD,2) > 1, SUM(CLOSE >= MXCD,2) > 1);
		ShortD.Name="ShortD";

		FormulaData LongW = BARSSINCEWITHRESET(SUM(CLOSE >= MXCW,2) > 1, SUM(CLOSE < MNCW,2) > 1);
		LongW.Name="LongW";

		FormulaData ShortW = BARSSINCEWITHRESET(SUM(CLOSE < MNCW,2) > 1, SUM(CLOSE >= MXCW,2) > 1);
		ShortW.Name="ShortW";

		FormulaData LongM = BARSSINCEWITHRESET(SUM(CLOSE >= MXCM,2) > 1, SUM(CLOSE < MNCM,2) > 1);
		LongM.Name="LongM";

		FormulaData ShortM = BARSSINCEWITHRESET(SUM(CLOSE < MNCM,2) > 1, SUM(CLOSE >= MXCM,2) > 1);
		ShortM.Name="ShortM";

		// Long is tested first, so on a bar where both LongD and ShortD pass the IF test the
		// result is 1. Each Sys series holds only 1, -1 or 0.
		FormulaData Sys1 = IF(LongD, 1, IF(ShortD, -1, 0));
		Sys1.Name="Sys1";

		FormulaData Sys2 = IF(LongW, 1, IF(ShortW, -1, 0)); 
		Sys2.Name="Sys2";

		FormulaData Sys3 = IF(LongM, 1, IF(ShortM, -1, 0)); 
		Sys3.Name="Sys3"; 	

		//JB move Channel
		FormulaData A1 = BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE)/3, N1);
		FormulaData A1r=REF(A1,DISPLACE);
		A1r.Name="A1";
		A1r.SetAttrs("width3,ColorCyan");

		FormulaData A2 = BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE)/3, N2);
		FormulaData A2r=REF(A2,DISPLACE);
		A2r.Name="A2";
		A2r.SetAttrs("width3,ColorMagenta");

		SLMx=MAX(A1r, A2r);
		SLMx.Name="SLMx";

		SLMn=MIN(A1r, A2r);
		SLMn.Name="SLMn";

		SETTEXTVISIBLE(A1r, false);
		SETTEXTVISIBLE(A2r, false); 


		// An unchanged close counts as up. Wherever both closes are numbers, exactly one of
		// Closeup and CloseDn holds.
		FormulaData Closeup = CLOSE >= REF(CLOSE,1);
		Closeup.Name="Closeup";

		FormulaData CloseDn = CLOSE < REF(CLOSE,1);
		CloseDn.Name="CloseDn";

		//JMICRO
		FormulaData APCL1=IF(DALDARA==1 & Sys1==-1 & Closeup, STOCK, Double.NaN);
		APCL1.Name="AA1";
		APCL1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

		//JMICRO
		FormulaData APCL2=IF(DALDARA==1 & Sys1==-1 & CloseDn, STOCK, Double.NaN);
		APCL2.Name="AA2";
		APCL2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

		//JMICRO
		FormulaData APCG1=IF(DALDARA==1 & Sys1==1 & Closeup, STOCK, Double.NaN);
		APCG1.Name="AA3";
		APCG1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

		//JMICRO
		FormulaData APCG2=IF(DALDARA==1 & Sys1==1 & CloseDn, STOCK, Double.NaN);
		APCG2.Name="AA4";
		APCG2.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

		//JMICRO
		FormulaData APCO1=IF(DALDARA==1 & Sys1==0 &Closeup, STOCK, Double.NaN);
		APCO1.Name="AA5";
		APCO1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

		//JMICRO
		FormulaData APCO2=IF(DALDARA==1 & Sys1==0 &CloseDn, STOCK, Double.NaN);
		APCO2.Name="AA6";
		APCO2.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		//JMINI
		FormulaData APCL3=IF(DALDARA==2 & Sys2==-1 & Closeup, STOCK, Double.NaN);
		APCL3.Name="AA7";
		APCL3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

		//JMINI
		FormulaData APCL4=IF(DALDARA==2 & Sys2==-1 & CloseDn, STOCK, Double.NaN);
		APCL4.Name="AA8";
		APCL4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

		//JMINI
		FormulaData APCG3=IF(DALDARA==2 & Sys2==1 &Closeup, STOCK, Double.NaN);
		APCG3.Name="AA9";
		APCG3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

		//JMINI
		FormulaData APCG4=IF(DALDARA==2 & Sys2==1 &CloseDn, STOCK, Double.NaN);
		APCG4.Name="AA10";
		APCG4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

		//JMINI
		FormulaData APCO3=IF(DALDARA==2 & Sys2==0 & Closeup, STOCK, Double.NaN);
		APCO3.Name="AA11";
		APCO3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

		//JMINI
		FormulaData APCO4=IF(DALDARA==2 & Sys2==0 & CloseDn, STOCK, Double.NaN);
		APCO4.Name="AA12";
		APCO4.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		//JMACRO
		FormulaData APCL5=IF(DALDARA==3 & Sys3==-1 &Closeup, STOCK, Double.NaN);
		APCL5.Name="AA13";
		APCL5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

		//JMACRO
		FormulaData APCL6=IF(DALDARA==3 & Sys3==-1 &CloseDn, STOCK, Double.NaN);
		APCL6.Name="AA14";
		APCL6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

		//JMACRO
		FormulaData APCG5=IF(DALDARA==3 & Sys3==1 &Closeup, STOCK, Double.NaN);
		APCG5.Name="AA15";
		APCG5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

		//JMACRO
		FormulaData APCG6=IF(DALDARA==3 & Sys3==1 &CloseDn, STOCK, Double.NaN);
		APCG6.Name="AA16";
		APCG6.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

		//JMACRO
		FormulaData APCO5=IF(DALDARA==3 & Sys3==0 &Closeup, STOCK, Double.NaN);
		APCO5.Name="AA17";
		APCO5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

		//JMACRO
		FormulaData APCO6=IF(DALDARA==3 & Sys3==0 &CloseDn, STOCK, Double.NaN);
		APCO6.Name="AA18";
		APCO6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		//JMAC(SLCloudDn)
		FormulaData APCL7=IF(DALDARA==4 & CLOSE<SLMn & Closeup, STOCK, Double.NaN);
		APCL7.Name="AA19";
		APCL7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

		//JMAC(SLCloudDn)
		FormulaData APCL8=IF(DALDARA==4 & CLOSE<SLMn & CloseDn, STOCK, Double.NaN);
		APCL8.Name="AA20";
		APCL8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

		//JMAC(SLCloudUp)
		FormulaData APCG7=IF(DALDARA==4 & CLOSE>=SLMx & Closeup, STOCK, Double.NaN);
		APCG7.Name="AA21";
		APCG7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

		//JMAC(SLCloudUp)
		FormulaData APCG8=IF(DALDARA==4 & CLOSE>=SLMx & CloseDn, STOCK, Double.NaN);
		APCG8.Name="AA22";
		APCG8.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

		//JMAC(SLCloudOut)
		FormulaData APCO7=IF(DALDARA==4 & CLOSE<SLMx & CLOSE>SLMn & Closeup, STOCK, Double.NaN);
		APCO7.Name="AA23";
		APCO7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

		//JMAC(SLCloudOut)
		FormulaData APCO8=IF(DALDARA==4 & CLOSE<SLMx & CLOSE>SLMn & CloseDn, STOCK, Double.NaN);
		APCO8.Name="AA24";
		APCO8.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		SETTEXTVISIBLE(APCL1, false);
		SETTEXTVISIBLE(APCL2, false);
		SETTEXTVISIBLE(APCG1, false);
		SETTEXTVISIBLE(APCG2, false);
		SETTEXTVISIBLE(APCO1, false);
		SETTEXTVISIBLE(APCO2, false);

		SETTEXTVISIBLE(APCL3, false);
		SETTEXTVISIBLE(APCL4, false);
		SETTEXTVISIBLE(APCG3, false);
		SETTEXTVISIBLE(APCG4, false);
		SETTEXTVISIBLE(APCO3, false);
		SETTEXTVISIBLE(APCO4, false);

		SETTEXTVISIBLE(APCL5, false);
		SETTEXTVISIBLE(APCL6, false);
		SETTEXTVISIBLE(APCG5, false);
		SETTEXTVISIBLE(APCG6, false);
		SETTEXTVISIBLE(APCO5, false);
		SETTEXTVISIBLE(APCO6, false);

		SETTEXTVISIBLE(APCL7, false);
		SETTEXTVISIBLE(APCL8, false);
		SETTEXTVISIBLE(APCG7, false);
		SETTEXTVISIBLE(APCG8, false);
		SETTEXTVISIBLE(APCO7, false);
		SETTEXTVISIBLE(APCO8, false);


		// Only the series in this array are handed back for drawing, and Fib5 is the one level
		// line included. The other levels, the longer averages, SLMx, SLMn and Sys1 to Sys3 shape
		// the output only through the fills and tests built from them.
		return new FormulaPackage (new FormulaData[]{DAR, DCR, DGR, DHR, Fib5, FiboUpper_Side_Band, FiboFib1618UpperBand, FiboFib618UpperBand,FiboFib382UpperBand, FiboFib382LowerBand, FiboFib618LowerBand, FiboFib1618LowerBand, FiboLowerBand, FillUpper_Side_Band, FillLower_Side_Band, SLLowLine1, SLLowLine2, SLCloudUp, SLCloudDn, MAH, MAL, MACD, APCL1, APCL2, APCG1, APCG2, APCO1, APCO2, APCL3, APCL4, APCG3, APCG4, APCO3, APCO4, APCL5, APCL6, APCG5, APCG6, APCO5, APCO6, APCL7, APCL8, APCG7, APCG8, APCO7, APCO8}, "");
	   }

		
		public override string LongName
		{
			get { return "Bands"; }
		}
		public override string Description
		{
			get { return ""; }
		}

	}
}
