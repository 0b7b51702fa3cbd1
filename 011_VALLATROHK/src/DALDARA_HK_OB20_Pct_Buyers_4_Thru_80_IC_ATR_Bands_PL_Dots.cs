/*
 * Builds a price-chart overlay from one bar series: ATR bands around a twice-smoothed typical
 * price, Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded regions between them, a
 * short-term pivot cloud, and coloured candles. Run computes every series in one pass.
 * Intermediate series such as Base, TR, A1 to A20 and Total feed later steps but are not returned.
 * The DALDARA parameter picks one of three candle-colouring schemes: a score of where open and
 * close sit in each bar's range, averaged over lookbacks of 4 to 80 bars; the close against the
 * pivot cloud; or the close against the Tenkan/Kijun band. Each coloured candle series holds the
 * bar where its condition holds and NaN elsewhere.
 */
using System;
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
/// <summary>
/// An indicator listed under the HK category. Run produces all output and returns the drawable
/// series in a FormulaPackage, and LongName supplies the display name.
/// </summary>
[UserCategory("HK")]
public class DALDARA_HK_OB20_Pct_Buyers_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
{
	/// <summary>
	/// Length of the moving average of the typical price (H+L+C)/3 that forms MID, the first stage
	/// of the band centre.
	/// </summary>
	public double BBN;
	public double P1;
	public double P2;
	/// <summary>
	/// Window for the highest high and lowest low whose midpoint is Tenkan.
	/// </summary>
	public double TENKANPERIOD;
	/// <summary>
	/// Window for Kijun. It is also the shift of the Senkou and Chikou lines, and half the window
	/// of SenkouB (52 bars at the default 26).
	/// </summary>
	public double KIJUNPERIOD;
	/// <summary>
	/// Chikou switch: exactly zero hides the Chikou line, and any other value shows it.
	/// </summary>
	public double CHIKOU_PLT;
	/// <summary>
	/// Selects the candle-colouring rule in Run: 1 to 21 use the score flags, 22 the pivot cloud
	/// and 23 the Tenkan/Kijun band. Any other value, including 0 or a fraction, matches no branch
	/// and draws no coloured candles.
	/// </summary>
	public double DALDARA;

	/// <summary>
	/// Registers seven parameters with the host, each with three numeric strings. In every call the
	/// first value lies between the other two, for example BBN 60 within 10 to 100.
	/// </summary>
	public DALDARA_HK_OB20_Pct_Buyers_4_Thru_80_IC_ATR_Bands_PL_Dots()
	{
		AddParam("BBN", "60", "10", "100");
        AddParam("P1", "1", ".8", "3");
        AddParam("P2", "2", "1.8", "4");
        AddParam("TenkanPeriod", "9", "0", "100");
        AddParam("KijunPeriod", "26", "0", "100");
        AddParam("Chikou_Plt", "0", "0", "1");
        AddParam("DALDARA", "2", "0", "23");
    }

	/// <summary>
	/// Builds every series for the bars in DP and returns the ones to draw. Each series depends
	/// only on series defined above it, so moving a line above its inputs breaks the build.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
		// Set before any series is built, because H, L, C, OPEN and the indicator calls below read
		// bars through it.
		DataProvider = DP;

