/*
 * Builds a price-chart study from bar data: bands scaled by average true range around a doubly
 * smoothed typical price, a Tenkan/Kijun/Senkou cloud with shaded regions, two short smoothed
 * price lines, and coloured bars. The constructor registers the user parameters, and Run reads the
 * public fields of matching names. Run derives each series from earlier ones in a fixed order and
 * returns the drawable ones in a single package. Twenty rate-of-change tests over 4 to 80 bars
 * become up/down flags and a count, and DALDARA picks which of those, or which price zone, decides
 * each bar's colour.
 */
#region Using directives

using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

using System.ComponentModel;
#endregion

namespace VALLATRO.HK
{
	/// <summary>
	/// Chart study whose Run method turns the provider's high, low and close series into bands,
	/// cloud lines, fills and coloured bars, steered by the public parameter fields below.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_ROC_V1_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
	{
	    /// <summary>
	    /// Period of the typical-price average behind MID, and so the centre of every band.
	    /// </summary>
	    public double BBN;
	    public double P1;
	    public double P2;
	    /// <summary>
	    /// Window for the Tenkan midpoint of highest high and lowest low.
	    /// </summary>
	    public double TENKANPERIOD;
	    /// <summary>
	    /// Window for Kijun, and also the shift applied to both Senkou lines and to Chikou; SenkouB
	    /// looks back over twice this many bars.
	    /// </summary>
	    public double KIJUNPERIOD;
	    /// <summary>
	    /// Zero blanks the Chikou line with NaN; any other value draws it.
	    /// </summary>
	    public double CHIKOU_PLT;
	    /// <summary>
	    /// Bar-colouring mode; it is compared with whole numbers, so a fractional value matches no
	    /// mode and leaves every bar uncoloured.
	    /// </summary>
	    public double DALDARA;
	    
		/// <summary>
		/// In each AddParam call, the first number after the name lies between the next two, so
		/// they read as a starting value followed by a range.
		/// </summary>
		public DALDARA_HK_OB20_ROC_V1_4_Thru_80_IC_ATR_Bands_PL_Dots()
		{
	        AddParam("BBN", "60", "10", "100", "", FormulaParamType.General);
	        AddParam("P1", "1", ".8", "3", "", FormulaParamType.General);
	        AddParam("P2", "2", "1.8", "4", "", FormulaParamType.General);
	        AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.General);
	        AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.General);
	        AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.General);
	        // DALDARA runs from 0 to 23; modes 22 and 23 use the price-line and Tenkan/Kijun zones
	        // instead of the rate-of-change flags.
	        AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.General);
		}

		/// <summary>
		/// This method is called by the JalveVel formula handler.
		/// </summary>
		/// <param name="DP">IDataProvider that contains all study data</param>
		/// <returns></returns>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first, so that every series expression below runs against this call's data.
			DataProvider = DP;

	        // REF(...,1) shifts the average one bar back, so the current bar's price never enters
	        // MID; with BBN 60 the value at bar t averages bars t-60 to t-1.
	        FormulaData MID = REF(MA((H + L + C)/3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
	        // Base smooths MID over a further 60 bars, so the centre line responds slowly.
	        FormulaData Base = MA(MID,60); Base.Name = "Base";
	        FormulaData A = 1*ATR(10); A.Name = "A";
	        // TR averages the 10-bar ATR over 60 bars; every band's distance from the centre is a
	        // multiple of it.
	        FormulaData TR = MA(A,60); TR.Name = "TR";
	        // Each band is Base plus or minus a fixed multiple of TR; with Base 100 and TR 2, UB4
	        // is 113.7, UB1 is 103.236 and LB1 is 96.764.
	        FormulaData UB4 = Base + 6.85*TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
	        FormulaData UB3 = Base + 4.25*TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
	        FormulaData UB2 = Base + 2.618*TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
	        FormulaData UB1 = Base + 1.618*TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
	        // Clone gives the centre line its own name and style, leaving Base as the named input
	        // to the bands.
	        FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
	        FormulaData LB1 = Base - 1.618*TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
	        FormulaData LB2 = Base - 2.618*TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
	        FormulaData LB3 = Base - 4.25*TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
	        FormulaData LB4 = Base - 6.85*TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);
	        // Midpoint of the window's extremes; a highest high of 120 and lowest low of 100 give
	        // 110.
	        FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
	        FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
	        // The negative offset shifts the close opposite to the positive REF offsets used
	        // elsewhere here.
	        FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C,-KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
	        // MnTK and MxTK are the lower and upper of Tenkan and Kijun at each bar; they bound
	        // the zones used by DALDARA 23 and the cloud fills.
	        FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name = "MnTK";
	        FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name = "MxTK";
	        // BLTK and BRTK are complementary: exactly one is true at a bar where both lines have
	        // values.
	        FormulaData BLTK = (Tenkan>=Kijun); BLTK.Name = "BLTK";
	        FormulaData BRTK = (Tenkan<Kijun); BRTK.Name = "BRTK";
	        // At bar t this holds the Tenkan/Kijun midpoint from KIJUNPERIOD bars earlier; with
	        // the default 26, bar 100 shows bar 74's value.
	        FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
	        // Uses a window of 2*KIJUNPERIOD, 52 bars by default, then the same shift as SenkouA.
	        FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
	        FormulaData MnSAB = MIN(SenkouA,SenkouB); MnSAB.Name = "MnSAB";
	        FormulaData MxSAB = MAX(SenkouA,SenkouB); MxSAB.Name = "MxSAB";
	        FormulaData BLSAB = (SenkouA>=SenkouB); BLSAB.Name = "BLSAB";
	        FormulaData BRSAB = (SenkouA<SenkouB); BRSAB.Name = "BRSAB";

	        // Shades between Tenkan/Kijun and the Senkou pair only while both Tenkan and Kijun sit
	        // above both Senkou lines; K_6 covers the case where both are below.
	        FormulaData K_5 = FILLRGN( MnTK>MxSAB, MnTK, MxSAB); K_5.SetAttrs("Brush#307FFF00");
	        FormulaData K_6 = FILLRGN( MxTK<MnSAB, MxTK, MnSAB); K_6.SetAttrs("Brush#30F4A460");
	        // K_7 and K_8 use strict comparisons, so a bar where SenkouA equals SenkouB gets
	        // neither fill.
	        FormulaData K_7 = FILLRGN( SenkouA>SenkouB, SenkouA, SenkouB); K_7.SetAttrs("Brush#300000FF");
	        FormulaData K_8 = FILLRGN( SenkouB>SenkouA, SenkouA, SenkouB); K_8.SetAttrs("Brush#30FF0000");
	        // K_9 and K_10 likewise leave bars unshaded where Tenkan equals Kijun.
	        FormulaData K_9 = FILLRGN( Tenkan>Kijun, Tenkan, Kijun); K_9.SetAttrs("Brush#3500FFFF");
	        FormulaData K_10 = FILLRGN( Kijun>Tenkan, Tenkan, Kijun); K_10.SetAttrs("Brush#30FF00FF");
	        SETTEXTVISIBLE(Tenkan, false);
	        SETTEXTVISIBLE(Kijun, false);
	        SETTEXTVISIBLE(Chikou, false);
	        SETTEXTVISIBLE(SenkouA, false);
	        SETTEXTVISIBLE(SenkouB, false);
	        // FD is charted under the name "DD"; it is the prior bar's 3-bar typical-price
	        // average, and DD1 is that same value one bar earlier.
	        FormulaData FD = REF(MA((H + L + C)/3, 3), 1); FD.Name = "DD"; FD.SetAttrs("Width2,ColorDarkGreen");
	        FormulaData DD1 = REF(FD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
	        // The 15-bar counterpart of FD, shifted back one bar the same way.
	        FormulaData WD = REF(MA((H + L + C)/3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
	        // PLmx and PLmn bound the zones used by DALDARA 22.
	        FormulaData PLmx = MAX(FD,DD1); PLmx.Name = "PLmx";
	        FormulaData PLmn = MIN(FD,DD1); PLmn.Name = "PLmn";
	        SETTEXTVISIBLE(FD, false);
	        SETTEXTVISIBLE(DD1, false);
	        SETTEXTVISIBLE(WD, false);


	        // K_77 shades while FD rises against its previous value and K_78 while it falls; equal
	        // values get no fill.
	        FormulaData K_77 = FILLRGN( FD>DD1, FD, DD1); K_77.SetAttrs("Brush#5000FF00");
	        FormulaData K_78 = FILLRGN( FD<DD1, FD, DD1); K_78.SetAttrs("Brush#80008000");
	        // Percent change of the close over n bars, with n stepping by 4 from 4 to 80; a close
	        // of 110 against 100 four bars back gives ROC1 = 10.
	        FormulaData ROC1 = (CLOSE-REF(CLOSE,4))/REF(CLOSE,4)*100; ROC1.Name = "ROC1";
	        FormulaData ROC2 = (CLOSE-REF(CLOSE,8))/REF(CLOSE,8)*100; ROC2.Name = "ROC2";
	        FormulaData ROC3 = (CLOSE-REF(CLOSE,12))/REF(CLOSE,12)*100; ROC3.Name = "ROC3";
	        FormulaData ROC4 = (CLOSE-REF(CLOSE,16))/REF(CLOSE,16)*100; ROC4.Name = "ROC4";
	        FormulaData ROC5 = (CLOSE-REF(CLOSE,20))/REF(CLOSE,20)*100; ROC5.Name = "ROC5";
	        FormulaData ROC6 = (CLOSE-REF(CLOSE,24))/REF(CLOSE,24)*100; ROC6.Name = "ROC6";
	        FormulaData ROC7 = (CLOSE-REF(CLOSE,28))/REF(CLOSE,28)*100; ROC7.Name = "ROC7";
	        FormulaData ROC8 = (CLOSE-REF(CLOSE,32))/REF(CLOSE,32)*100; ROC8.Name = "ROC8";
	        FormulaData ROC9 = (CLOSE-REF(CLOSE,36))/REF(CLOSE,36)*100; ROC9.Name = "ROC9";
	        FormulaData ROC10 = (CLOSE-REF(CLOSE,40))/REF(CLOSE,40)*100; ROC10.Name = "ROC10";
	        FormulaData ROC11 = (CLOSE-REF(CLOSE,44))/REF(CLOSE,44)*100; ROC11.Name = "ROC11";
	        FormulaData ROC12 = (CLOSE-REF(CLOSE,48))/REF(CLOSE,48)*100; ROC12.Name = "ROC12";
	        FormulaData ROC13 = (CLOSE-REF(CLOSE,52))/REF(CLOSE,52)*100; ROC13.Name = "ROC13";
	        FormulaData ROC14 = (CLOSE-REF(CLOSE,56))/REF(CLOSE,56)*100; ROC14.Name = "ROC14";
	        FormulaData ROC15 = (CLOSE-REF(CLOSE,60))/REF(CLOSE,60)*100; ROC15.Name = "ROC15";
	        FormulaData ROC16 = (CLOSE-REF(CLOSE,64))/REF(CLOSE,64)*100; ROC16.Name = "ROC16";
	        FormulaData ROC17 = (CLOSE-REF(CLOSE,68))/REF(CLOSE,68)*100; ROC17.Name = "ROC17";
	        FormulaData ROC18 = (CLOSE-REF(CLOSE,72))/REF(CLOSE,72)*100; ROC18.Name = "ROC18";
	        FormulaData ROC19 = (CLOSE-REF(CLOSE,76))/REF(CLOSE,76)*100; ROC19.Name = "ROC19";
	        FormulaData ROC20 = (CLOSE-REF(CLOSE,80))/REF(CLOSE,80)*100; ROC20.Name = "ROC20";
	        // Each flag is 1 when its change is zero or positive, else 0, so a flat close counts
	        // as up.
	        FormulaData A1 = IF((ROC1>=0),1,0); A1.Name = "A1";
	        FormulaData A2 = IF((ROC2>=0),1,0); A2.Name = "A2";
	        FormulaData A3 = IF((ROC3>=0),1,0); A3.Name = "A3";
	        FormulaData A4 = IF((ROC4>=0),1,0); A4.Name = "A4";
	        FormulaData A5 = IF((ROC5>=0),1,0); A5.Name = "A5";
	        FormulaData A6 = IF((ROC6>=0),1,0); A6.Name = "A6";
	        FormulaData A7 = IF((ROC7>=0),1,0); A7.Name = "A7";
	        FormulaData A8 = IF((ROC8>=0),1,0); A8.Name = "A8";
	        FormulaData A9 = IF((ROC9>=0),1,0); A9.Name = "A9";
	        FormulaData A10 = IF((ROC10>=0),1,0); A10.Name = "A10";
	        FormulaData A11 = IF((ROC11>=0),1,0); A11.Name = "A11";
	        FormulaData A12 = IF((ROC12>=0),1,0); A12.Name = "A12";
	        FormulaData A13 = IF((ROC13>=0),1,0); A13.Name = "A13";
	        FormulaData A14 = IF((ROC14>=0),1,0); A14.Name = "A14";
	        FormulaData A15 = IF((ROC15>=0),1,0); A15.Name = "A15";
	        FormulaData A16 = IF((ROC16>=0),1,0); A16.Name = "A16";
	        FormulaData A17 = IF((ROC17>=0),1,0); A17.Name = "A17";
	        FormulaData A18 = IF((ROC18>=0),1,0); A18.Name = "A18";
	        FormulaData A19 = IF((ROC19>=0),1,0); A19.Name = "A19";
	        FormulaData A20 = IF((ROC20>=0),1,0); A20.Name = "A20";
	        // Counts how many of the twenty lookbacks show the close at or above its earlier
	        // value, from 0 to 20; DALDARA 1 colours bars by whether this count fell from the
	        // previous bar.
	        FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
	        // Five-bar simple average of Total.
	        FormulaData TotalA = MA(Total,5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
	        // Closeup and CloseDn are complementary; an unchanged close counts as Closeup, which
	        // selects the hollow-body styles below.
	        FormulaData Closeup = CLOSE>=REF(CLOSE,1); Closeup.Name = "Closeup";
	        FormulaData CloseDn = CLOSE<REF(CLOSE,1); CloseDn.Name = "CloseDn";
	        // DALDARA picks which test colours the bars, and only one branch of this chain can match
	        // for a given DALDARA. Mode 1 compares Total with the previous bar. Modes 2 to 21 test the
	        // flag A(DALDARA-1), whose lookback is 4*(DALDARA-1) bars; for example DALDARA 5 reads A4, the
	        // 16-bar change. Outside 1 to 21 the value is NaN, so this series paints no bar.
	        FormulaData AA1 = IF(DALDARA == 1 & Total<REF(Total,1) & Closeup,STOCK,IF(DALDARA == 2 & A1==0 & Closeup,STOCK,IF(DALDARA == 3 & A2==0 & Closeup,STOCK,IF(DALDARA == 4 & A3==0 & Closeup,STOCK,IF(DALDARA == 5 & A4==0 & Closeup,STOCK,IF(DALDARA == 6 & A5==0 & Closeup,STOCK,IF(DALDARA == 7 & A6==0 & Closeup,STOCK,IF(DALDARA == 8 & A7==0 & Closeup,STOCK,IF(DALDARA == 9 & A8==0 & Closeup,STOCK,IF(DALDARA == 10 & A9==0 & Closeup,STOCK,IF(DALDARA == 11 & A10==0 & Closeup,STOCK,IF(DALDARA == 12 & A11==0 & Closeup,STOCK,IF(DALDARA == 13 & A12==0 & Closeup,STOCK,IF(DALDARA == 14 & A13==0 & Closeup,STOCK,IF(DALDARA == 15 & A14==0 & Closeup,STOCK,IF(DALDARA == 16 & A15==0 & Closeup,STOCK,IF(DALDARA == 17 & A16==0 & Closeup,STOCK,IF(DALDARA == 18 & A17==0 & Closeup,STOCK,IF(DALDARA == 19 & A18==0 & Closeup,STOCK,IF(DALDARA == 20 & A19==0 & Closeup,STOCK,IF(DALDARA == 21 & A20==0 & Closeup,STOCK,double.NaN ))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
	        // Same mode table as AA1, but only for bars that closed below the prior close. For a
	        // given DALDARA, AA1 to AA4 split the bars four ways by flag and close direction, so each
	        // bar with valid data gets exactly one of them.
	        FormulaData AA2 = IF(DALDARA == 1 & Total<REF(Total,1) & CloseDn,STOCK,IF(DALDARA == 2 & A1==0 & CloseDn,STOCK,IF(DALDARA == 3 & A2==0 & CloseDn,STOCK,IF(DALDARA == 4 & A3==0 & CloseDn,STOCK,IF(DALDARA == 5 & A4==0 & CloseDn,STOCK,IF(DALDARA == 6 & A5==0 & CloseDn,STOCK,IF(DALDARA == 7 & A6==0 & CloseDn,STOCK,IF(DALDARA == 8 & A7==0 & CloseDn,STOCK,IF(DALDARA == 9 & A8==0 & CloseDn,STOCK,IF(DALDARA == 10 & A9==0 & CloseDn,STOCK,IF(DALDARA == 11 & A10==0 & CloseDn,STOCK,IF(DALDARA == 12 & A11==0 & CloseDn,STOCK,IF(DALDARA == 13 & A12==0 & CloseDn,STOCK,IF(DALDARA == 14 & A13==0 & CloseDn,STOCK,IF(DALDARA == 15 & A14==0 & CloseDn,STOCK,IF(DALDARA == 16 & A15==0 & CloseDn,STOCK,IF(DALDARA == 17 & A16==0 & CloseDn,STOCK,IF(DALDARA == 18 & A17==0 & CloseDn,STOCK,IF(DALDARA == 19 & A18==0 & CloseDn,STOCK,IF(DALDARA == 20 & A19==0 & CloseDn,STOCK,IF(DALDARA == 21 & A20==0 & CloseDn,STOCK,double.NaN ))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
	        // Mirrors AA1 with the flag at 1, or in mode 1 with Total not below its previous
	        // value, on up bars.
	        FormulaData AA3 = IF(DALDARA == 1 & Total>=REF(Total,1) & Closeup,STOCK,IF(DALDARA == 2 & A1==1 & Closeup,STOCK,IF(DALDARA == 3 & A2==1 & Closeup,STOCK,IF(DALDARA == 4 & A3==1 & Closeup,STOCK,IF(DALDARA == 5 & A4==1 & Closeup,STOCK,IF(DALDARA == 6 & A5==1 & Closeup,STOCK,IF(DALDARA == 7 & A6==1 & Closeup,STOCK,IF(DALDARA == 8 & A7==1 & Closeup,STOCK,IF(DALDARA == 9 & A8==1 & Closeup,STOCK,IF(DALDARA == 10 & A9==1 & Closeup,STOCK,IF(DALDARA == 11 & A10==1 & Closeup,STOCK,IF(DALDARA == 12 & A11==1 & Closeup,STOCK,IF(DALDARA == 13 & A12==1 & Closeup,STOCK,IF(DALDARA == 14 & A13==1 & Closeup,STOCK,IF(DALDARA == 15 & A14==1 & Closeup,STOCK,IF(DALDARA == 16 & A15==1 & Closeup,STOCK,IF(DALDARA == 17 & A16==1 & Closeup,STOCK,IF(DALDARA == 18 & A17==1 & Closeup,STOCK,IF(DALDARA == 19 & A18==1 & Closeup,STOCK,IF(DALDARA == 20 & A19==1 & Closeup,STOCK,IF(DALDARA == 21 & A20==1 & Closeup,STOCK,double.NaN ))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	        // Flag at 1, or Total not falling in mode 1, on down bars.
	        FormulaData AA4 = IF(DALDARA == 1 & Total>=REF(Total,1) & CloseDn,STOCK,IF(DALDARA == 2 & A1==1 & CloseDn,STOCK,IF(DALDARA == 3 & A2==1 & CloseDn,STOCK,IF(DALDARA == 4 & A3==1 & CloseDn,STOCK,IF(DALDARA == 5 & A4==1 & CloseDn,STOCK,IF(DALDARA == 6 & A5==1 & CloseDn,STOCK,IF(DALDARA == 7 & A6==1 & CloseDn,STOCK,IF(DALDARA == 8 & A7==1 & CloseDn,STOCK,IF(DALDARA == 9 & A8==1 & CloseDn,STOCK,IF(DALDARA == 10 & A9==1 & CloseDn,STOCK,IF(DALDARA == 11 & A10==1 & CloseDn,STOCK,IF(DALDARA == 12 & A11==1 & CloseDn,STOCK,IF(DALDARA == 13 & A12==1 & CloseDn,STOCK,IF(DALDARA == 14 & A13==1 & CloseDn,STOCK,IF(DALDARA == 15 & A14==1 & CloseDn,STOCK,IF(DALDARA == 16 & A15==1 & CloseDn,STOCK,IF(DALDARA == 17 & A16==1 & CloseDn,STOCK,IF(DALDARA == 18 & A17==1 & CloseDn,STOCK,IF(DALDARA == 19 & A18==1 & CloseDn,STOCK,IF(DALDARA == 20 & A19==1 & CloseDn,STOCK,IF(DALDARA == 21 & A20==1 & CloseDn,STOCK,double.NaN ))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	        // DALDARA 22 colours bars by where the close sits against the two smoothed price lines:
	        // below the lower, at or above the upper, or between them (or on PLmn) (AA9/AA10).
	        FormulaData AA5 = IF(DALDARA == 22 & CLOSE<PLmn & Closeup,STOCK,double.NaN ); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	        FormulaData AA6 = IF(DALDARA == 22 & CLOSE<PLmn & CloseDn,STOCK,double.NaN ); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	        // When FD equals DD1, PLmn equals PLmx, so the middle range is empty and every bar
	        // falls to AA5 through AA8.
	        FormulaData AA7 = IF(DALDARA == 22 & CLOSE>=PLmx & Closeup,STOCK,double.NaN ); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	        FormulaData AA8 = IF(DALDARA == 22 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN ); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	        // The middle zone includes PLmn and excludes PLmx, so it shares no bar with the zones
	        // above and below it.
	        FormulaData AA9 = IF(DALDARA == 22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN ); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	        FormulaData AA10 = IF(DALDARA == 22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN ); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	        // DALDARA 23 applies the same three zones to the lower and upper of Tenkan and Kijun.
	        FormulaData AA11 = IF(DALDARA == 23 & CLOSE<MnTK & Closeup,STOCK,double.NaN ); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	        FormulaData AA12 = IF(DALDARA == 23 & CLOSE<MnTK & CloseDn,STOCK,double.NaN ); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	        // A close equal to the upper line counts as above it, matching the >= test in AA7.
	        FormulaData AA13 = IF(DALDARA == 23 & CLOSE>=MxTK & Closeup,STOCK,double.NaN ); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	        FormulaData AA14 = IF(DALDARA == 23 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN ); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	        // When Tenkan equals Kijun, MnTK equals MxTK and this zone is empty, as with AA9 and
	        // AA10.
	        FormulaData AA15 = IF(DALDARA == 23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN ); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	        FormulaData AA16 = IF(DALDARA == 23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN ); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	        // Turns off text display for all sixteen bar-colouring series; under DALDARA 0 every
	        // one of them is NaN and no bar is coloured.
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
			// Only the series in this array are returned; MID, Base, TR, the rate-of-change
			// series, the flags, Total and TotalA are used only to build them.
			return new FormulaPackage( new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, K_5, K_6, K_7, K_8, K_9, K_10, FD, DD1, WD, K_77, K_78, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "" );
		}

		/// <summary>
		/// Formula Name, as you would like it to appear in JalveVel.
		/// </summary>
		public override string LongName { get { return "Clouds"; } }

		/// <summary>
		/// Formula Description, as you would like it to appear in the JalveVel description window.
		/// </summary>
		public override string Description { get { return ""; } }
	}
}
