/*
 * Builds one chart overlay from price data: ATR-scaled bands around a twice-smoothed typical-price
 * average, Tenkan/Kijun/Senkou lines with shaded regions, lagged short pivot averages, and
 * coloured price bars. Run computes everything in a single pass, each series built from those
 * above it. DALDARA picks the trend test behind the bar colouring: a vote of twenty
 * Butterworth-filter comparisons, one of those comparisons alone, or the close against the pivot
 * band or the Tenkan/Kijun band. Each test gives red, blue or gold bars, further split by whether
 * the close rose or fell.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
 [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        // Parameters
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// TENKANPERIOD and KIJUNPERIOD are bar counts for the high/low midpoints; KIJUNPERIOD also
        /// sets the Senkou lag and the Chikou shift, and doubled it sets the SenkouB lookback.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// CHIKOU_PLT acts as a switch: 0 leaves Chikou all NaN, and any other value plots the
        /// shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// DALDARA selects the bar-colouring mode in Run: 1 to 21 for the filter tests, 22 for the
        /// pivot band, 23 for the Tenkan/Kijun band.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers the seven parameters, each with three numeric strings. DALDARA's strings run
        /// from 0 to 23, and 0 matches no mode in Run, so every bar series stays NaN.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Divide_BMA_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Assigns DP before building any series. Every later line works from the price series H,
        /// L, C, OPEN, CLOSE and STOCK, and the drawable results are returned together in one
        /// FormulaPackage.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Setup data
            this.DataProvider = DP;
            // Typical price (H+L+C)/3 averaged over BBN bars, then shifted one bar back, so each
            // bar's value uses data only up to the bar before. With BBN 60, bar t averages bars
            // t-60 to t-1.
            FormulaData MID = REF(MA((H + L + C)/3,BBN),1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// Base smooths MID again over a fixed 60 bars, so the band centre follows price only
			// after the one-bar lag and two averagings.
			FormulaData Base = MA(MID,60);
			Base.Name = "Base";
			FormulaData A = 1*ATR(10);
			A.Name = "A";
			// TR is the 10-bar ATR averaged over 60 bars. Every band is Base plus or minus a
			// multiple of it.
			FormulaData TR = MA(A,60);
			TR.Name = "TR";
			// Worked example: Base 100 and TR 2 give UB4 113.7, UB3 108.5, UB2 105.236 and UB1
			// 103.236, with the mirrored values 96.764 down to 86.3 for LB1 to LB4.
			FormulaData UB4 = Base + 6.85*TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4,false);
			FormulaData UB3 = Base + 4.25*TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3,false);
			FormulaData UB2 = Base + 2.618*TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2,false);
			FormulaData UB1 = Base + 1.618*TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1,false);
			// Cen plots the same values as Base under its own name and style.
			FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen,false);
			FormulaData LB1 = Base - 1.618*TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1,false);
			FormulaData LB2 = Base - 2.618*TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2,false);
			FormulaData LB3 = Base - 4.25*TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3,false);
			FormulaData LB4 = Base - 6.85*TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4,false);
			// Tenkan and Kijun are the midpoint of the highest high and lowest low over their
			// periods. For example, a highest high of 110 and a lowest low of 100 over
			// TENKANPERIOD bars give Tenkan 105.
			FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// With CHIKOU_PLT nonzero, Chikou is the close referenced at a negative offset of
			// KIJUNPERIOD, the opposite direction to the positive REF lags used elsewhere in Run.
			FormulaData Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			FormulaData MnTK = MIN(Tenkan,Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun);
			MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			// SenkouA at a bar holds the Tenkan/Kijun average from KIJUNPERIOD bars earlier.
			// SenkouB uses a 2*KIJUNPERIOD high/low midpoint with the same lag, so with
			// KIJUNPERIOD 26 it spans 52 bars and appears 26 bars later.
			FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA,SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA,SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";
			// UpCloud shades between MnTK and MxSAB only where both Tenkan and Kijun sit above
			// both Senkou lines. TrendCloud is the mirror case, with both below. Where the two
			// pairs overlap, neither region fills.
			FormulaData UpCloud = FILLRGN(MnTK > MxSAB,MnTK,MxSAB);
			UpCloud.SetAttrs("Brush#307FFF00");
			FormulaData TrendCloud = FILLRGN(MxTK < MnSAB,MxTK,MnSAB);
			TrendCloud.SetAttrs("Brush#30F4A460");
			// SenkouUp and SenkouDn shade the same gap between the Senkou lines, split by which
			// line is on top. Where SenkouA equals SenkouB, neither condition holds.
			FormulaData SenkouUp = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
			SenkouUp.SetAttrs("Brush#300000FF");
			FormulaData SenkouDn = FILLRGN(SenkouB > SenkouA,SenkouA,SenkouB);
			SenkouDn.SetAttrs("Brush#30FF0000");
			// DnCloud and UpCloud1 shade the Tenkan/Kijun gap the same way, by which line is
			// higher. Equal values get no fill.
			FormulaData DnCloud = FILLRGN(Tenkan > Kijun,Tenkan,Kijun);
			DnCloud.SetAttrs("Brush#3500FFFF");
			FormulaData UpCloud1 = FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
			UpCloud1.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			// DD is a 3-bar typical-price average lagged one bar, and DD1 is that same series one
			// bar further back. Together they hold the last two values of this short average.
			FormulaData DD = REF(MA((H+L+C)/3,3),1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD,1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD is the 15-bar typical-price average with the same one-bar lag, drawn only as a
			// line.
			FormulaData WD = REF(MA((H+L+C)/3,15),1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn sort DD and DD1 into the upper and lower edges of a band, which mode
			// 22 measures the close against.
			FormulaData PLmx = MAX(DD,DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD,DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			// Shades between DD and DD1 by the direction of the short average. A bar where DD
			// equals DD1 gets neither fill.
			FormulaData PLODU = FILLRGN(DD > DD1,DD,DD1);
			PLODU.SetAttrs("Brush#5000FF00");
			FormulaData PLODD = FILLRGN(DD < DD1,DD,DD1);
			PLODD.SetAttrs("Brush#80008000");
			// Thirty two-pole Butterworth filters of the open/close midpoint. B1 to B20 use
			// periods 5 to 100 in steps of 5, and B21 to B30 use 110 to 200 in steps of 10.
			FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5);
			B1.Name = "B1";
			FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,10);
			B2.Name = "B2";
			FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);
			B3.Name = "B3";
			FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);
			B4.Name = "B4";
			FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,25);
			B5.Name = "B5";
			FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);
			B6.Name = "B6";
			FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,35);
			B7.Name = "B7";
			FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);
			B8.Name = "B8";
			FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);
			B9.Name = "B9";
			FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,50);
			B10.Name = "B10";
			FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,55);
			B11.Name = "B11";
			FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
			B12.Name = "B12";
			FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,65);
			B13.Name = "B13";
			FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,70);
			B14.Name = "B14";
			FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75);
			B15.Name = "B15";
			FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80);
			B16.Name = "B16";
			FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,85);
			B17.Name = "B17";
			FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,90);
			B18.Name = "B18";
			FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,95);
			B19.Name = "B19";
			FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100);
			B20.Name = "B20";
			FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,110);
			B21.Name = "B21";
			FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120);
			B22.Name = "B22";
			FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,130);
			B23.Name = "B23";
			FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,140);
			B24.Name = "B24";
			FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,150);
			B25.Name = "B25";
			FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,160);
			B26.Name = "B26";
			FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,170);
			B27.Name = "B27";
			FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,180);
			B28.Name = "B28";
			FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,190);
			B29.Name = "B29";
			FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,200);
			B30.Name = "B30";
			// Each A flag is 1 when the faster filter divided by the slower exceeds 1, and 0
			// otherwise, so equal values give 0. For positive prices this means the fast filter is
			// above the slow one. A1 to A10 pair B(n) with B(2n): A1 compares period 5 with 10.
			FormulaData A1 = IF(B1/B2>1,1,0);
			A1.Name = "A1";
			FormulaData A2 = IF(B2/B4>1,1,0);
			A2.Name = "A2";
			FormulaData A3 = IF(B3/B6>1,1,0);
			A3.Name = "A3";
			FormulaData A4 = IF(B4/B8>1,1,0);
			A4.Name = "A4";
			FormulaData A5 = IF(B5/B10>1,1,0);
			A5.Name = "A5";
			FormulaData A6 = IF(B6/B12>1,1,0);
			A6.Name = "A6";
			FormulaData A7 = IF(B7/B14>1,1,0);
			A7.Name = "A7";
			FormulaData A8 = IF(B8/B16>1,1,0);
			A8.Name = "A8";
			FormulaData A9 = IF(B9/B18>1,1,0);
			A9.Name = "A9";
			FormulaData A10 = IF(B10/B20>1,1,0);
			A10.Name = "A10";
			// From A11 onward the slow filter is B(n+10), which still doubles the period: A11
			// compares 55 with 110, and A20 compares 100 with 200.
			FormulaData A11 = IF(B11/B21>1,1,0);
			A11.Name = "A11";
			FormulaData A12 = IF(B12/B22>1,1,0);
			A12.Name = "A12";
			FormulaData A13 = IF(B13/B23>1,1,0);
			A13.Name = "A13";
			FormulaData A14 = IF(B14/B24>1,1,0);
			A14.Name = "A14";
			FormulaData A15 = IF(B15/B25>1,1,0);
			A15.Name = "A15";
			FormulaData A16 = IF(B16/B26>1,1,0);
			A16.Name = "A16";
			FormulaData A17 = IF(B17/B27>1,1,0);
			A17.Name = "A17";
			FormulaData A18 = IF(B18/B28>1,1,0);
			A18.Name = "A18";
			FormulaData A19 = IF(B19/B29>1,1,0);
			A19.Name = "A19";
			FormulaData A20 = IF(B20/B30>1,1,0);
			A20.Name = "A20";
			// Total counts how many of the twenty flags are 1, so it runs from 0 to 20. Mode 1
			// compares it with the previous bar: a Total of 12 after 13 reads as down, and 13
			// after 13 as up.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Closeup uses >= and CloseDn uses <, so an unchanged close counts as Closeup and the
			// two are never true on the same bar.
			FormulaData Closeup = CLOSE>=REF(CLOSE,1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE<REF(CLOSE,1);
			CloseDn.Name = "CloseDn";
			// Bar colouring by trend mode: DALDARA 1 compares Total with the previous bar, DALDARA 2 to 21
			// test A1 to A20 in turn (DALDARA n reads A(n-1)), and any other DALDARA leaves these four
			// series NaN so no bars are drawn. This series marks bars where the mode reads down
			// but the close rose.
			FormulaData AA = IF(DALDARA==1 & Total<REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==0 & Closeup,STOCK,IF(DALDARA==3 & A2==0 & Closeup,STOCK,IF(DALDARA==4 & A3==0 & Closeup,STOCK,IF(DALDARA==5 & A4==0 & Closeup,STOCK,IF(DALDARA==6 & A5==0 & Closeup,STOCK,IF(DALDARA==7 & A6==0 & Closeup,STOCK,IF(DALDARA==8 & A7==0 & Closeup,STOCK,IF(DALDARA==9 & A8==0 & Closeup,STOCK,IF(DALDARA==10 & A9==0 & Closeup,STOCK,IF(DALDARA==11 & A10==0 & Closeup,STOCK,IF(DALDARA==12 & A11==0 & Closeup,STOCK,IF(DALDARA==13 & A12==0 & Closeup,STOCK,IF(DALDARA==14 & A13==0 & Closeup,STOCK,IF(DALDARA==15 & A14==0 & Closeup,STOCK,IF(DALDARA==16 & A15==0 & Closeup,STOCK,IF(DALDARA==17 & A16==0 & Closeup,STOCK,IF(DALDARA==18 & A17==0 & Closeup,STOCK,IF(DALDARA==19 & A18==0 & Closeup,STOCK,IF(DALDARA==20 & A19==0 & Closeup,STOCK,IF(DALDARA==21 & A20==0 & Closeup,STOCK,double.NaN)))))))))))))))))))));
			// Display names run one ahead of the variable names (AA is shown as AA1, and AA15 as
			// AA16), so the name a user sees differs from the variable here.
			AA.Name = "AA1";
			// Every bar series draws STOCK as mono bars. Within each colour, the rising-close
			// series uses a white brush and the falling-close series a brush of the line colour
			// itself.
			AA.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA1 = IF(DALDARA==1 & Total<REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==0 & CloseDn,STOCK,IF(DALDARA==3 & A2==0 & CloseDn,STOCK,IF(DALDARA==4 & A3==0 & CloseDn,STOCK,IF(DALDARA==5 & A4==0 & CloseDn,STOCK,IF(DALDARA==6 & A5==0 & CloseDn,STOCK,IF(DALDARA==7 & A6==0 & CloseDn,STOCK,IF(DALDARA==8 & A7==0 & CloseDn,STOCK,IF(DALDARA==9 & A8==0 & CloseDn,STOCK,IF(DALDARA==10 & A9==0 & CloseDn,STOCK,IF(DALDARA==11 & A10==0 & CloseDn,STOCK,IF(DALDARA==12 & A11==0 & CloseDn,STOCK,IF(DALDARA==13 & A12==0 & CloseDn,STOCK,IF(DALDARA==14 & A13==0 & CloseDn,STOCK,IF(DALDARA==15 & A14==0 & CloseDn,STOCK,IF(DALDARA==16 & A15==0 & CloseDn,STOCK,IF(DALDARA==17 & A16==0 & CloseDn,STOCK,IF(DALDARA==18 & A17==0 & CloseDn,STOCK,IF(DALDARA==19 & A18==0 & CloseDn,STOCK,IF(DALDARA==20 & A19==0 & CloseDn,STOCK,IF(DALDARA==21 & A20==0 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
			AA1.Name = "AA2";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Mode reads up, close rose. DALDARA 1 uses >= here against < in the down series, so a
			// flat Total counts as up.
			FormulaData AA2 = IF(DALDARA==1 & Total>=REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==1 & Closeup,STOCK,IF(DALDARA==3 & A2==1 & Closeup,STOCK,IF(DALDARA==4 & A3==1 & Closeup,STOCK,IF(DALDARA==5 & A4==1 & Closeup,STOCK,IF(DALDARA==6 & A5==1 & Closeup,STOCK,IF(DALDARA==7 & A6==1 & Closeup,STOCK,IF(DALDARA==8 & A7==1 & Closeup,STOCK,IF(DALDARA==9 & A8==1 & Closeup,STOCK,IF(DALDARA==10 & A9==1 & Closeup,STOCK,IF(DALDARA==11 & A10==1 & Closeup,STOCK,IF(DALDARA==12 & A11==1 & Closeup,STOCK,IF(DALDARA==13 & A12==1 & Closeup,STOCK,IF(DALDARA==14 & A13==1 & Closeup,STOCK,IF(DALDARA==15 & A14==1 & Closeup,STOCK,IF(DALDARA==16 & A15==1 & Closeup,STOCK,IF(DALDARA==17 & A16==1 & Closeup,STOCK,IF(DALDARA==18 & A17==1 & Closeup,STOCK,IF(DALDARA==19 & A18==1 & Closeup,STOCK,IF(DALDARA==20 & A19==1 & Closeup,STOCK,IF(DALDARA==21 & A20==1 & Closeup,STOCK,double.NaN)))))))))))))))))))));
			AA2.Name = "AA3";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA3 = IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==1 & CloseDn,STOCK,IF(DALDARA==3 & A2==1 & CloseDn,STOCK,IF(DALDARA==4 & A3==1 & CloseDn,STOCK,IF(DALDARA==5 & A4==1 & CloseDn,STOCK,IF(DALDARA==6 & A5==1 & CloseDn,STOCK,IF(DALDARA==7 & A6==1 & CloseDn,STOCK,IF(DALDARA==8 & A7==1 & CloseDn,STOCK,IF(DALDARA==9 & A8==1 & CloseDn,STOCK,IF(DALDARA==10 & A9==1 & CloseDn,STOCK,IF(DALDARA==11 & A10==1 & CloseDn,STOCK,IF(DALDARA==12 & A11==1 & CloseDn,STOCK,IF(DALDARA==13 & A12==1 & CloseDn,STOCK,IF(DALDARA==14 & A13==1 & CloseDn,STOCK,IF(DALDARA==15 & A14==1 & CloseDn,STOCK,IF(DALDARA==16 & A15==1 & CloseDn,STOCK,IF(DALDARA==17 & A16==1 & CloseDn,STOCK,IF(DALDARA==18 & A17==1 & CloseDn,STOCK,IF(DALDARA==19 & A18==1 & CloseDn,STOCK,IF(DALDARA==20 & A19==1 & CloseDn,STOCK,IF(DALDARA==21 & A20==1 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
			AA3.Name = "AA4";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 22 colours bars by the close against the band between the two lagged pivot
			// averages. A close exactly on PLmn, below PLmx, is gold.
			FormulaData AA4 = IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK,double.NaN);
			AA4.Name = "AA5";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA5 = IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK,double.NaN);
			AA5.Name = "AA6";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Blue bars mark a close at or above PLmx, so a close equal to PLmx is blue, not gold.
			FormulaData AA6 = IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK,double.NaN);
			AA6.Name = "AA7";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA7 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN);
			AA7.Name = "AA8";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Worked example: DD 101 and DD1 99 give PLmn 99 and PLmx 101, so a close of 100 is
			// gold, 101 is blue and 98.5 is red. If DD equals DD1, the gold range is empty.
			FormulaData AA8 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN);
			AA8.Name = "AA9";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA9 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN);
			AA9.Name = "AA10";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 repeats the DALDARA 22 scheme against the Tenkan/Kijun band, with the same rule
			// at a close equal to MnTK.
			FormulaData AA10 = IF(DALDARA==23 & CLOSE<MnTK & Closeup,STOCK,double.NaN);
			AA10.Name = "AA11";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA11 = IF(DALDARA==23 & CLOSE<MnTK & CloseDn,STOCK,double.NaN);
			AA11.Name = "AA12";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA12 = IF(DALDARA==23 & CLOSE>=MxTK & Closeup,STOCK,double.NaN);
			AA12.Name = "AA13";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA13 = IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN);
			AA13.Name = "AA14";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// As in mode 22, when Tenkan equals Kijun, MnTK and MxTK coincide and no bar is gold.
			FormulaData AA14 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN);
			AA14.Name = "AA15";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA15 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN);
			AA15.Name = "AA16";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Turns text display off for all sixteen bar series.
			SETTEXTVISIBLE(AA,false);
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
			// The order of this array is the order in which the series are returned. Base, TR,
			// Total, the B and A series and the other intermediates only feed these and are not in
			// the package.
			return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,UpCloud,TrendCloud,SenkouUp,SenkouDn,DnCloud,UpCloud1,DD,DD1,WD,PLODU,PLODD,AA,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15},"");
        }

        /// <summary>
        /// The display title is Clouds, not the class name, and the description is empty.
        /// </summary>
        public override string LongName => "Clouds";
        public override string Description => "";
    }
}