		// MID is the BBN-bar average of the typical price, read one bar back so the current bar
		// does not affect it. At the default 60 it spans the 60 bars before the current one.
		FormulaData MID = (REF((MA((((H + L) + C)/(FormulaData)3), BBN)), 1));		MID.Name="MID";MID.SetAttrs("Width3,ColorBlue");
        // Base smooths MID again over a fixed 60 bars, so the centre lags two stacked averages.
        // Every band below is measured from it.
        FormulaData Base = MA(MID, 60);			Base.Name="Base";
        // A is the 10-bar ATR, and multiplying by 1 leaves it unchanged. TR averages it over 60
        // bars to give the unit that the band offsets are multiples of.
        FormulaData A = (FormulaData)1 * ATR(10); A.Name ="A";
        FormulaData TR = MA(A, 60); TR.Name ="TR";
		// Each band sits a fixed multiple of TR from Base, symmetric above and below. Example:
		// Base 100 and TR 2 give UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and on the
		// other side LB1 96.764 down to LB4 86.3.
		FormulaData UB4 = Base + (FormulaData)6.85 * TR; UB4.Name="UB4";UB4.SetAttrs("width2,colorGray");                                       SETTEXTVISIBLE(UB4,false);
		FormulaData UB3 = Base + (FormulaData)4.25 * TR; UB3.Name="UB3";UB3.SetAttrs("width2,ColorOrange");                                     SETTEXTVISIBLE(UB3,false);
		FormulaData UB2 = Base + (FormulaData)2.618 * TR; UB2.Name="UB2";UB2.SetAttrs("width2,ColorGray");                                       SETTEXTVISIBLE(UB2,false);
		FormulaData UB1 = Base + (FormulaData)1.618 * TR; UB1.Name="UB1";UB1.SetAttrs("width2,ColorOrange");                                     SETTEXTVISIBLE(UB1,false);
		// Cen draws the band centre, Base, as its own named series, wider and in blue.
		FormulaData Cen = Base.Clone();                                       Cen.Name="Cen";Cen.SetAttrs("Width3,ColorBlue");     SETTEXTVISIBLE(Cen,false);
		FormulaData LB1 = Base - (FormulaData)1.618 * TR; LB1.Name="LB1";LB1.SetAttrs("width2,ColorOrange");                                     SETTEXTVISIBLE(LB1,false);
		FormulaData LB2 = Base - (FormulaData)2.618 * TR; LB2.Name="LB2";LB2.SetAttrs("width2,ColorGray");                                       SETTEXTVISIBLE(LB2,false);
		FormulaData LB3 = Base - (FormulaData)4.25 * TR; LB3.Name="LB3";LB3.SetAttrs("width2,ColorOrange");                                     SETTEXTVISIBLE(LB3,false);
		FormulaData LB4 = Base - (FormulaData)6.85 * TR; LB4.Name="LB4";LB4.SetAttrs("width2,ColorGray");                                       SETTEXTVISIBLE(LB4,false);

		// Tenkan and Kijun are midpoints of the highest high and lowest low over their windows.
		// Example: over 9 bars, a high of 110 and a low of 100 give Tenkan 105.
		FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/(FormulaData)2; Tenkan.Name="Tenkan";Tenkan.SetAttrs("ColorCyan");
        FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/(FormulaData)2; Kijun.Name="Kijun";Kijun.SetAttrs("ColorMagenta");
		// Only output if Chikou_Plt is true (value of 1), otherwise disable display. If display disabled a NaN is output.

		FormulaData Chikou = IF((CHIKOU_PLT == 0), Double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name="Chikou";Chikou.SetAttrs("ColorBlack");
        // Lower and upper edges of the Tenkan/Kijun band, used by the cloud fills and by the
        // DALDARA 23 candles.
        FormulaData A20_MnTK = MIN(Tenkan, Kijun); A20_MnTK.Name="MnTK";
        FormulaData A20_MxTK = MAX(Tenkan, Kijun); A20_MxTK.Name="MxTK";
		FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
		FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
		// SenkouA is the Tenkan/Kijun average from KIJUNPERIOD bars earlier, so with the default
		// 26 each value comes from 26 bars back. SenkouB does the same with the midpoint of a
		// 2*KIJUNPERIOD high/low range.
		FormulaData SenkouA = (REF((((Tenkan + Kijun)/(FormulaData)2)), KIJUNPERIOD));                                  SenkouA.Name="SenkouA";SenkouA.SetAttrs("colorBlue");
		FormulaData SenkouB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/(FormulaData)2, KIJUNPERIOD); SenkouB.Name="SenkouB";SenkouB.SetAttrs("Colorred");
		// Top and bottom of the Senkou cloud, for the fills that compare the Tenkan/Kijun band
		// with it.
		FormulaData MnSAB = MIN(SenkouA, SenkouB);	MnSAB.Name="MnSAB"; 
		FormulaData MxSAB = MAX(SenkouA, SenkouB);	MxSAB.Name="MxSAB";
		FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
		FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";

