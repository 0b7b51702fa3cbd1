/*
 * Builds one chart overlay from price and volume: deviation bands around a lagged typical-price
 * mean, Tenkan/Kijun and Senkou lines with shaded regions between them, a short pivot pair with
 * its own fill, and sixteen bar-colouring series. Later series reuse earlier ones: Tenkan and
 * Kijun feed the cloud fills and DALDARA 23, DD and DD1 feed PLmx, PLmn and DALDARA 22, and twenty
 * relative-volume averages collapse into flags and a Total that drive DALDARA 1 to 21. Each colour
 * series holds the bar where its rule holds and NaN elsewhere, so DALDARA decides which ones show
 * anything. The volume averages, flags and Total stay internal.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// BBN is the window for both the band centre mean and the deviation. P1 and P2 scale that
        /// deviation for the inner and outer band pairs.
        /// </summary>
        public double BBN, P1, P2;
        /// <summary>
        /// Lookback for the Tenkan midpoint of highest high and lowest low.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun. It is also the shift applied to both Senkou lines and the negative
        /// offset for Chikou, and it is doubled for the Senkou B range.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared with 0 in Run; 0 makes Chikou NaN on every bar, and any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Chooses which of the AA colour series can be non-NaN.
        /// </summary>
        public double DALDARA;
			
        public DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_5_Thru_100_IC_BB60_PL_Dots()
        {
            // AddParam arguments appear to be name, default, minimum and maximum. DALDARA is read as 0
            // to 23: 0 leaves bars uncoloured, 1 to 21 select the relative-volume rules, 22
            // selects pivot lines and 23 selects Tenkan/Kijun.
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "2", "0", "23", "");			
        }
        
        /// <summary>
        /// Runs as one pass that builds whole series rather than looping over bars. Each expression
        /// combines full series, and each IF picks per bar between its two branches, which is how a
        /// single DALDARA value switches colour rules on and off.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any price series is touched, since every expression below reads H,
            // L, C, V or STOCK.
            DataProvider = DP;
            // REF(...,1) takes the previous bar's mean, so the centre line on a bar does not
            // include that bar's own high, low or close.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
        	  MID.SetAttrs("Width3,ColorBlue");
            // Bands use the population deviation of CLOSE over BBN bars on the current bar, while
            // MID is lagged one bar. Example: MID 100, deviation 2, P1 1 gives HL 102 and LL 98;
            // with P2 2, HL2 is 104 and LL2 is 96.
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
            // Hides the value labels of the band lines; the lines themselves are still returned.
            SETTEXTVISIBLE(MID, false); SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HL2, false); SETTEXTVISIBLE(LL2, false);

            // OB20
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT is a plain number, so the condition is the same on every bar: either the
            // whole line is NaN or the whole line is the close at offset minus KIJUNPERIOD.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            
            // MnTK and MxTK give the lower and upper of the two lines on each bar. The cloud fills
            // and the DALDARA 23 rules use them as a band.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";
            // Each Senkou value is the one computed KIJUNPERIOD bars earlier. With the default 26,
            // Senkou B is the midpoint of a 52-bar range, taken from 26 bars back.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // Lower and upper Senkou line per bar, used only by the CBLUE and CBRUSH fills.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";
            // CBLUE shades only where even the lower of Tenkan and Kijun is above the higher
            // Senkou line. CBRUSH is the mirror case, with both lines under the lower Senkou line.
            // Bars where the pairs overlap get neither fill.
            FormulaData CBLUE = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            CBLUE.SetAttrs("Brush#307FFF00");
            FormulaData CBRUSH = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            CBRUSH.SetAttrs("Brush#30F4A460");
            // These two fills share the same edges and differ only in which line is higher, so at
            // most one shades a given bar. Bars where the lines are equal get no shade; the
            // Tenkan/Kijun pair below follows the same rule.
            FormulaData SenkouABLUE = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            SenkouABLUE.SetAttrs("Brush#300000FF");
            FormulaData SenkouABRUSH = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            SenkouABRUSH.SetAttrs("Brush#30FF0000");
            FormulaData TBLUE = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            TBLUE.SetAttrs("Brush#3500FFFF");
            FormulaData TBRUSH = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            TBRUSH.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); 
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false); 
            // DD is the 3-bar typical-price mean from the previous bar, and DD1 is DD one bar
            // earlier. PLmx and PLmn bound the pair and feed DALDARA 22.
            FormulaData DD = REF(MA((H+L+C)/3,3),1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD,1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is drawn as a line only; no colour rule or fill reads it.
            FormulaData WD = REF(MA((H+L+C)/3,15),1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // When DD equals DD1, PLmx equals PLmn and the gold range for DALDARA 22 is empty.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false); 
            // Green fills split on DD above or below DD1; equal values get no fill.
            FormulaData CCC = FILLRGN(DD>DD1, DD, DD1);
            CCC.SetAttrs("Brush#5000FF00");
            FormulaData CCC1 = FILLRGN(DD<DD1, DD, DD1);
            CCC1.SetAttrs("Brush#80008000");

            // RelativeVolume
            FormulaData B1 = MA(IF(C>REF(C,5),1,-1)*(V/MA(V,5)),5); B1.Name="B1";
            FormulaData B2 = MA(IF(C>REF(C,10),1,-1)*(V/MA(V,10)),10); B2.Name="B2";
            FormulaData B3 = MA(IF(C>REF(C,15),1,-1)*(V/MA(V,15)),15); B3.Name="B3";
            FormulaData B4 = MA(IF(C>REF(C,20),1,-1)*(V/MA(V,20)),20); B4.Name="B4";
            FormulaData B5 = MA(IF(C>REF(C,25),1,-1)*(V/MA(V,25)),25); B5.Name="B5";
            FormulaData B6 = MA(IF(C>REF(C,30),1,-1)*(V/MA(V,30)),30); B6.Name="B6";
            FormulaData B7 = MA(IF(C>REF(C,35),1,-1)*(V/MA(V,35)),35); B7.Name="B7";
            FormulaData B8 = MA(IF(C>REF(C,40),1,-1)*(V/MA(V,40)),40); B8.Name="B8";
            FormulaData B9 = MA(IF(C>REF(C,45),1,-1)*(V/MA(V,45)),45); B9.Name="B9";
            FormulaData B10 = MA(IF(C>REF(C,50),1,-1)*(V/MA(V,50)),50); B10.Name="B10";
            FormulaData B11 = MA(IF(C>REF(C,55),1,-1)*(V/MA(V,55)),55); B11.Name="B11";
            FormulaData B12 = MA(IF(C>REF(C,60),1,-1)*(V/MA(V,60)),60); B12.Name="B12";
            FormulaData B13 = MA(IF(C>REF(C,65),1,-1)*(V/MA(V,65)),65); B13.Name="B13";
            FormulaData B14 = MA(IF(C>REF(C,70),1,-1)*(V/MA(V,70)),70); B14.Name="B14";
            FormulaData B15 = MA(IF(C>REF(C,75),1,-1)*(V/MA(V,75)),75); B15.Name="B15";
            FormulaData B16 = MA(IF(C>REF(C,80),1,-1)*(V/MA(V,80)),80); B16.Name="B16";
            FormulaData B17 = MA(IF(C>REF(C,85),1,-1)*(V/MA(V,85)),85); B17.Name="B17";
            FormulaData B18 = MA(IF(C>REF(C,90),1,-1)*(V/MA(V,90)),90); B18.Name="B18";
            FormulaData B19 = MA(IF(C>REF(C,95),1,-1)*(V/MA(V,95)),95); B19.Name="B19";
            FormulaData B20 = MA(IF(C>REF(C,100),1,-1)*(V/MA(V,100)),100); B20.Name="B20";

            // BRALEMEX
            FormulaData A1 = IF(B1>=0,1,0); A1.Name="A1"; 
            FormulaData A2 = IF(B2>=0,1,0); A2.Name="A2"; 
            FormulaData A3 = IF(B3>=0,1,0); A3.Name="A3";
            FormulaData A4 = IF(B4>=0,1,0); A4.Name="A4";
            FormulaData A5 = IF(B5>=0,1,0); A5.Name="A5";
            FormulaData A6 = IF(B6>=0,1,0); A6.Name="A6";
            FormulaData A7 = IF(B7>=0,1,0); A7.Name="A7";
            FormulaData A8 = IF(B8>=0,1,0); A8.Name="A8";
            FormulaData A9 = IF(B9>=0,1,0); A9.Name="A9";
            FormulaData A10 = IF(B10>=0,1,0); A10.Name="A10";
            FormulaData A11 = IF(B11>=0,1,0); A11.Name="A11";
            FormulaData A12 = IF(B12>=0,1,0); A12.Name="A12";
            FormulaData A13 = IF(B13>=0,1,0); A13.Name="A13";
            FormulaData A14 = IF(B14>=0,1,0); A14.Name="A14";
            FormulaData A15 = IF(B15>=0,1,0); A15.Name="A15";
            FormulaData A16 = IF(B16>=0,1,0); A16.Name="A16";
            FormulaData A17 = IF(B17>=0,1,0); A17.Name="A17";
            FormulaData A18 = IF(B18>=0,1,0); A18.Name="A18";
            FormulaData A19 = IF(B19>=0,1,0); A19.Name="A19";
            FormulaData A20 = IF(B20>=0,1,0); A20.Name="A20";

            // Counts how many of the twenty horizons are non-negative on this bar, so Total ranges
            // from 0 to 20. Example: if the 5 to 50 horizons are up and the rest are down, Total
            // is 10.
            FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; 
            Total.Name="Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5); TotalA.Name="TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // A close equal to the previous close counts as up. CloseUp and CloseDn are
            // complements, so each bar falls into exactly one of the up or down series below.
            FormulaData CloseUp = CLOSE >= REF(CLOSE,1); CloseUp.Name="Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE,1); CloseDn.Name="CloseDn";
            // DALDARA 1 to 21 colour bars by relative volume. DALDARA 1 compares Total with the previous
            // bar, and DALDARA n from 2 to 21 reads flag A(n-1); for example, DALDARA 5 tests A4, the
            // 20-bar horizon. Each bar lands in one of AA1 to AA4, split by whether Total fell or
            // the flag is 0 or 1, and by whether the close rose or fell. DALDARA 0 leaves every AA
            // series NaN, so no bars are coloured.
            FormulaData AA1 = IF(DALDARA==1 & Total < REF(Total,1) & CloseUp, STOCK,
                IF(DALDARA==2 & A1 == 0 & CloseUp, STOCK,
                IF(DALDARA==3 & A2 == 0 & CloseUp, STOCK,
                IF(DALDARA==4 & A3 == 0 & CloseUp, STOCK,
                IF(DALDARA==5 & A4 == 0 & CloseUp, STOCK,
                IF(DALDARA==6 & A5 == 0 & CloseUp, STOCK,
                IF(DALDARA==7 & A6 == 0 & CloseUp, STOCK,
                IF(DALDARA==8 & A7 == 0 & CloseUp, STOCK,
                IF(DALDARA==9 & A8 == 0 & CloseUp, STOCK,
                IF(DALDARA==10 & A9 == 0 & CloseUp, STOCK,
                IF(DALDARA==11 & A10 == 0 & CloseUp, STOCK,
                IF(DALDARA==12 & A11 == 0 & CloseUp, STOCK,
                IF(DALDARA==13 & A12 == 0 & CloseUp, STOCK,
                IF(DALDARA==14 & A13 == 0 & CloseUp, STOCK,
                IF(DALDARA==15 & A14 == 0 & CloseUp, STOCK,
                IF(DALDARA==16 & A15 == 0 & CloseUp, STOCK,
                IF(DALDARA==17 & A16 == 0 & CloseUp, STOCK,
                IF(DALDARA==18 & A17 == 0 & CloseUp, STOCK,
                IF(DALDARA==19 & A18 == 0 & CloseUp, STOCK,
                IF(DALDARA==20 & A19 == 0 & CloseUp, STOCK,
                IF(DALDARA==21 & A20 == 0 & CloseUp, STOCK,
                double.NaN))))))))))))))))))))); 
            // AA1 and AA2 share the falling-Total or zero-flag condition and differ only by
            // CloseUp or CloseDn, so their brushes distinguish up bars from down bars. AA3 and AA4
            // do the same for the opposite condition.
            AA1.Name="AA1"; 
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = IF(DALDARA==1 & Total < REF(Total,1) & CloseDn, STOCK,
                IF(DALDARA==2 & A1 == 0 & CloseDn, STOCK,
                IF(DALDARA==3 & A2 == 0 & CloseDn, STOCK,
                IF(DALDARA==4 & A3 == 0 & CloseDn, STOCK,
                IF(DALDARA==5 & A4 == 0 & CloseDn, STOCK,
                IF(DALDARA==6 & A5 == 0 & CloseDn, STOCK,
                IF(DALDARA==7 & A6 == 0 & CloseDn, STOCK,
                IF(DALDARA==8 & A7 == 0 & CloseDn, STOCK,
                IF(DALDARA==9 & A8 == 0 & CloseDn, STOCK,
                IF(DALDARA==10 & A9 == 0 & CloseDn, STOCK,
                IF(DALDARA==11 & A10 == 0 & CloseDn, STOCK,
                IF(DALDARA==12 & A11 == 0 & CloseDn, STOCK,
                IF(DALDARA==13 & A12 == 0 & CloseDn, STOCK,
                IF(DALDARA==14 & A13 == 0 & CloseDn, STOCK,
                IF(DALDARA==15 & A14 == 0 & CloseDn, STOCK,
                IF(DALDARA==16 & A15 == 0 & CloseDn, STOCK,
                IF(DALDARA==17 & A16 == 0 & CloseDn, STOCK,
                IF(DALDARA==18 & A17 == 0 & CloseDn, STOCK,
                IF(DALDARA==19 & A18 == 0 & CloseDn, STOCK,
                IF(DALDARA==20 & A19 == 0 & CloseDn, STOCK,
                IF(DALDARA==21 & A20 == 0 & CloseDn, STOCK,
                double.NaN))))))))))))))))))))); 
            AA2.Name="AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // The conditions here are the exact complements of AA1: Total at or above its previous
            // value, or a flag equal to 1. For any DALDARA from 1 to 21, each bar therefore
            // appears in one of AA1 to AA4.
            FormulaData AA3 = IF(DALDARA==1 & Total >= REF(Total,1) & CloseUp, STOCK,
                IF(DALDARA==2 & A1 == 1 & CloseUp, STOCK,
                IF(DALDARA==3 & A2 == 1 & CloseUp, STOCK,
                IF(DALDARA==4 & A3 == 1 & CloseUp, STOCK,
                IF(DALDARA==5 & A4 == 1 & CloseUp, STOCK,
                IF(DALDARA==6 & A5 == 1 & CloseUp, STOCK,
                IF(DALDARA==7 & A6 == 1 & CloseUp, STOCK,
                IF(DALDARA==8 & A7 == 1 & CloseUp, STOCK,
                IF(DALDARA==9 & A8 == 1 & CloseUp, STOCK,
                IF(DALDARA==10 & A9 == 1 & CloseUp, STOCK,
                IF(DALDARA==11 & A10 == 1 & CloseUp, STOCK,
                IF(DALDARA==12 & A11 == 1 & CloseUp, STOCK,
                IF(DALDARA==13 & A12 == 1 & CloseUp, STOCK,
                IF(DALDARA==14 & A13 == 1 & CloseUp, STOCK,
                IF(DALDARA==15 & A14 == 1 & CloseUp, STOCK,
                IF(DALDARA==16 & A15 == 1 & CloseUp, STOCK,
                IF(DALDARA==17 & A16 == 1 & CloseUp, STOCK,
                IF(DALDARA==18 & A17 == 1 & CloseUp, STOCK,
                IF(DALDARA==19 & A18 == 1 & CloseUp, STOCK,
                IF(DALDARA==20 & A19 == 1 & CloseUp, STOCK,
                IF(DALDARA==21 & A20 == 1 & CloseUp, STOCK,
                double.NaN))))))))))))))))))))); 
            AA3.Name="AA3"; 
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA==1 & Total >= REF(Total,1) & CloseDn, STOCK,
                IF(DALDARA==2 & A1 == 1 & CloseDn, STOCK,
                IF(DALDARA==3 & A2 == 1 & CloseDn, STOCK,
                IF(DALDARA==4 & A3 == 1 & CloseDn, STOCK,
                IF(DALDARA==5 & A4 == 1 & CloseDn, STOCK,
                IF(DALDARA==6 & A5 == 1 & CloseDn, STOCK,
                IF(DALDARA==7 & A6 == 1 & CloseDn, STOCK,
                IF(DALDARA==8 & A7 == 1 & CloseDn, STOCK,
                IF(DALDARA==9 & A8 == 1 & CloseDn, STOCK,
                IF(DALDARA==10 & A9 == 1 & CloseDn, STOCK,
                IF(DALDARA==11 & A10 == 1 & CloseDn, STOCK,
                IF(DALDARA==12 & A11 == 1 & CloseDn, STOCK,
                IF(DALDARA==13 & A12 == 1 & CloseDn, STOCK,
                IF(DALDARA==14 & A13 == 1 & CloseDn, STOCK,
                IF(DALDARA==15 & A14 == 1 & CloseDn, STOCK,
                IF(DALDARA==16 & A15 == 1 & CloseDn, STOCK,
                IF(DALDARA==17 & A16 == 1 & CloseDn, STOCK,
                IF(DALDARA==18 & A17 == 1 & CloseDn, STOCK,
                IF(DALDARA==19 & A18 == 1 & CloseDn, STOCK,
                IF(DALDARA==20 & A19 == 1 & CloseDn, STOCK,
                IF(DALDARA==21 & A20 == 1 & CloseDn, STOCK,
                double.NaN))))))))))))))))))))); 
            AA4.Name="AA4"; 
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars against the short pivot pair DD and DD1. A close below both
            // lines is red, at or above both is blue, and between them (or on PLmn) is gold. A
            // close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA==22 & CLOSE < PLmn & CloseUp, STOCK, double.NaN); 
            AA5.Name="AA5"; 
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA==22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); 
            AA6.Name="AA6"; 
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA==22 & CLOSE >= PLmx & CloseUp, STOCK, double.NaN); 
            AA7.Name="AA7"; 
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA==22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); 
            AA8.Name="AA8"; 
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The lower bound is inclusive and the upper bound is exclusive, so the red, gold and
            // blue ranges never overlap.
            FormulaData AA9 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseUp, STOCK, double.NaN); 
            AA9.Name="AA9"; 
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); 
            AA10.Name="AA10"; 
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 applies the same red, blue and gold split against Tenkan and Kijun. A close
            // exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA==23 & CLOSE < MnTK & CloseUp, STOCK, double.NaN); 
            AA11.Name="AA11"; 
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA==23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); 
            AA12.Name="AA12"; 
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA==23 & CLOSE >= MxTK & CloseUp, STOCK, double.NaN); 
            AA13.Name="AA13"; 
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA==23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); 
            AA14.Name="AA14"; 
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold range is empty on bars where Tenkan equals Kijun.
            FormulaData AA15 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseUp, STOCK, double.NaN); 
            AA15.Name="AA15"; 
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); 
            AA16.Name="AA16"; 
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides value labels for all sixteen colour series.
            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); 
            SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); 
            SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false);
            
            // The package holds the 37 drawn series: bands, Tenkan/Kijun and Senkou lines, their
            // fills, the pivot lines and fills, then AA1 to AA16. A new series must be added to
            // this array to be drawn.
            return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,CBLUE,CBRUSH,SenkouABLUE,
            SenkouABRUSH,TBLUE,TBRUSH,DD,DD1,WD,CCC,CCC1,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");                
        }
        
        /// <summary>
        /// Display name only; the computation does not depend on it.
        /// </summary>
        public override string LongName => "Clouds";
        public override string Description => "";
    
    }
}
