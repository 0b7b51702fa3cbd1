/*
 * Builds a chart overlay from price bars in a single pass of series expressions. It draws two
 * pairs of bands around a lagged typical-price average, an Ichimoku-style set (Tenkan, Kijun,
 * optional Chikou, two Senkou lines) with shaded regions, and a short lagged typical-price pair
 * with its own fill. It can also recolour bars by one of four rules, picked by DALDARA; one rule
 * ranks three weighted averages of median price. The constructor registers the parameters, and Run
 * builds every series from the data provider and returns the drawn ones as one FormulaPackage.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;

    [UserCategory("HK")]
    public class DALDARA_HK_Profitunity_3_MA_Rank_w_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these as plain numbers: BBN is the band length, TENKANPERIOD and KIJUNPERIOD
        /// are the Ichimoku lengths, CHIKOU_PLT switches Chikou on when nonzero, PZ1 and PZ2 are
        /// band width multipliers, and DALDARA selects the recolouring rule.
        /// </summary>
        public double BBN, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, PZ1, PZ2, DALDARA;
        
        public DALDARA_HK_Profitunity_3_MA_Rank_w_IC_BB60_PL_Dots() 
        {
            // Seven parameters are registered, one per public field, with names that match the
            // fields apart from case.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.LIST);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.LIST);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.LIST);
            AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.LIST);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.LIST);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.LIST);
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.LIST);
        }
        
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before any series is built, because H, L, C, CLOSE, STOCK and the series
            // functions below draw their bars from this provider.
            DataProvider = DP;

            // Mid line: BBN-bar average of typical price (H+L+C)/3, taken from the previous bar by
            // REF(...,1), so the current bar's own price does not move it.
            FormulaData BBMidB = REF(MA((H + L + C) / 3, BBN), 1);
            BBMidB.Name = "MID";
            BBMidB.SetAttrs("Width3,ColorBlue");
            
            // Bands use the population standard deviation of the close, not of typical price,
            // around the lagged mid; with mid 100, STDP 2, PZ1 1 and PZ2 2 the lines are HL 102,
            // LL 98, HL2 104 and LL2 96.
            FormulaData BBHL = BBMidB + PZ1 * STDP(CLOSE, BBN);
            BBHL.Name = "HL";
            BBHL.SetAttrs("Width2,ColorBlack");
            
            FormulaData BBLL = BBMidB - PZ1 * STDP(CLOSE, BBN);
            BBLL.Name = "LL";
            BBLL.SetAttrs("Width2,ColorBlack");
            
            FormulaData BBHL2 = BBMidB + PZ2 * STDP(CLOSE, BBN);
            BBHL2.Name = "HL2";
            BBHL2.SetAttrs("Width2,ColorBlack");
            
            FormulaData BBLL2 = BBMidB - PZ2 * STDP(CLOSE, BBN);
            BBLL2.Name = "LL2";
            BBLL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(BBMidB, false);
            SETTEXTVISIBLE(BBHL, false);
            SETTEXTVISIBLE(BBLL, false);
            SETTEXTVISIBLE(BBHL2, false);
            SETTEXTVISIBLE(BBLL2, false);

            // Midpoint of the highest high and lowest low over the period; with HHV 110 and LLV
            // 100 over 9 bars, Tenkan is 105. Kijun repeats this over KIJUNPERIOD.
            FormulaData TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");
            
            FormulaData BASE = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            BASE.Name = "Kijun";
            BASE.SetAttrs("ColorMagenta");

            // A negative REF offset reads the close KIJUNPERIOD bars later, so the line is blank
            // on the last KIJUNPERIOD bars; when Chikou_Plt is 0 every value is NaN and nothing
            // draws.
            FormulaData CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            CHIKOU.Name = "Chikou";
            CHIKOU.SetAttrs("ColorBlack");

            // Per-bar lower and upper of Tenkan and Kijun; the fills and the DALDARA 4 rule use
            // these to treat the pair as a band.
            FormulaData Minu = MIN(new FormulaData[]{TENKAN, BASE});
            Minu.Name = "MnTK";
            
            FormulaData Maxi = MAX(new FormulaData[]{TENKAN, BASE});
            Maxi.Name = "MxTK";

            FormulaData TKBlue = TENKAN >= BASE;
            TKBlue.Name = "BLTK";
            
            FormulaData TKRed = TENKAN < BASE;
            TKRed.Name = "BRTK";

            // Average of Tenkan and Kijun, read from KIJUNPERIOD bars earlier, so each bar shows
            // the value computed that many bars before.
            FormulaData SENKOUA = REF((TENKAN + BASE) / 2, KIJUNPERIOD);
            SENKOUA.Name = "SenkouA";
            SENKOUA.SetAttrs("colorBlue");
            
            // Midpoint of the high/low range over twice the Kijun length (52 bars when it is 26),
            // lagged by KIJUNPERIOD like Senkou A.
            FormulaData SENKOUB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SENKOUB.Name = "SenkouB";
            SENKOUB.SetAttrs("Colorred");
            
            FormulaData SenkouMin2 = MIN(new FormulaData[]{SENKOUA, SENKOUB});
            SenkouMin2.Name = "MnSAB";
            
            FormulaData SenkouMAX2 = MAX(new FormulaData[]{SENKOUA, SENKOUB});
            SenkouMAX2.Name = "MxSAB";
            
            FormulaData SenkouBlue = SENKOUA >= SENKOUB;
            SenkouBlue.Name = "BLSAB";
            
            FormulaData SenkouRed = SENKOUA < SENKOUB;
            SenkouRed.Name = "BRSAB";

            // Shades the gap when the lower of Tenkan/Kijun is above the upper Senkou line, and
            // the next fill does the same when their upper one is below the lower Senkou line;
            // bars that overlap the cloud get neither.
            FormulaData ssf = FILLRGN(Minu > SenkouMAX2, Minu, SenkouMAX2);
            ssf.SetAttrs("Brush#307FFF00");
            
            FormulaData ssf2 = FILLRGN(Maxi < SenkouMin2, Maxi, SenkouMin2);
            ssf2.SetAttrs("Brush#30F4A460");
            
            // These two fills colour the cloud by which Senkou line is on top; when the two are
            // equal neither condition holds and the bar is left unshaded.
            FormulaData sssf5 = FILLRGN(SENKOUA > SENKOUB, SENKOUA, SENKOUB);
            sssf5.SetAttrs("Brush#300000FF");
            
            FormulaData sssf6 = FILLRGN(SENKOUB > SENKOUA, SENKOUA, SENKOUB);
            sssf6.SetAttrs("Brush#30FF0000");
            
            
            // Same split for the gap between Tenkan and Kijun, with one brush for Tenkan above and
            // another for Kijun above.
            FormulaData TImport = FILLRGN(TENKAN > BASE, TENKAN, BASE);
            TImport.SetAttrs("Brush#3500FFFF");
            
            FormulaData TImport2 = FILLRGN(BASE > TENKAN, TENKAN, BASE);
            TImport2.SetAttrs("Brush#30FF00FF");
            
            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(BASE, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SENKOUA, false);
            SETTEXTVISIBLE(SENKOUB, false);
            
            // DD is a 3-bar typical-price average from the previous bar, and DD1 is DD one more
            // bar back, so the pair shows the short average's last step.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            
            // Series named WD: a 15-bar typical-price average, also lagged one bar; it is drawn
            // but no rule uses it.
            FormulaData PL = REF(MA((H + L + C) / 3, 15), 1);
            PL.Name = "WD";
            PL.SetAttrs("Width3,ColorRed");

            // Upper and lower of the DD pair; the DALDARA 3 rule tests the close against these.
            FormulaData PLMAX = MAX(new FormulaData[]{DD, DD1});
            PLMAX.Name = "PLmx";
            
            FormulaData PLMIN = MIN(new FormulaData[]{DD, DD1});
            PLMIN.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(PL, false);

            // Fill between DD and DD1 by direction, one brush for rising and one for falling; when
            // DD equals DD1 neither applies.
            FormulaData PLFILLUP = FILLRGN(DD > DD1, DD, DD1);
            PLFILLUP.SetAttrs("Brush#5000FF00");
            
            FormulaData PLFILLDN = FILLRGN(DD < DD1, DD, DD1);
            PLFILLDN.SetAttrs("Brush#80008000");

            // Weighted moving averages of median price (H+L)/2 over 5, 13 and 34 bars, fast to
            // slow.
            FormulaData A1 = WMA((H + L) / 2, 5);
            A1.Name = "A1";
            A1.SetAttrs("ColorGreen");
            
            FormulaData A2 = WMA((H + L) / 2, 13);
            A2.Name = "A2";
            A2.SetAttrs("ColorRed");
            
            FormulaData A3 = WMA((H + L) / 2, 34);
            A3.Name = "A3";
            A3.SetAttrs("ColorBlue");

            // The four rank series together cover the six strict orders of A1, A2, A3 exactly once
            // each: fast>mid>slow scores 2, slow>mid>fast scores -2, and the other four orders
            // score 1 or -1.
            FormulaData P2 = IF((A1 > A2) & (A2 > A3), 2, 0);
            P2.Name = "P2";
            
            // In C# & binds tighter than |, so each line reads as (first pair) OR (second pair).
            FormulaData P1 = IF((A1 > A3) & (A3 > A2) | (A2 > A1) & (A1 > A3), 1, 0);
            P1.Name = "P1";
            
            FormulaData M1 = IF((A2 > A3) & (A3 > A1) | (A3 > A1) & (A1 > A2), -1, 0);
            M1.Name = "M1";
            
            FormulaData M2 = IF((A3 > A2) & (A2 > A1), -2, 0);
            M2.Name = "M2";
            
            // Because only one rank can be nonzero, Total is 2, 1, -1 or -2; when any two averages
            // are equal every strict chain fails and Total is 0. Example: A1 12, A2 10, A3 11
            // gives P1 = 1, so Total is 1.
            FormulaData TMANK = P2 + P1 + M2 + M1;
            TMANK.Name = "Total";
            TMANK.SetAttrs("ColorBlack");

            // A close equal to the previous close counts as up, so closeUp and closeDn never hold
            // on the same bar.
            FormulaData closeUp = CLOSE >= REF(CLOSE, 1);
            closeUp.Name = "Closeup";
            
            FormulaData closeDn = CLOSE < REF(CLOSE, 1);
            closeDn.Name = "CloseDn";

            // DALDARA selects one colouring rule: 1 is the sign of Total, 2 is the rank strength, 3 is
            // the close against the DD pair, and 4 is the close against the Tenkan/Kijun band. Any
            // other value leaves every AA series NaN, so no bars are recoloured. Within a rule, an
            // up close draws a white body and a down close a filled one.
            FormulaData AA1 = IF((DALDARA == 1) & (TMANK < 0) & closeUp, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
            FormulaData AA2 = IF((DALDARA == 1) & (TMANK < 0) & closeDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
            FormulaData AA3 = IF((DALDARA == 1) & (TMANK > 0) & closeUp, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            FormulaData AA4 = IF((DALDARA == 1) & (TMANK > 0) & closeDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Rule 2 gives each rank value its own colour: dark red for -2, dark green for 2, red
            // for -1, lime for 1.
            FormulaData AA5 = IF((DALDARA == 2) & (M2 == -2) & closeUp, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,ColorDarkRed");
            
            FormulaData AA6 = IF((DALDARA == 2) & (M2 == -2) & closeDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,ColorDarkRed");
            
            FormulaData AA7 = IF((DALDARA == 2) & (P2 == 2) & closeUp, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,ColorDarkGreen");
            
            FormulaData AA8 = IF((DALDARA == 2) & (P2 == 2) & closeDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,ColorDarkGreen");

            FormulaData AA9 = IF((DALDARA == 2) & (M1 == -1) & closeUp, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,ColorRed");
            
            FormulaData AA10 = IF((DALDARA == 2) & (M1 == -1) & closeDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,ColorRed");
            
            FormulaData AA11 = IF((DALDARA == 2) & (P1 == 1) & closeUp, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,Colorlime");
            
            FormulaData AA12 = IF((DALDARA == 2) & (P1 == 1) & closeDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHlime,Colorlime");

            // Relational operators bind tighter than &, so this reads as (DALDARA == 3) & (CLOSE <
            // PLMIN) & closeUp without extra parentheses.
            FormulaData AA13 = IF((DALDARA == 3) & CLOSE < PLMIN & closeUp, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
            FormulaData AA14 = IF((DALDARA == 3) & CLOSE < PLMIN & closeDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
            // Since PLMIN never exceeds PLMAX, the three rule-3 zones don't overlap. With PLMIN
            // 100 and PLMAX 102, a close of 99 is red, 101 gold and 102 blue; when DD equals DD1
            // the gold zone is empty.
            FormulaData AA15 = IF((DALDARA == 3) & CLOSE >= PLMAX & closeUp, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            FormulaData AA16 = IF((DALDARA == 3) & CLOSE >= PLMAX & closeDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            // The middle zone uses >= on the lower line and a strict < on the upper one.
            FormulaData AA17 = IF((DALDARA == 3) & (CLOSE >= PLMIN) & (CLOSE < PLMAX) & closeUp, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData AA18 = IF((DALDARA == 3) & (CLOSE >= PLMIN) & (CLOSE < PLMAX) & closeDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Rule 4 repeats the three zones of rule 3, but uses the lower and upper of Tenkan and
            // Kijun as the edges.
            FormulaData AA19 = IF((DALDARA == 4) & CLOSE < Minu & closeUp, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
            FormulaData AA20 = IF((DALDARA == 4) & CLOSE < Minu & closeDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
            FormulaData AA21 = IF((DALDARA == 4) & CLOSE >= Maxi & closeUp, STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            FormulaData AA22 = IF((DALDARA == 4) & CLOSE >= Maxi & closeDn, STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            FormulaData AA23 = IF((DALDARA == 4) & (CLOSE >= Minu) & (CLOSE < Maxi) & closeUp, STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData AA24 = IF((DALDARA == 4) & (CLOSE >= Minu) & (CLOSE < Maxi) & closeDn, STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text display is switched off for each recolouring series, as it was for the lines
            // above.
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
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);
            
            // Only the listed series are returned; Minu, Maxi, Total, the rank parts, the close
            // tests and the Senkou min/max only feed other calculations and are not drawn
            // themselves.
            return new FormulaPackage(new FormulaData[]{
                BBMidB, BBHL, BBLL, BBHL2, BBLL2,
                TENKAN, BASE, CHIKOU, SENKOUA, SENKOUB,
                ssf, ssf2, sssf5, sssf6, TImport, TImport2,
                DD, DD1, PL, PLFILLUP, PLFILLDN,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12,
                AA13, AA14, AA15, AA16, AA17, AA18,
                AA19, AA20, AA21, AA22, AA23, AA24
            }, "");
        }

        /// <summary>
        /// Display name shown for this formula; the description is left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
