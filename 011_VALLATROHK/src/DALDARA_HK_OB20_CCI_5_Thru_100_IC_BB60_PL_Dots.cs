/*
 * Builds a price-chart overlay from bar data. It draws bands around a lagged typical-price mean,
 * Tenkan/Kijun/Senkou lines with shaded regions between them, and a short pivot pair with its own
 * fill. It also recolours the price bars by a test chosen with DALDARA. Run derives each series in
 * order from the price data and from series built earlier in the same call, then returns the
 * drawable ones in one package. The public fields share their names with the parameters declared
 * in the constructor, and Run reads them. Every series is local to Run, so each call recomputes
 * everything from scratch.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    using static FormulaBase;

    [UserCategory("HK")]
    public class DALDARA_HK_OB20_CCI_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length used for both the band mean and the standard deviation of the close.
        /// </summary>
        public double BBN;
        /// <summary>
        /// P1 and P2 are the multipliers for the inner and outer band pair. With defaults 1 and 2,
        /// the outer bands lie twice as far from the mean as the inner ones.
        /// </summary>
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways below: as the Kijun window, as the forward shift of Chikou, as the lag of
        /// both Senkou lines, and doubled as the Senkou B window (52 with the default 26).
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Any value other than 0 turns on the Chikou line; 0 makes the whole series NaN.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colouring rule. 1 to 21 use the trend flags, 22 uses the pivot pair and
        /// 23 uses Tenkan/Kijun. 0, which the declared range allows, matches no branch, so every AA
        /// series stays NaN and no bars are recoloured.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_OB20_CCI_5_Thru_100_IC_BB60_PL_Dots()
        {
            // The three numbers after each name read as default, lower bound and upper bound;
            // every default lies inside its range. For example, BBN defaults to 60 within 10 to
            // 100, and P1 to 1 within 0.8 to 3. Each name matches its field apart from letter
            // case.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.General);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.General);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.General);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.General);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.General);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.General);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.General);
        }
        
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // The mean of (H+L+C)/3 is taken over BBN bars and then shifted back one bar, so the
            // current bar is left out. With BBN 60, the value at a bar is the average typical
            // price of the 60 bars before it.
            FormulaData BBMID = REF(MA((H + L + C) / 3, BBN), 1) ;
            BBMID.Name = "MID";   
            BBMID.SetAttrs("Width3,ColorBlue");  
            // The bands are offset from the lagged mean by a multiple of the population standard
            // deviation of the close over the same BBN bars. That deviation is not lagged.
            // Example: MID 100 and STDP 2 give HL 102 and LL 98 with P1 = 1, and HL2 104 and LL2
            // 96 with P2 = 2.
            FormulaData BBHL1 = BBMID + P1 * STDP(CLOSE, BBN);
            BBHL1.Name = "HL";                 
            BBHL1.SetAttrs("Width2,ColorBlack");
            FormulaData BBLL1 = BBMID - P1 * STDP(CLOSE, BBN);
            BBLL1.Name = "LL";                 
            BBLL1.SetAttrs("Width2,ColorBlack");
            FormulaData BBHL2 = BBMID + P2 * STDP(CLOSE, BBN);
            BBHL2.Name = "HL2";                
            BBHL2.SetAttrs("Width2,ColorBlack");
            FormulaData BBLL2 = BBMID - P2 * STDP(CLOSE, BBN);
            BBLL2.Name = "LL2";                
            BBLL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(BBMID, false);
            SETTEXTVISIBLE(BBHL1, false);
            SETTEXTVISIBLE(BBLL1, false);
            SETTEXTVISIBLE(BBHL2, false);
            SETTEXTVISIBLE(BBLL2, false);
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. A
            // 9-bar high of 110 and low of 100 give 105. Kijun below does the same over
            // KIJUNPERIOD.
            FormulaData TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            TENKAN.Name = "Tenkan";            
            TENKAN.SetAttrs("ColorCyan");
            FormulaData KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            KIJUN.Name = "Kijun";              
            KIJUN.SetAttrs("ColorMagenta");
            // The negative offset makes each bar show the close from KIJUNPERIOD bars later. The
            // switch is a single constant, so the whole series is either the shifted close or NaN.
            FormulaData CHIKOU = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
            CHIKOU.Name = "Chikou";            
            CHIKOU.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They bound
            // the Tenkan/Kijun pair for the shaded regions and for the DALDARA 23 zones.
            FormulaData MnTK = MIN(TENKAN, KIJUN);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(TENKAN, KIJUN);
            MxTK.Name = "MxTK";
            (TENKAN >= KIJUN).Name = "BLTK";
            (TENKAN < KIJUN).Name = "BRTK";
            // The average of Tenkan and Kijun is lagged by KIJUNPERIOD bars. If Tenkan was 105 and
            // Kijun 101 twenty-six bars ago, SenkouA now reads 103.
            FormulaData SenkouA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";          
            SenkouA.SetAttrs("colorBlue");
            // This is the high/low midpoint over twice KIJUNPERIOD bars, lagged by KIJUNPERIOD
            // like SenkouA.
            FormulaData SenkouB = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";          
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";
            // CloudMDUp shades only where the whole Tenkan/Kijun pair sits above the upper Senkou
            // line. CloudMDDn shades only where the pair sits below the lower Senkou line. Where
            // the pair overlaps the Senkou range, neither is drawn.
            FormulaData CloudMDUp = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            CloudMDUp.SetAttrs("Brush#307FFF00");
            FormulaData CloudMDDn = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            CloudMDDn.SetAttrs("Brush#30F4A460");
            // CloudUp and CloudDn fill the same band between the Senkou lines with different
            // brushes. On bars where SenkouA equals SenkouB, neither condition holds and nothing
            // is filled. The Tenkan/Kijun fills below follow the same rule.
            FormulaData CloudUp = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            CloudUp.SetAttrs("Brush#300000FF");
            FormulaData CloudDn = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            CloudDn.SetAttrs("Brush#30FF0000");
            FormulaData CloudUpTK = FILLRGN(TENKAN > KIJUN, TENKAN, KIJUN);
            CloudUpTK.SetAttrs("Brush#3500FFFF");
            FormulaData CloudDnTK = FILLRGN(KIJUN > TENKAN, TENKAN, KIJUN);
            CloudDnTK.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // DD is a 3-bar mean of the typical price, lagged one bar. WD further down is the same
            // with 15 bars and is drawn but used in no test.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";                     
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD one more bar back, so DD against DD1 shows whether the short mean rose or
            // fell on the latest step.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";                   
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";                     
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of DD and DD1. They set the zone edges for
            // DALDARA 22.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Green fill where DD rose over DD1, the second brush where it fell; when they are
            // equal, neither region is filled.
            FormulaData CloudUpP = FILLRGN(DD > DD1, DD, DD1);
            CloudUpP.SetAttrs("Brush#5000FF00");
            FormulaData CloudDnP = FILLRGN(DD < DD1, DD, DD1);
            CloudDnP.SetAttrs("Brush#80008000");
            // TYP is the typical price that feeds the twenty flags below.
            FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name = "TYP";
            // Each flag is the sign test of a CCI-style ratio for one period. Whenever AVEDEV is
            // above zero, the denominator is positive, so the flag is 1 exactly when TYP is at or
            // above its own mean for that period. Example: TYP 102, 5-bar mean 100 and AVEDEV 1.5
            // give 2 / 0.0225 ≈ 88.9, so A1 = 1. The periods step by 5 from 5 (A1) to 100 (A20).
            FormulaData A1 = IF((TYP - MA(TYP, 5)) / (.015 * AVEDEV(TYP, 5)) >= 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF((TYP - MA(TYP, 10)) / (.015 * AVEDEV(TYP, 10)) >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF((TYP - MA(TYP, 15)) / (.015 * AVEDEV(TYP, 15)) >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF((TYP - MA(TYP, 20)) / (.015 * AVEDEV(TYP, 20)) >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF((TYP - MA(TYP, 25)) / (.015 * AVEDEV(TYP, 25)) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF((TYP - MA(TYP, 30)) / (.015 * AVEDEV(TYP, 30)) >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF((TYP - MA(TYP, 35)) / (.015 * AVEDEV(TYP, 35)) >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF((TYP - MA(TYP, 40)) / (.015 * AVEDEV(TYP, 40)) >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF((TYP - MA(TYP, 45)) / (.015 * AVEDEV(TYP, 45)) >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF((TYP - MA(TYP, 50)) / (.015 * AVEDEV(TYP, 50)) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF((TYP - MA(TYP, 55)) / (.015 * AVEDEV(TYP, 55)) >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF((TYP - MA(TYP, 60)) / (.015 * AVEDEV(TYP, 60)) >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF((TYP - MA(TYP, 65)) / (.015 * AVEDEV(TYP, 65)) >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF((TYP - MA(TYP, 70)) / (.015 * AVEDEV(TYP, 70)) >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF((TYP - MA(TYP, 75)) / (.015 * AVEDEV(TYP, 75)) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF((TYP - MA(TYP, 80)) / (.015 * AVEDEV(TYP, 80)) >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF((TYP - MA(TYP, 85)) / (.015 * AVEDEV(TYP, 85)) >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF((TYP - MA(TYP, 90)) / (.015 * AVEDEV(TYP, 90)) >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF((TYP - MA(TYP, 95)) / (.015 * AVEDEV(TYP, 95)) >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF((TYP - MA(TYP, 100)) / (.015 * AVEDEV(TYP, 100)) >= 0, 1, 0);
            A20.Name = "A20";
            // Total counts how many of the twenty periods have the price at or above its mean,
            // from 0 to 20. If only the 5- to 30-bar tests pass, it is 6.
            FormulaData total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            total.Name = "Total";              
            total.SetAttrs("Width3,ColorBlack");
            // TotalA is a 5-bar mean of that count.
            FormulaData totalA = MA(total, 5);
            totalA.Name = "TotalA";            
            totalA.SetAttrs("Width3,ColorRed");
            // closeup and closeDn split every bar by its close against the previous close; a
            // repeated close counts as up. Each colouring rule pairs its condition with one of the
            // two to choose a hollow or a filled bar.
            FormulaData closeup = CLOSE >= REF(CLOSE, 1);
            closeup.Name = "Closeup";
            FormulaData closeDn = CLOSE < REF(CLOSE, 1);
            closeDn.Name = "CloseDn";
            // DALDARA picks the bar-colouring test. 1 compares Total with the bar before. 2 to 21 read
            // A(DALDARA-1), so 2 uses A1 (period 5) and 21 uses A20 (period 100). Any other value
            // leaves AA1 to AA4 NaN. For a given DALDARA only one branch of the chain can match, so
            // the order of the branches does not matter.
            FormulaData AA1 = IF(DALDARA == 1 & total < REF(total, 1) & closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & closeup, STOCK, NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // Both series of each colour pair share the outline colour. The up-close series uses a
            // white brush and the down-close series a filled brush, so a bar's fill shows its
            // close direction.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // This is the same chain as AA1 with closeDn. For one DALDARA from 1 to 21, every bar
            // falls in exactly one of AA1 to AA4, because closeup and closeDn are complementary
            // and each A series is 0 or 1.
            FormulaData AA2 = IF(DALDARA == 1 & total < REF(total, 1) & closeDn, STOCK, IF(DALDARA == 2 & A1 == 0 & closeDn, STOCK, IF(DALDARA == 3 & A2 == 0 & closeDn, STOCK, IF(DALDARA == 4 & A3 == 0 & closeDn, STOCK, IF(DALDARA == 5 & A4 == 0 & closeDn, STOCK, IF(DALDARA == 6 & A5 == 0 & closeDn, STOCK, IF(DALDARA == 7 & A6 == 0 & closeDn, STOCK, IF(DALDARA == 8 & A7 == 0 & closeDn, STOCK, IF(DALDARA == 9 & A8 == 0 & closeDn, STOCK, IF(DALDARA == 10 & A9 == 0 & closeDn, STOCK, IF(DALDARA == 11 & A10 == 0 & closeDn, STOCK, IF(DALDARA == 12 & A11 == 0 & closeDn, STOCK, IF(DALDARA == 13 & A12 == 0 & closeDn, STOCK, IF(DALDARA == 14 & A13 == 0 & closeDn, STOCK, IF(DALDARA == 15 & A14 == 0 & closeDn, STOCK, IF(DALDARA == 16 & A15 == 0 & closeDn, STOCK, IF(DALDARA == 17 & A16 == 0 & closeDn, STOCK, IF(DALDARA == 18 & A17 == 0 & closeDn, STOCK, IF(DALDARA == 19 & A18 == 0 & closeDn, STOCK, IF(DALDARA == 20 & A19 == 0 & closeDn, STOCK, IF(DALDARA == 21 & A20 == 0 & closeDn, STOCK, NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 are the counterparts of AA1 and AA2. For DALDARA 1 they catch bars where
            // Total held or rose; for 2 to 21 they catch bars where the chosen flag is 1.
            FormulaData AA3 = IF(DALDARA == 1 & total >= REF(total, 1) & closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & closeup, STOCK, NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & total >= REF(total, 1) & closeDn, STOCK, IF(DALDARA == 2 & A1 == 1 & closeDn, STOCK, IF(DALDARA == 3 & A2 == 1 & closeDn, STOCK, IF(DALDARA == 4 & A3 == 1 & closeDn, STOCK, IF(DALDARA == 5 & A4 == 1 & closeDn, STOCK, IF(DALDARA == 6 & A5 == 1 & closeDn, STOCK, IF(DALDARA == 7 & A6 == 1 & closeDn, STOCK, IF(DALDARA == 8 & A7 == 1 & closeDn, STOCK, IF(DALDARA == 9 & A8 == 1 & closeDn, STOCK, IF(DALDARA == 10 & A9 == 1 & closeDn, STOCK, IF(DALDARA == 11 & A10 == 1 & closeDn, STOCK, IF(DALDARA == 12 & A11 == 1 & closeDn, STOCK, IF(DALDARA == 13 & A12 == 1 & closeDn, STOCK, IF(DALDARA == 14 & A13 == 1 & closeDn, STOCK, IF(DALDARA == 15 & A14 == 1 & closeDn, STOCK, IF(DALDARA == 16 & A15 == 1 & closeDn, STOCK, IF(DALDARA == 17 & A16 == 1 & closeDn, STOCK, IF(DALDARA == 18 & A17 == 1 & closeDn, STOCK, IF(DALDARA == 19 & A18 == 1 & closeDn, STOCK, IF(DALDARA == 20 & A19 == 1 & closeDn, STOCK, IF(DALDARA == 21 & A20 == 1 & closeDn, STOCK, NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours against the DD/DD1 pair. A close below the lower of the two is red, a
            // close at or above the higher is blue, and a close between them (or on PLmn) is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & closeup, STOCK, NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & closeDn, STOCK, NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & closeup, STOCK, NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & closeDn, STOCK, NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // AA9 and AA10 cover the middle zone. When DD equals DD1, PLmn equals PLmx and no
            // close can satisfy both bounds, so on those bars the colour is only red or blue.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & closeup, STOCK, NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & closeDn, STOCK, NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three zones, built from Tenkan and Kijun instead of the pivot
            // pair.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & closeup, STOCK, NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & closeDn, STOCK, NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // The upper zone includes a close exactly on MxTK, and the lower zone excludes a close
            // exactly on MnTK, so the three zones meet without gaps or overlap.
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & closeup, STOCK, NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & closeDn, STOCK, NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When Tenkan equals Kijun, MnTK equals MxTK and this middle zone is empty, just as
            // for the pivot pair.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & closeup, STOCK, NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & closeDn, STOCK, NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
            // Only the series in this array are handed back. Helper series such as the flags, the
            // Min/Max pairs and closeup/closeDn exist only to feed the tests above. For any single
            // DALDARA, at most one AA series holds a value on a given bar.
            return new FormulaPackage(new FormulaData[] { BBMID, 
                BBHL1, BBLL1, BBHL2, BBLL2, 
                TENKAN, KIJUN, CHIKOU, SenkouA, SenkouB, 
                CloudMDUp, CloudMDDn, CloudUp, CloudDn, CloudUpTK, CloudDnTK, 
                DD, DD1, WD, CloudUpP, CloudDnP, 
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }
        public override string LongName => @"Clouds";
        public override string Description => @"";
    }
}