        // ==================================== Set 001 Clouds  ====================================
		FormulaData A1_D5001	=	FILLRGN( A20_MnTK > MxSAB, A20_MnTK, MxSAB);							A1_D5001.SetAttrs("Brush#307FFF00");
        // This fill shades from the band top down to the cloud bottom only when both Tenkan and
        // Kijun lie strictly below the whole cloud. The fill above does the mirror case, so a band
        // touching or crossing the cloud gets neither shade.
        FormulaData A2_D5002	=	FILLRGN( A20_MxTK < MnSAB, A20_MxTK, MnSAB);							A2_D5002.SetAttrs("Brush#30F4A460"); 
        // Cloud shading picks one of two brushes by which Senkou line is higher. On bars where the
        // two are equal, neither region is filled.
        FormulaData A3_D5003	=	FILLRGN( SenkouA > SenkouB, SenkouA, SenkouB);						A3_D5003.SetAttrs("Brush#300000FF");
        FormulaData A4_D5004	=	FILLRGN( SenkouA < SenkouB, SenkouA, SenkouB);						A4_D5004.SetAttrs("Brush#30FF0000"); 

        // Same split for the Tenkan/Kijun band: one brush when Tenkan is above, another when Kijun
        // is. Equal lines get no fill.
        FormulaData A5_D5005	=	FILLRGN( Tenkan > Kijun, Tenkan, Kijun);			A5_D5005.SetAttrs("Brush#3500FFFF"); // watching rotation
        FormulaData A6_D5006	=	FILLRGN( Kijun > Tenkan, Tenkan, Kijun );			A6_D5006.SetAttrs("Brush#30FF00FF"); 
		// Text output is switched off for the five Ichimoku lines; they are still part of the
		// returned package.
		SETTEXTVISIBLE(Tenkan,false);SETTEXTVISIBLE(Kijun,false);SETTEXTVISIBLE(Chikou,false);SETTEXTVISIBLE(SenkouA,false);SETTEXTVISIBLE(SenkouB,false);
        // ==================================== Set 002 - A20 PL Cloud  ====================================
		FormulaData DD	=	( REF((MA((((H+L+C)/(FormulaData)3)),3)),1)); DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");     
		FormulaData DD1 =	( REF(                                          DD ,1)); DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");     
		FormulaData WD	=	( REF((MA((((H+L+C)/(FormulaData)3)),15)),1)); WD.Name="WD";WD.SetAttrs("Width3,ColorRed");     
        // PLmx and PLmn bound the pivot cloud for the DALDARA 22 colouring. When DD equals DD1 the
        // cloud has zero width.
        FormulaData PLmx = MAX(DD, DD1); PLmx.Name="PLmx"; 
		FormulaData PLmn = MIN(DD, DD1); PLmn.Name="PLmn"; 
		SETTEXTVISIBLE(DD,false);SETTEXTVISIBLE(DD1,false);SETTEXTVISIBLE(WD,false);
		// The pivot cloud is filled with one brush while DD is above DD1 and another while it is
		// below. A flat step gives no fill.
		FormulaData D7003	=	FILLRGN(DD > DD1, DD , DD1);	D7003.SetAttrs("Brush#5000FF00");	// PL Cloud GREEN
		FormulaData D7004	=	FILLRGN(DD < DD1, DD , DD1);	D7004.SetAttrs("Brush#80008000");	// PL Cloud DARK GREEN
		// Each flag scores where the open and close sit in the bar's range:
		// ((H-O)+(C-L))/(H-L)/2*100 runs from 0 to 100, and a bar with no range scores 50.
		// Example: O 10, H 12, L 9, C 11.5 gives (2+2.5)/3/2*100 = 75. The score is averaged over
		// the lookback, then twice more over 2 bars. The flag is 1 only if the result is strictly
		// above 50, so an exact 50 gives 0.
		FormulaData A1 =IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) , 4), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A1.Name="A1";
		// The flags differ only in lookback, rising 4 bars per step: A1 uses 4, A2 uses 8, and so
		// on up to A20 with 80.
		FormulaData A2 =IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) , 8), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A2.Name="A2";
		FormulaData A3 =IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,12), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A3.Name="A3";
		FormulaData A4 =IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,16), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A4.Name="A4";
		FormulaData A5 =IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,20), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A5.Name="A5";
		FormulaData A6 =IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,24), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A6.Name="A6";
		FormulaData A7 =IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,28), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A7.Name="A7";
		FormulaData A8 =IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,32), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A8.Name="A8";
		FormulaData A9 =IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,36), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A9.Name="A9";
		FormulaData A10=IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,40), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A10.Name="A10";
		FormulaData A11=IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,44), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A11.Name="A11";
		FormulaData A12=IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,48), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A12.Name="A12";
		FormulaData A13=IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,52), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A13.Name="A13";
		FormulaData A14=IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,56), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A14.Name="A14";
		FormulaData A15=IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,60), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A15.Name="A15";
		FormulaData A16=IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,64), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A16.Name="A16";
		FormulaData A17=IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,68), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A17.Name="A17";
		FormulaData A18=IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,72), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A18.Name="A18";
		FormulaData A19=IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,76), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A19.Name="A19";
		FormulaData A20=IF( (MA(MA(MA(   IF(HIGH-LOW==0, 50, (      HIGH-OPEN+(CLOSE-LOW)  )   /(HIGH-LOW)/(FormulaData)2 *(FormulaData)100) ,80), 2), 2) > (FormulaData)50), (FormulaData)1 ,(FormulaData)0) ;A20.Name="A20";
		// Total counts how many of the twenty flags are 1, so it runs from 0 to 20. DALDARA 1
		// compares it with its value on the previous bar.
		FormulaData Total = (  A1+ A2+ A3+ A4+ A5+ A6+ A7+ A8+ A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20);        Total.Name="Total";  Total.SetAttrs("Width3,ColorBlack");	// a score card.
		FormulaData TotalA = MA(Total, 5);							TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");// MA of score card.
