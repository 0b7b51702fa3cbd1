/*
 * Builds one chart overlay from bar data in a single Run pass: ATR-scaled bands around a doubly
 * smoothed typical price, an Ichimoku-style Tenkan/Kijun/Senkou set with shaded fills, a short
 * ribbon of lagged 3-bar averages, and price bars coloured by one of 23 modes chosen through
 * DALDARA. Each series is built from series defined above it, so the statements must stay in
 * dependency order. Run stores the data provider ahead of every price reference. Modes 1 to 21
 * read a bank of 20 flags, each comparing a Butterworth filter of period 3n with one of period 9n.
 * Modes 22 and 23 place the close against the ribbon or the Tenkan/Kijun range.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Auto-Generated Class
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BMA_Divide_BMA_X3_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Period of the typical-price average behind MID, and so behind the centre every ATR band
		/// is offset from.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Window for the Tenkan high/low midpoint.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window for Kijun, and also the shift applied to SenkouA, SenkouB and Chikou. SenkouB's
		/// own high/low window is twice this, so 26 gives 52.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Chikou switch: 0 blanks the whole line with NaN, and any other value draws it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Colour mode. Values 1 to 21 drive AA1 to AA4, 22 drives AA5 to AA10, and 23 drives AA11
		/// to AA16. It is compared with ==, so a fractional value selects no mode.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Registers the seven parameters under their display names, passing their numbers as
		/// strings.
		/// </summary>
		public DALDARA_HK_OB20_BMA_Divide_BMA_X3_3_Thru_60_IC_ATR_Bands_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Normal);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Normal);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Normal);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
		}
			
		/// <summary>
		/// Computes every series for the provider's bars and returns 41 of them. MID, Base, A, TR,
		/// the B filters, the A flags and Total only feed those outputs and are not in the package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first, ahead of every H, L, C, OPEN and CLOSE reference that follows.
			this.DataProvider = DP;
			// Typical price (H+L+C)/3 is averaged over BBN bars, then REF(...,1) shifts the result
			// back one bar, so each bar shows the previous bar's average.
			FormulaData MID  = REF(MA((H+L+C)/3,BBN),1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
			// MID is smoothed again over a fixed 60 bars, independent of BBN.
			FormulaData Base  = MA(MID,60); Base.Name = "Base";
			FormulaData A  = 1*ATR(10); A.Name = "A";
			// The 60-bar average of the 10-bar ATR is the unit for every band offset below.
			FormulaData TR  = MA(A,60); TR.Name = "TR";
			// Bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 TR. For example, Base
			// 100 and TR 2 give UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4
			// lie the same distances below.
			FormulaData UB4  = Base+6.85*TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4,false);
			FormulaData UB3  = Base+4.25*TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3,false);
			FormulaData UB2  = Base+2.618*TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2,false);
			FormulaData UB1  = Base+1.618*TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1,false);
			FormulaData Cen  = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen,false);
			FormulaData LB1  = Base-1.618*TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1,false);
			FormulaData LB2  = Base-2.618*TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2,false);
			FormulaData LB3  = Base-4.25*TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3,false);
			FormulaData LB4  = Base-6.85*TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4,false);
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars, so a high of 110
			// and a low of 100 give 105. Kijun uses the same formula over KIJUNPERIOD.
			FormulaData Tenkan  = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun  = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
			// Chikou is NaN on every bar when CHIKOU_PLT is 0. Otherwise it takes the close at a
			// negative REF offset of KIJUNPERIOD, which is the opposite direction to the positive
			// shift used for SenkouA and SenkouB.
			FormulaData Chikou  = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
			FormulaData MnTK  = MIN(Tenkan,Kijun); MnTK.Name = "MnTK";
			FormulaData MxTK  = MAX(Tenkan,Kijun); MxTK.Name = "MxTK";
			FormulaData BLTK =  Tenkan>=Kijun; BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan<Kijun; BRTK.Name = "BRTK";
			// This is the Tenkan/Kijun average taken from KIJUNPERIOD bars earlier, so with 26
			// each bar shows the value computed 26 bars before it.
			FormulaData SenkouA  = REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
			// The same shift is applied to the midpoint of a 2*KIJUNPERIOD high/low window.
			FormulaData SenkouB  = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN (SenkouA,SenkouB); MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX (SenkouA,SenkouB); MxSAB.Name = "MxSAB";
			FormulaData BLSAB =  SenkouA>=SenkouB; BLSAB.Name = "BLSAB";
			FormulaData BRSAB =  SenkouA<SenkouB; BRSAB.Name = "BRSAB";
			// Fills between the two ranges only while the whole Tenkan/Kijun range lies above both
			// Senkou lines. K2 covers the mirror case of lying wholly below them. While the ranges
			// overlap, neither fills.
			FormulaData K1  = FILLRGN (MnTK>MxSAB, MnTK,MxSAB); K1.SetAttrs("Brush#307FFF00");
			FormulaData K2  = FILLRGN  (MxTK<MnSAB, MxTK,MnSAB); K2.SetAttrs("Brush#30F4A460");
			// K3 and K4 shade between the Senkou lines with a different brush depending on which
			// line is higher. On bars where the lines are equal, neither fills.
			FormulaData K3  = FILLRGN (SenkouA>SenkouB, SenkouA,SenkouB); K3.SetAttrs("Brush#300000FF");
			FormulaData K4  = FILLRGN (SenkouB>SenkouA, SenkouA,SenkouB); K4.SetAttrs("Brush#30FF0000");
			// The same split is applied to Tenkan against Kijun.
			FormulaData K5  = FILLRGN (Tenkan>Kijun, Tenkan , Kijun); K5.SetAttrs("Brush#3500FFFF");
			FormulaData K6  = FILLRGN (Kijun>Tenkan, Tenkan , Kijun); K6.SetAttrs("Brush#30FF00FF");		
			
			SETTEXTVISIBLE(Tenkan,false);SETTEXTVISIBLE(Kijun,false);SETTEXTVISIBLE(Chikou,false);SETTEXTVISIBLE(SenkouA,false);SETTEXTVISIBLE(SenkouB,false);
			// Typical price is averaged over 3 bars and shifted back one bar. DD1 on the next line
			// is DD shifted one bar more, so the pair forms a ribbon of consecutive values.
			FormulaData DD  = REF(MA((H+L+C)/3,3),1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1  = REF(DD,1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD is the 15-bar version with the same one-bar shift. It is drawn, but no colour
			// mode reads it.
			FormulaData WD  = REF(MA((H+L+C)/3,15),1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn are the upper and lower edges of the DD/DD1 ribbon and are read only
			// by mode 22.
			FormulaData PLmx  = MAX(DD,DD1); PLmx.Name = "PLmx";
			FormulaData PLmn  = MIN(DD,DD1); PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD,false);SETTEXTVISIBLE(DD1,false);SETTEXTVISIBLE(WD,false);
			// The ribbon is filled with one brush while DD is above DD1 and another while it is
			// below. Equal values leave the bar unfilled.
			FormulaData K1_a  = FILLRGN (DD>DD1, DD,DD1); K1_a.SetAttrs("Brush#5000FF00");
			FormulaData K1_b  = FILLRGN (DD<DD1, DD,DD1); K1_b.SetAttrs("Brush#80008000");
			// Two-pole Butterworth filters of the open/close midpoint. B1 to B21 use periods 3 to
			// 63 in steps of 3.
			FormulaData B1  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3); B1.Name = "B1";
			FormulaData B2  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,6); B2.Name = "B2";
			FormulaData B3  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,9); B3.Name = "B3";
			FormulaData B4  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12); B4.Name = "B4";
			FormulaData B5  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15); B5.Name = "B5";
			FormulaData B6  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,18); B6.Name = "B6";
			FormulaData B7  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,21); B7.Name = "B7";
			FormulaData B8  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24); B8.Name = "B8";
			FormulaData B9  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,27); B9.Name = "B9";
			FormulaData B10  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30); B10.Name = "B10";
			FormulaData B11  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,33); B11.Name = "B11";
			FormulaData B12  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36); B12.Name = "B12";
			FormulaData B13  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,39); B13.Name = "B13";
			FormulaData B14  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,42); B14.Name = "B14";
			FormulaData B15  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45); B15.Name = "B15";
			FormulaData B16  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48); B16.Name = "B16";
			FormulaData B17  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,51); B17.Name = "B17";
			FormulaData B18  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,54); B18.Name = "B18";
			FormulaData B19  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,57); B19.Name = "B19";
			FormulaData B20  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60); B20.Name = "B20";
			FormulaData B21  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,63); B21.Name = "B21";
			// From B22 the step widens to 9, giving periods 72 to 180. These longer filters are
			// used only as the slow side of A8 to A20.
			FormulaData B22  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,72); B22.Name = "B22";
			FormulaData B23  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,81); B23.Name = "B23";
			FormulaData B24  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,90); B24.Name = "B24";
			FormulaData B25  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,99); B25.Name = "B25";
			FormulaData B26  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,108); B26.Name = "B26";
			FormulaData B27  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,117); B27.Name = "B27";
			FormulaData B28  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,126); B28.Name = "B28";
			FormulaData B29  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,135); B29.Name = "B29";
			FormulaData B30  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,144); B30.Name = "B30";
			FormulaData B31  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,153); B31.Name = "B31";
			FormulaData B32  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,162); B32.Name = "B32";
			FormulaData B33  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,171); B33.Name = "B33";
			FormulaData B34  = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,180); B34.Name = "B34";
			// Each flag is 1 when the faster filter divided by the slower one exceeds 1, and 0
			// otherwise. Flag An pairs the period-3n filter with the period-9n one, so A1 is 3
			// against 9 and A7 is 21 against 63.
			FormulaData A1  = IF(B1/B3>1,1,0); A1.Name = "A1";
			FormulaData A2  = IF(B2/B6>1,1,0); A2.Name = "A2";
			FormulaData A3  = IF(B3/B9>1,1,0); A3.Name = "A3";
			FormulaData A4  = IF(B4/B12>1,1,0); A4.Name = "A4";
			FormulaData A5  = IF(B5/B15>1,1,0); A5.Name = "A5";
			FormulaData A6  = IF(B6/B18>1,1,0); A6.Name = "A6";
			FormulaData A7  = IF(B7/B21>1,1,0); A7.Name = "A7";
			// Here the slow filter's index jumps from B21 to B22, but the 1:3 period rule still
			// holds: A8 is 24 against 72, and so on up to A20 at 60 against 180.
			FormulaData A8  = IF(B8/B22>1,1,0); A8.Name = "A8";
			FormulaData A9  = IF(B9/B23>1,1,0); A9.Name = "A9";
			FormulaData A10  = IF(B10/B24>1,1,0); A10.Name = "A10";
			FormulaData A11  = IF(B11/B25>1,1,0); A11.Name = "A11";
			FormulaData A12  = IF(B12/B26>1,1,0); A12.Name = "A12";
			FormulaData A13  = IF(B13/B27>1,1,0); A13.Name = "A13";
			FormulaData A14  = IF(B14/B28>1,1,0); A14.Name = "A14";
			FormulaData A15  = IF(B15/B29>1,1,0); A15.Name = "A15";
			FormulaData A16  = IF(B16/B30>1,1,0); A16.Name = "A16";
			FormulaData A17  = IF(B17/B31>1,1,0); A17.Name = "A17";
			FormulaData A18  = IF(B18/B32>1,1,0); A18.Name = "A18";
			FormulaData A19  = IF(B19/B33>1,1,0); A19.Name = "A19";
			FormulaData A20  = IF(B20/B34>1,1,0); A20.Name = "A20";
			// Total counts how many of the 20 pairs are bullish, so it ranges from 0 to 20. Mode
			// DALDARA 1 colours bars by whether this count fell since the previous bar.
			FormulaData Total  = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
			// Closeup and CloseDn choose between the two series of each colour pair below, which
			// differ only in brush.
			FormulaData Closeup = CLOSE>=REF(CLOSE,1); Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE<REF(CLOSE,1); CloseDn.Name = "CloseDn";
			// Colour mode DALDARA 1 compares today's Total with yesterday's: a falling count colours
			// the bar one way, and a count that holds or rises colours it the other way. Modes 2
			// to 21 each test one comparison flag, so mode n reads A(n-1), and mode 2 reads A1. If
			// DALDARA is outside 1 to 21, every branch fails and AA1 to AA4 stay NaN, so these series
			// draw no bars.
			FormulaData AA1  = IF(DALDARA==1&Total<REF(Total,1)&Closeup,STOCK,IF(DALDARA==2&A1==0&Closeup,STOCK,IF(DALDARA==3&A2==0&Closeup,STOCK,IF(DALDARA==4&A3==0&Closeup,STOCK,IF(DALDARA==5&A4==0&Closeup,STOCK,IF(DALDARA==6&A5==0&Closeup,STOCK,IF(DALDARA==7&A6==0&Closeup,STOCK,IF(DALDARA==8&A7==0&Closeup,STOCK,IF(DALDARA==9&A8==0&Closeup,STOCK,IF(DALDARA==10&A9==0&Closeup,STOCK,IF(DALDARA==11&A10==0&Closeup,STOCK,IF(DALDARA==12&A11==0&Closeup,STOCK,IF(DALDARA==13&A12==0&Closeup,STOCK,IF(DALDARA==14&A13==0&Closeup,STOCK,IF(DALDARA==15&A14==0&Closeup,STOCK,IF(DALDARA==16&A15==0&Closeup,STOCK,IF(DALDARA==17&A16==0&Closeup,STOCK,IF(DALDARA==18&A17==0&Closeup,STOCK,IF(DALDARA==19&A18==0&Closeup,STOCK,IF(DALDARA==20&A19==0&Closeup,STOCK,IF(DALDARA==21&A20==0&Closeup,STOCK,double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed"); 
			// This mirrors AA1 with CloseDn, so for any bar only one of AA1 and AA2 can be
			// non-NaN. Closeup and CloseDn are exact complements, with a tie counted as up. Keep
			// the DALDARA-to-flag mapping identical across AA1 to AA4, or a mode will colour some bars
			// twice and leave others uncoloured.
			FormulaData AA2  = IF(DALDARA==1&Total<REF(Total,1)&CloseDn,STOCK,IF(DALDARA==2&A1==0&CloseDn,STOCK,IF(DALDARA==3&A2==0&CloseDn,STOCK,IF(DALDARA==4&A3==0&CloseDn,STOCK,IF(DALDARA==5&A4==0&CloseDn,STOCK,IF(DALDARA==6&A5==0&CloseDn,STOCK,IF(DALDARA==7&A6==0&CloseDn,STOCK,IF(DALDARA==8&A7==0&CloseDn,STOCK,IF(DALDARA==9&A8==0&CloseDn,STOCK,IF(DALDARA==10&A9==0&CloseDn,STOCK,IF(DALDARA==11&A10==0&CloseDn,STOCK,IF(DALDARA==12&A11==0&CloseDn,STOCK,IF(DALDARA==13&A12==0&CloseDn,STOCK,IF(DALDARA==14&A13==0&CloseDn,STOCK,IF(DALDARA==15&A14==0&CloseDn,STOCK,IF(DALDARA==16&A15==0&CloseDn,STOCK,IF(DALDARA==17&A16==0&CloseDn,STOCK,IF(DALDARA==18&A17==0&CloseDn,STOCK,IF(DALDARA==19&A18==0&CloseDn,STOCK,IF(DALDARA==20&A19==0&CloseDn,STOCK,IF(DALDARA==21&A20==0&CloseDn,STOCK,double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); 
			// This is the A==1 and Total>=previous counterpart of AA1. Together, AA1 to AA4 cover
			// every bar exactly once when DALDARA is between 1 and 21, apart from bars whose inputs
			// are still NaN.
			FormulaData AA3  = IF(DALDARA==1&Total>=REF(Total,1)&Closeup,STOCK,IF(DALDARA==2&A1==1&Closeup,STOCK,IF(DALDARA==3&A2==1&Closeup,STOCK,IF(DALDARA==4&A3==1&Closeup,STOCK,IF(DALDARA==5&A4==1&Closeup,STOCK,IF(DALDARA==6&A5==1&Closeup,STOCK,IF(DALDARA==7&A6==1&Closeup,STOCK,IF(DALDARA==8&A7==1&Closeup,STOCK,IF(DALDARA==9&A8==1&Closeup,STOCK,IF(DALDARA==10&A9==1&Closeup,STOCK,IF(DALDARA==11&A10==1&Closeup,STOCK,IF(DALDARA==12&A11==1&Closeup,STOCK,IF(DALDARA==13&A12==1&Closeup,STOCK,IF(DALDARA==14&A13==1&Closeup,STOCK,IF(DALDARA==15&A14==1&Closeup,STOCK,IF(DALDARA==16&A15==1&Closeup,STOCK,IF(DALDARA==17&A16==1&Closeup,STOCK,IF(DALDARA==18&A17==1&Closeup,STOCK,IF(DALDARA==19&A18==1&Closeup,STOCK,IF(DALDARA==20&A19==1&Closeup,STOCK,IF(DALDARA==21&A20==1&Closeup,STOCK,double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			// In mode 1 this takes bars where Total is at or above its previous value and the
			// close fell. In modes 2 to 21 it takes bars whose selected flag is 1 and whose close
			// fell.
			FormulaData AA4  = IF(DALDARA==1&Total>=REF(Total,1)&CloseDn,STOCK,IF(DALDARA==2&A1==1&CloseDn,STOCK,IF(DALDARA==3&A2==1&CloseDn,STOCK,IF(DALDARA==4&A3==1&CloseDn,STOCK,IF(DALDARA==5&A4==1&CloseDn,STOCK,IF(DALDARA==6&A5==1&CloseDn,STOCK,IF(DALDARA==7&A6==1&CloseDn,STOCK,IF(DALDARA==8&A7==1&CloseDn,STOCK,IF(DALDARA==9&A8==1&CloseDn,STOCK,IF(DALDARA==10&A9==1&CloseDn,STOCK,IF(DALDARA==11&A10==1&CloseDn,STOCK,IF(DALDARA==12&A11==1&CloseDn,STOCK,IF(DALDARA==13&A12==1&CloseDn,STOCK,IF(DALDARA==14&A13==1&CloseDn,STOCK,IF(DALDARA==15&A14==1&CloseDn,STOCK,IF(DALDARA==16&A15==1&CloseDn,STOCK,IF(DALDARA==17&A16==1&CloseDn,STOCK,IF(DALDARA==18&A17==1&CloseDn,STOCK,IF(DALDARA==19&A18==1&CloseDn,STOCK,IF(DALDARA==20&A19==1&CloseDn,STOCK,IF(DALDARA==21&A20==1&CloseDn,STOCK,double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			// Mode 22 places the close against the DD/DD1 ribbon. Below PLmn, at or above PLmx,
			// and between the two (or on PLmn) form the three bands. A close exactly on PLmn,
			// below PLmx, is gold.
			FormulaData AA5  = IF(DALDARA==22&CLOSE<PLmn&Closeup,STOCK,double.NaN) ; AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
			// Same band as AA5, for the falling-close case.
			FormulaData AA6  = IF(DALDARA==22&CLOSE<PLmn&CloseDn,STOCK,double.NaN) ; AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
			// Close at or above the ribbon's upper edge. AA8 is the falling-close case.
			FormulaData AA7  = IF(DALDARA==22&CLOSE>=PLmx&Closeup,STOCK,double.NaN) ; AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			FormulaData AA8  = IF(DALDARA==22&CLOSE>=PLmx&CloseDn, STOCK,double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			// A close that equals PLmn, below PLmx, is gold here. When DD equals DD1, the
			// in-between band is empty.
			FormulaData AA9  = IF(DALDARA==22&CLOSE>=PLmn&CLOSE<PLmx&Closeup,STOCK,double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
			// Falling-close half of the in-between band.
			FormulaData AA10  = IF(DALDARA==22&CLOSE>=PLmn&CLOSE<PLmx&CloseDn,STOCK,double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
			// Mode 23 uses the same three-band scheme against the Tenkan/Kijun range (MnTK and
			// MxTK). It has the same rule when the close exactly equals MnTK.
			FormulaData AA11  = IF(DALDARA==23&CLOSE<MnTK&Closeup,STOCK,double.NaN) ; AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
			// Close below the lower of Tenkan and Kijun. AA12 is the falling-close case.
			FormulaData AA12  = IF(DALDARA==23&CLOSE<MnTK&CloseDn,STOCK,double.NaN) ; AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
			// Close at or above the higher of Tenkan and Kijun. AA14 is the falling-close case.
			FormulaData AA13  = IF(DALDARA==23&CLOSE>=MxTK&Closeup,STOCK,double.NaN) ; AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			FormulaData AA14  = IF(DALDARA==23&CLOSE>=MxTK&CloseDn,STOCK,double.NaN) ; AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			// The in-between band runs from MnTK up to, but not including, MxTK. When Tenkan
			// equals Kijun this band is empty.
			FormulaData AA15  = IF(DALDARA==23&CLOSE>=MnTK&CLOSE<MxTK&Closeup,STOCK,double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
			FormulaData AA16  = IF(DALDARA==23&CLOSE>=MnTK&CLOSE<MxTK&CloseDn,STOCK,double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			SETTEXTVISIBLE(AA1,false);SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false);SETTEXTVISIBLE(AA5,false);SETTEXTVISIBLE(AA6,false);SETTEXTVISIBLE(AA7,false);SETTEXTVISIBLE(AA8,false);SETTEXTVISIBLE(AA9,false);SETTEXTVISIBLE(AA10,false);
			SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);SETTEXTVISIBLE(AA13,false);SETTEXTVISIBLE(AA14,false);SETTEXTVISIBLE(AA15,false);SETTEXTVISIBLE(AA16,false);
			return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,K1,K2,K3,K4,K5,K6,DD,DD1,WD,K1_a,K1_b,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");
		}
			
		/// <summary>
		/// Fixed display name, unaffected by any parameter.
		/// </summary>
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
	/* END HKScripts_xml --> FML.HK.DALDARA_HK_OB20_BMA_Divide_BMA_X3_3_Thru_60_IC_ATR_Bands_PL_Dots */
}
