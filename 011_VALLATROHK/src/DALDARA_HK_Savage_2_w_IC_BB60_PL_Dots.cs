/*
 * Builds a chart overlay from price bars with four parts: volatility bands around a lagged
 * typical-price average, Tenkan, Kijun and Senkou lines with shaded fills between them, short
 * lagged averages, and candle series coloured by one of three rules. Run derives every series from
 * high, low and close in one pass and returns the plotted ones in a single package. The public
 * fields match the parameters declared in the constructor, and Run reads them. DALDARA selects
 * which colouring rule, if any, draws bars, and the first rule's momentum comes from two
 * stochastic-style lines plus an RSI fetched by name.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Savage_2_w_IC_BB60_PL_Dots : FormulaBase
    {
		public double BBN;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double P1;
		public double P2;
		public double DALDARA;
       

        public DALDARA_HK_Savage_2_w_IC_BB60_PL_Dots()
        {
            // The three numbers after each name read as a default followed by lower and upper
            // bounds, and every default lies between its bounds.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Parameter);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Parameter);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Parameter);
			AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.Parameter);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Parameter);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Parameter);
			AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Parameter);
        }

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

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series is built, so that H, L, C and the calls
            // below work on the data passed in.
            this.DataProvider = DP;

            #region Script
            // The typical price (H+L+C)/3 is averaged over BBN bars and taken from the previous
            // bar, so the centre line never uses the current bar.
            FormulaData MID = REF( MA(( H+ L+ C) / 3,BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue"); 
			// The bands pair the lagged centre with the current population deviation of close;
			// with MID=100, STDP=2, P1=1 and P2=2 they come out at 98/102 and 96/104.
			FormulaData HL = MID + P1 *STDP(CLOSE,BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack"); 
			FormulaData LL = MID - P1 *STDP(CLOSE,BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack"); 
			FormulaData HL2 = MID + P2 * STDP( CLOSE,BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack"); 
			FormulaData LL2 = MID - P2 * STDP( CLOSE,BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack"); 
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			// Tenkan is the midpoint of the highest high and lowest low over its period; with a
			// high of 110 and a low of 100 it is 105.
			FormulaData Tenkan = ( HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD) ) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan"); 
			FormulaData Kijun = ( HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta"); 
			// With the default CHIKOU_PLT of 0 the line is blank, and any other value shifts close
			// by the negated Kijun period.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack"); 
			FormulaData MnTK = MIN(Tenkan,Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun);
			MxTK.Name = "MxTK";
			FormulaData BLTK = ( Tenkan >= Kijun);
			BLTK.Name = "BLTK";
			FormulaData BRTK = ( Tenkan < Kijun);
			BRTK.Name = "BRTK";
			// Both Senkou lines are displaced by KIJUNPERIOD bars, and SenkouB's window is twice
			// the Kijun period, which is 52 bars at the default 26.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue"); 
			FormulaData SenkouB = REF(( HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) /2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred"); 
			FormulaData MnSAB = MIN(SenkouA,SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA,SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = ( SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = ( SenkouA < SenkouB);
			BRSAB.Name = "BRSAB";
			// x1 shades only when the lower of Tenkan and Kijun clears the higher Senkou line,
			// meaning both lines sit above the cloud; x2 is the mirror case with both below.
			FormulaData x1 = FILLRGN(( MnTK > MxSAB), MnTK, MxSAB);
			x1.SetAttrs("Brush#307FFF00"); 
			FormulaData x2 = FILLRGN(( MxTK < MnSAB),MxTK, MnSAB);
			x2.SetAttrs("Brush#30F4A460"); 
			// x3 and x4 share the same bounds, so only the condition and brush differ, and the
			// cloud colour follows whichever Senkou line leads.
			FormulaData x3 = FILLRGN(( SenkouA > SenkouB), SenkouA, SenkouB);
			x3.SetAttrs("Brush#300000FF"); 
			FormulaData x4 = FILLRGN(( SenkouB > SenkouA), SenkouA, SenkouB);
			x4.SetAttrs("Brush#30FF0000"); 
			FormulaData x5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			x5.SetAttrs("Brush#3500FFFF"); 
			FormulaData x6 = FILLRGN(( Kijun > Tenkan), Tenkan, Kijun);
			x6.SetAttrs("Brush#30FF00FF"); 
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			// DD is a three-bar typical-price average lagged one bar, and DD1 lags it one more, so
			// PLmx and PLmn form the envelope that rule 2 compares close against.
			FormulaData DD = REF(MA(( H+ L+ C) / 3,3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen"); 
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen"); 
			FormulaData WD = REF(MA(( H+ L+ C) / 3,15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed"); 
			FormulaData PLmx = MAX(DD,DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD,DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			FormulaData y1 = FILLRGN(( DD > DD1), DD, DD1);
			y1.SetAttrs("Brush#5000FF00"); 
			FormulaData y2 = FILLRGN((DD < DD1), DD, DD1);
			y2.SetAttrs("Brush#80008000"); 
			// This is a stochastic position of close in the 17-bar range; with close 105, low 100
			// and high 110 it gives 50.
			FormulaData K1 = ( C-LLV(L,17) ) / ( HHV(H,17)-LLV(L,17) )  * 100;
			K1.Name = "K1";
			FormulaData D1 = MA(K1,5);
			D1.Name = "D1";
			D1.SetAttrs("Width2,ColorBlack"); 
			FormulaData K2 = ( C-LLV(L,34) ) / ( HHV(H,34)-LLV(L,34) )  * 100;
			K2.Name = "K2";
			FormulaData D2 = MA(K2,5);
			D2.Name = "D2";
			D2.SetAttrs("Width2,ColorBlack"); 
			// The RSI is obtained by formula name through the same provider, not computed here.
			FormulaData R1 = FML(DP, "RSI(2)[RSI]");
			R1.Name = "R1";
			// Each input is clamped, then 0..100 is mapped to about -1..+1; D1=100 gives 50/50.01
			// ≈ 0.9998, and D1=0 gives about -0.9998.
			FormulaData S1 = ( MAX(-100, MIN(100, D1)) - 50) / 50.01;
			S1.Name = "S1";
			FormulaData S2 = ( MAX(-100, MIN(100, D2)) - 50) / 50.01;
			S2.Name = "S2";
			FormulaData S3 = ( MAX(-100, MIN(100, R1)) - 50) / 50.01;
			S3.Name = "S3";
			// Averaging the three scaled lines and multiplying by 10 puts Bull roughly in
			// -10..+10.
			FormulaData Bull = EMA((S1+S2+S3) / 3, 1) * 10;
			Bull.Name = "Bull";
			Bull.SetAttrs("Width2,ColorGreen"); 
			// The smoothing window shortens from 20 to 10 once Bull reaches 1.5; for example,
			// Bull=2 with a 10-bar WMA of 1 gives SpdChng=-0.5 and Bear=-2.5, so rule 1 paints the
			// bar blue.
			FormulaData SpdChng = IF(( Bull < 1.5), WMA(Bull, 20) - 1.5, WMA(Bull, 10) - 1.5);
			SpdChng.Name = "SpdChng";
			FormulaData Bear = SpdChng - Bull;
			Bear.Name = "Bear";
			Bear.SetAttrs("Width2,ColorRed"); 
			// The >= means an unchanged close counts as an up close and gets the white brush.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
			// DALDARA picks the bar-colouring rule: 1 is momentum, 2 is trend lines, 3 is cloud lines,
			// and 0 colours no bar. Within each rule, a white brush marks an up close and a solid
			// brush a down close.
			FormulaData AA1 = IF((DALDARA == 1) & Bull < Bear & Closeup, STOCK, NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
			FormulaData AA2 = IF((DALDARA == 1) & Bull < Bear & CloseDn, STOCK, NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
			// Bull >= Bear is the complement of Bull < Bear, and Closeup/CloseDn are complements
			// too, so under rule 1 a bar matches at most one of AA1 to AA4.
			FormulaData AA3 = IF((DALDARA == 1) & Bull >= Bear & Closeup, STOCK, NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			FormulaData AA4 = IF((DALDARA == 1) & Bull >= Bear & CloseDn, STOCK, NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue"); 
			// A close exactly on PLmn, below PLmx, is gold.
			FormulaData AA5 = IF((DALDARA == 2) & CLOSE < PLmn & Closeup, STOCK, NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
			FormulaData AA6 = IF((DALDARA == 2) & CLOSE < PLmn & CloseDn, STOCK, NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
			// Since PLmn never exceeds PLmx, the below, above and between tests cannot overlap;
			// when the two are equal the gold band is empty.
			FormulaData AA7 = IF((DALDARA == 2) & CLOSE >= PLmx & Closeup, STOCK, NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			FormulaData AA8 = IF((DALDARA == 2) & CLOSE >= PLmx & CloseDn, STOCK, NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			FormulaData AA9 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
			FormulaData AA10 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
			// Rule 3 repeats rule 2's six-way split with the Tenkan/Kijun envelope MnTK/MxTK in
			// place of PLmn/PLmx.
			FormulaData AA11 = IF((DALDARA == 3) & CLOSE < MnTK & Closeup, STOCK, NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
			FormulaData AA12 = IF((DALDARA == 3) & CLOSE < MnTK & CloseDn, STOCK, NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
			FormulaData AA13 = IF((DALDARA == 3) & CLOSE >= MxTK & Closeup, STOCK, NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			FormulaData AA14 = IF((DALDARA == 3) & CLOSE >= MxTK & CloseDn, STOCK, NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			FormulaData AA15 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
			FormulaData AA16 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
			// Every candle series has its value label hidden, so only the coloured bars show.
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
            #endregion
            // The array order is the order of the returned series. Intermediate series such as K1,
            // Bull, Bear and PLmx feed the colouring but are not included.
            return new FormulaPackage(new FormulaData[] {MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,x1,x2,x3,x4,x5,x6,DD,DD1,WD,y1,y2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");
        }
    }
}