// Candle Side
		FormulaData Closeup	=	(CLOSE >= REF(CLOSE,1));	Closeup.Name="Closeup";
		FormulaData CloseDn	=	(CLOSE < REF(CLOSE,1));		CloseDn.Name="CloseDn";

        // DALDARA chooses the colouring rule. 1 compares Total with the bar before, and values 2 to 21
        // test A1 to A20, so DALDARA n uses A(n-1). For any of these values each bar falls in exactly
        // one of AA1 to AA4, because Closeup and CloseDn are complements and "== 0" and "== 1"
        // cover both values of a 0/1 flag. With DALDARA 0, or with 22 or 23, every AA1 to AA4 value is
        // NaN, so nothing is drawn. A new lookback needs a branch in all four nested IFs.
        FormulaData AA1  = IF(DALDARA == 1 & Total <  REF(Total,1) &  Closeup , STOCK, IF(DALDARA == 2 & A1 == 0 &  Closeup , STOCK,IF(DALDARA == 3 & A2 == 0 &  Closeup , STOCK,IF(DALDARA == 4 & A3 == 0 &  Closeup , STOCK,IF(DALDARA == 5 & A4 == 0 &  Closeup , STOCK,IF(DALDARA == 6 & A5 == 0 &  Closeup , STOCK,IF(DALDARA == 7 &A6 == 0 &  Closeup , STOCK,IF(DALDARA == 8 &A7 == 0 &  Closeup , STOCK,IF(DALDARA == 9 &A8 == 0 &  Closeup , STOCK,IF(DALDARA == 10&A9 == 0 &  Closeup , STOCK,IF(DALDARA == 11&A10== 0 &  Closeup , STOCK,IF(DALDARA == 12&A11== 0 &  Closeup , STOCK,IF(DALDARA == 13&A12== 0 &  Closeup , STOCK,IF(DALDARA == 14&A13== 0 &  Closeup , STOCK,IF(DALDARA == 15&A14== 0 &  Closeup , STOCK,IF(DALDARA == 16&A15== 0 &  Closeup , STOCK,IF(DALDARA == 17&A16== 0 &  Closeup , STOCK,IF(DALDARA == 18&A17== 0 &  Closeup , STOCK,IF(DALDARA == 19&A18== 0 &  Closeup , STOCK,IF(DALDARA == 20&A19== 0 &  Closeup , STOCK,IF(DALDARA == 21&A20== 0 &  Closeup , STOCK, Double.NaN)))))))))))))))))))));AA1.Name="AA1";  AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");      
        // Each nested IF returns STOCK, the bar itself, when its DALDARA branch matches, and NaN
        // otherwise. Example with the default 2: a bar with A1 equal to 0 and a close below the
        // previous one lands here, drawn as a filled dark red candle. The same flag with an up
        // close goes to AA1, white with a dark red outline.
        FormulaData AA2  = IF(DALDARA == 1 & Total <  REF(Total,1) & CloseDn , STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn , STOCK,IF(DALDARA == 3 & A2 == 0 & CloseDn , STOCK,IF(DALDARA == 4 & A3 == 0 & CloseDn , STOCK,IF(DALDARA == 5 & A4 == 0 & CloseDn , STOCK,IF(DALDARA == 6 & A5 == 0 & CloseDn , STOCK,IF(DALDARA == 7 &A6 == 0 & CloseDn , STOCK,IF(DALDARA == 8 &A7 == 0 & CloseDn , STOCK,IF(DALDARA == 9 &A8 == 0 & CloseDn , STOCK,IF(DALDARA == 10&A9 == 0 & CloseDn , STOCK,IF(DALDARA == 11&A10== 0 & CloseDn , STOCK,IF(DALDARA == 12&A11== 0 & CloseDn , STOCK,IF(DALDARA == 13&A12== 0 & CloseDn , STOCK,IF(DALDARA == 14&A13== 0 & CloseDn , STOCK,IF(DALDARA == 15&A14== 0 & CloseDn , STOCK,IF(DALDARA == 16&A15== 0 & CloseDn , STOCK,IF(DALDARA == 17&A16== 0 & CloseDn , STOCK,IF(DALDARA == 18&A17== 0 & CloseDn , STOCK,IF(DALDARA == 19&A18== 0 & CloseDn , STOCK,IF(DALDARA == 20&A19== 0 & CloseDn , STOCK,IF(DALDARA == 21&A20== 0 & CloseDn , STOCK, Double.NaN)))))))))))))))))))));AA2.Name="AA2";  AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");      
        // AA3 and AA4 mirror AA1 and AA2. They fire for a flag of 1, or under DALDARA 1 for Total
        // not below the previous bar, and are drawn in blue: white body on up closes, filled on
        // down closes.
        FormulaData AA3  = IF(DALDARA == 1 & Total >= REF(Total,1) &  Closeup , STOCK, IF(DALDARA == 2 & A1 == 1 &  Closeup , STOCK,IF(DALDARA == 3 & A2 == 1 &  Closeup , STOCK,IF(DALDARA == 4 & A3 == 1 &  Closeup , STOCK,IF(DALDARA == 5 & A4 == 1 &  Closeup , STOCK,IF(DALDARA == 6 & A5 == 1 &  Closeup , STOCK,IF(DALDARA == 7 &A6 == 1 &  Closeup , STOCK,IF(DALDARA == 8 &A7 == 1 &  Closeup , STOCK,IF(DALDARA == 9 &A8 == 1 &  Closeup , STOCK,IF(DALDARA == 10&A9 == 1 &  Closeup , STOCK,IF(DALDARA == 11&A10== 1 &  Closeup , STOCK,IF(DALDARA == 12&A11== 1 &  Closeup , STOCK,IF(DALDARA == 13&A12== 1 &  Closeup , STOCK,IF(DALDARA == 14&A13== 1 &  Closeup , STOCK,IF(DALDARA == 15&A14== 1 &  Closeup , STOCK,IF(DALDARA == 16&A15== 1 &  Closeup , STOCK,IF(DALDARA == 17&A16== 1 &  Closeup , STOCK,IF(DALDARA == 18&A17== 1 &  Closeup , STOCK,IF(DALDARA == 19&A18== 1 &  Closeup , STOCK,IF(DALDARA == 20&A19== 1 &  Closeup , STOCK,IF(DALDARA == 21&A20== 1 &  Closeup , STOCK, Double.NaN)))))))))))))))))))));AA3.Name="AA3";  AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");      
        FormulaData AA4  = IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn , STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn , STOCK,IF(DALDARA == 3 & A2 == 1 & CloseDn , STOCK,IF(DALDARA == 4 & A3 == 1 & CloseDn , STOCK,IF(DALDARA == 5 & A4 == 1 & CloseDn , STOCK,IF(DALDARA == 6 & A5 == 1 & CloseDn , STOCK,IF(DALDARA == 7 &A6 == 1 & CloseDn , STOCK,IF(DALDARA == 8 &A7 == 1 & CloseDn , STOCK,IF(DALDARA == 9 &A8 == 1 & CloseDn , STOCK,IF(DALDARA == 10&A9 == 1 & CloseDn , STOCK,IF(DALDARA == 11&A10== 1 & CloseDn , STOCK,IF(DALDARA == 12&A11== 1 & CloseDn , STOCK,IF(DALDARA == 13&A12== 1 & CloseDn , STOCK,IF(DALDARA == 14&A13== 1 & CloseDn , STOCK,IF(DALDARA == 15&A14== 1 & CloseDn , STOCK,IF(DALDARA == 16&A15== 1 & CloseDn , STOCK,IF(DALDARA == 17&A16== 1 & CloseDn , STOCK,IF(DALDARA == 18&A17== 1 & CloseDn , STOCK,IF(DALDARA == 19&A18== 1 & CloseDn , STOCK,IF(DALDARA == 20&A19== 1 & CloseDn , STOCK,IF(DALDARA == 21&A20== 1 & CloseDn , STOCK, Double.NaN)))))))))))))))))))));AA4.Name="AA4";  AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");      
// Outliers?
        FormulaData AA5  = IF(DALDARA == 22 &  CLOSE <  PLmn &  Closeup , STOCK, Double.NaN);  		AA5.Name="AA5";  AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        // DALDARA 22 splits bars three ways by close: below PLmn is red, at or above PLmx is blue,
        // in between is gold, and the close direction again chooses hollow or filled. Example: DD
        // 101 and DD1 100 give PLmn 100 and PLmx 101, so a close of 100.5 is gold, 101 is blue and
        // 99.9 is red. With zero width the gold test cannot hold, so every bar is red or blue.
        FormulaData AA6  = IF(DALDARA == 22 &  CLOSE <  PLmn & CloseDn , STOCK, Double.NaN);         AA6.Name="AA6";  AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        FormulaData AA7  = IF(DALDARA == 22 &  CLOSE >= PLmx &  Closeup , STOCK, Double.NaN);		AA7.Name="AA7";  AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        FormulaData AA8  = IF(DALDARA == 22 &  CLOSE >= PLmx & CloseDn , STOCK, Double.NaN);		AA8.Name="AA8";  AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        FormulaData AA9  = IF(DALDARA == 22 &  CLOSE >=  PLmn &  CLOSE < PLmx &  Closeup , STOCK, Double.NaN);	AA9.Name="AA9";  AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        FormulaData AA10 = IF(DALDARA == 22 &  CLOSE >=  PLmn &  CLOSE < PLmx & CloseDn , STOCK, Double.NaN);	AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // DALDARA 23 uses the same three-way split, but against the Tenkan/Kijun band. A close exactly
        // on A20_MnTK, below A20_MxTK, is gold.
        FormulaData AA11 = IF(DALDARA == 23 &  CLOSE < A20_MnTK &  Closeup , STOCK, Double.NaN);			AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        // As with the pivot cloud, when Tenkan equals Kijun the band has no width, so no bar is
        // gold and each bar is red or blue.
        FormulaData AA12 = IF(DALDARA == 23 &  CLOSE < A20_MnTK & CloseDn , STOCK, Double.NaN);			AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        FormulaData AA13 = IF(DALDARA == 23 &  CLOSE >= A20_MxTK &  Closeup , STOCK, Double.NaN);		AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        FormulaData AA14 = IF(DALDARA == 23 &  CLOSE >= A20_MxTK & CloseDn , STOCK, Double.NaN);		AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        FormulaData AA15 = IF(DALDARA == 23 &  CLOSE >= A20_MnTK &  CLOSE < A20_MxTK &  Closeup , STOCK, Double.NaN);	AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        FormulaData AA16 = IF(DALDARA == 23 &  CLOSE >= A20_MnTK &  CLOSE < A20_MxTK & CloseDn , STOCK, Double.NaN);	AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

        // Text output is switched off for all sixteen candle series, leaving only their drawing.
        SETTEXTVISIBLE(AA1,false);SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false);SETTEXTVISIBLE(AA5,false);SETTEXTVISIBLE(AA6,false);SETTEXTVISIBLE(AA7,false);SETTEXTVISIBLE(AA8,false);
        SETTEXTVISIBLE(AA9,false);SETTEXTVISIBLE(AA10,false);SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);SETTEXTVISIBLE(AA13,false);SETTEXTVISIBLE(AA14,false);SETTEXTVISIBLE(AA15,false);SETTEXTVISIBLE(AA16,false);

		// Only these 41 series are returned, in this order. MID, Base, TR, the flags, Total and
		// the other intermediates are computed but not part of the package.
		return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,
			                    A1_D5001,A2_D5002,A3_D5003,A4_D5004,A5_D5005,A6_D5006,
			                    DD,DD1,WD,D7003,D7004,
			                    AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
	}


/// <summary>
/// Name reported to the host for this indicator, which differs from the class name.
/// </summary>
public override string LongName
{
	get { return "Clouds"; }
}


public override string Description {
    get { return ""; }
}
}	// cls
}	// ns
