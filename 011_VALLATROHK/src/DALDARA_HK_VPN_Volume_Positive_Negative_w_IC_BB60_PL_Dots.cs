/*
 * Draws a price indicator made of several layers: bands around a shifted average of the typical
 * price, Ichimoku-style lines with their filled clouds, a zone between two short averages, and a
 * volume balance line that drives bar colouring. The constructor registers parameters whose names
 * match the public fields, and Run reads those fields to build every series. Run computes the
 * lines first, then the volume measures, then twenty AA series. DALDARA lets only the AA group of
 * one rule produce values. The series are returned in one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;



namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class DALDARA_HK_VPN_Volume_Positive_Negative_w_IC_BB60_PL_Dots : FormulaBase {
        /// <summary>
        /// Lookback for both the band midline average and the close standard deviation.
        /// </summary>
        public double BBN;
        public double TENKANPERIOD;
        /// <summary>
        /// Kijun window, and also the forward shift applied to both Senkou lines and the backward
        /// shift of Chikou; twice this value is the Senkou B window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero makes Chikou entirely NaN; any other value shows it.
        /// </summary>
        public double CHIKOU_PLT;
        public double P1;
        public double P2;
        /// <summary>
        /// One window shared by the ATR threshold, the volume sums and the volume average.
        /// </summary>
        public double PDS;
        /// <summary>
        /// EMA length for the VPN signal line.
        /// </summary>
        public double APDS;
        public double DALDARA;

        public DALDARA_HK_VPN_Volume_Positive_Negative_w_IC_BB60_PL_Dots() {
            //Parameter name, default value, minimum value, maximum value

            AddParam("BBN", "60", "10", "100");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "100");
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            AddParam("Pds", "30", "5", "100");
            AddParam("APds", "3", "0", "100");
            // DALDARA picks the bar-colouring rule, 1 to 4. Because the checks use ==, any other
            // value, including 0 or a fraction, leaves every AA series empty.
            AddParam("DALDARA", "1", "0", "4");

        }

        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned before any price series is used, so that H, L, C, VOLUME and the rest below
            // come from DP.
            DataProvider = DP;

            // Typical price averaged over BBN bars, then shifted back one bar so each midline
            // value comes only from earlier bars. With BBN 60, bar 100 shows the mean of bars 40
            // to 99.
            FormulaData MID = REF(MA((H + L + C) / 3.0, BBN), 1); MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");


            // The deviation is taken on the unshifted close, while MID is shifted. With MID 100, a
            // deviation of 2 and P1 1, HL is 102 and LL is 98; with P2 2, HL2 and LL2 are 104 and
            // 96.
            FormulaData HL = MID + (P1 * STDP(CLOSE, BBN)); HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - (P1 * STDP(CLOSE, BBN)); LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            FormulaData HL2 = MID + (P2 * STDP(CLOSE, BBN)); HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - (P2 * STDP(CLOSE, BBN)); LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Midpoint of the highest high and the lowest low over the window. A high of 110 and a
            // low of 90 give 100.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // CHIKOU_PLT == 0 is a constant, so IF picks the whole series. The negative shift
            // shows, on each bar, the close from KIJUNPERIOD bars later, and no such close exists
            // for the last KIJUNPERIOD bars.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // The lower and upper of Tenkan and Kijun, used by clouds A1 and A2 and by the DALDARA
            // 4 rule.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";

            // Shifting by KIJUNPERIOD shows on each bar the midpoint from that many bars earlier.
            // With the default of 26, bar 126 shows bar 100's value.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Uses a window of 2 * KIJUNPERIOD (52 by default) with the same shift as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";


            //->Cloud
            FormulaData A1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            // A1 above fills between the Tenkan/Kijun pair and the Senkou span only where both
            // lines sit above the whole span.
            A1.SetAttrs("Brush#307FFF00");
            // The mirror case: both Tenkan and Kijun lie below the whole Senkou span.
            FormulaData A2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            A2.SetAttrs("Brush#30F4A460");
            FormulaData A3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            A3.SetAttrs("Brush#300000FF");
            // A3 and A4 take the same pair, and only the condition decides which brush fills a
            // bar. Equal values fill with neither.
            FormulaData A4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            A4.SetAttrs("Brush#30FF0000");
            FormulaData A5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            A5.SetAttrs("Brush#3500FFFF");
            // Tenkan/Kijun fill is split by which line is higher, in the same way as A3 and A4.
            FormulaData A6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            A6.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // A 3-bar typical-price average shifted back one bar. DD1 shifts it once more and WD
            // uses 15 bars.
            FormulaData DD = REF(MA((H + L + C) / 3.0, 3), 1); DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3.0, 15), 1); WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            //->PL
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            // PLmx and PLmn bound the zone between the 3-bar average and its value one bar
            // earlier, and DALDARA 3 compares close against this zone.
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Fills between DD and its previous value, with the brush chosen by direction. Bars
            // where DD equals DD1 get no fill.
            FormulaData B1 = FILLRGN(DD > DD1, DD, DD1);
            B1.SetAttrs("Brush#5000FF00");
            FormulaData B2 = FILLRGN(DD < DD1, DD, DD1);
            B2.SetAttrs("Brush#80008000");

            // Unshifted typical price, compared bar to bar to classify volume.
            FormulaData Apr = (HIGH + LOW + CLOSE) / 3.0; Apr.Name = "Apr";
            //->Volume
            FormulaData At = ATR(PDS) * 0.1; At.Name = "At";
            // Volume counts as up only if Apr rose at least At. With At 1, a move from 100 to
            // 101.5 counts, while 100 to 100.5 counts in neither series.
            FormulaData Vpd = IF(Apr >= REF(Apr, 1) + At, VOLUME, 0); Vpd.Name = "Vpd";
            FormulaData VNd = IF(Apr <= REF(Apr, 1) - At, VOLUME, 0); VNd.Name = "VNd";

            // Rolling totals of up and down volume over the same PDS window.
            FormulaData VP = SUM(Vpd, PDS); VP.Name = "VP";
            FormulaData VN = SUM(VNd, PDS); VN.Name = "VN";

            // MA(VOLUME, PDS) * PDS equals the total volume over the window, so this is net
            // directional volume as a percentage of all volume, within -100 to 100. With PDS 30,
            // an average of 1000, VP 9000 and VN 3000, the result is 6000 / 1000 / 30 * 100 = 20.
            FormulaData VPN = ((VP - VN) / MA(VOLUME, PDS) / PDS) * 100; VPN.Name = "VPN";
            VPN.SetAttrs("Width2,Color.Blue");
            FormulaData VPNA = EMA(VPN, APDS); VPNA.Name = "VPNA";
            VPNA.SetAttrs("Width2,Color.Red");
            // An unchanged close counts as up, so Closeup and CloseDn never both hold on a bar.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";



            // The cast turns the constant DALDARA test into a series so it can be combined with &.
            // Each AA series shows the bar where its rule holds and NaN elsewhere.
            FormulaData AA1 = IF((FormulaData)(DALDARA == 1) & (VPN < VPNA) & (Closeup), STOCK, (FormulaData)double.NaN); AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // Under DALDARA 1, AA1 to AA4 split bars by VPN against VPNA and by close direction.
            // Red marks VPN below its EMA and blue marks at or above it; up closes use a white
            // brush.
            FormulaData AA2 = IF((FormulaData)(DALDARA == 1) & (VPN < VPNA) & (CloseDn), STOCK, (FormulaData)double.NaN); AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA3 = IF((FormulaData)(DALDARA == 1) & (VPN >= VPNA) & (Closeup), STOCK, (FormulaData)double.NaN); AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF((FormulaData)(DALDARA == 1) & (VPN >= VPNA) & (CloseDn), STOCK, (FormulaData)double.NaN); AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // DALDARA 2 uses the same four-way split but compares VPN against zero instead of its
            // EMA.
            FormulaData AA5 = IF((FormulaData)(DALDARA == 2) & (VPN < 0) & Closeup, STOCK, (FormulaData)double.NaN); AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF((FormulaData)(DALDARA == 2) & (VPN < 0) & CloseDn, STOCK, (FormulaData)double.NaN); AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF((FormulaData)(DALDARA == 2) & (VPN >= 0) & Closeup, STOCK, (FormulaData)double.NaN); AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF((FormulaData)(DALDARA == 2) & (VPN >= 0) & CloseDn, STOCK, (FormulaData)double.NaN); AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Comparisons bind tighter than & in C#, so these conditions need no parentheses. With
            // DD 101 and DD1 99, a close of 98 is red, 100 is gold, and 101 is blue.
            FormulaData AA9 = IF((FormulaData)(DALDARA == 3) & CLOSE < PLmn & Closeup, STOCK, (FormulaData)double.NaN); AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA10 = IF((FormulaData)(DALDARA == 3) & CLOSE < PLmn & CloseDn, STOCK, (FormulaData)double.NaN); AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // A close exactly on PLmx counts as above the zone.
            FormulaData AA11 = IF((FormulaData)(DALDARA == 3) & CLOSE >= PLmx & Closeup, STOCK, (FormulaData)double.NaN); AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


            FormulaData AA12 = IF((FormulaData)(DALDARA == 3) & CLOSE >= PLmx & CloseDn, STOCK, (FormulaData)double.NaN); AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // Gold marks a close inside the zone (or on PLmn), while red and blue mark closes
            // below or above it.
            FormulaData AA13 = IF((FormulaData)(DALDARA == 3) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, (FormulaData)double.NaN); AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA14 = IF((FormulaData)(DALDARA == 3) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, (FormulaData)double.NaN); AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // DALDARA 4 applies the same red, blue and gold scheme using the Tenkan/Kijun span
            // instead.
            FormulaData AA15 = IF((FormulaData)(DALDARA == 4) & (CLOSE < MnTK) & (Closeup), STOCK, (FormulaData)double.NaN); AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


            FormulaData AA16 = IF((FormulaData)(DALDARA == 4) & (CLOSE < MnTK) & (CloseDn), STOCK, (FormulaData)double.NaN); AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // With Tenkan 100 and Kijun 104, a close of 99 is red, 103 is gold, and 104 is blue.
            FormulaData AA17 = IF((FormulaData)(DALDARA == 4) & (CLOSE >= MxTK) & (Closeup), STOCK, (FormulaData)double.NaN); AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA18 = IF((FormulaData)(DALDARA == 4) & (CLOSE >= MxTK) & (CloseDn), STOCK, (FormulaData)double.NaN); AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            FormulaData AA19 = IF((FormulaData)(DALDARA == 4) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (Closeup), STOCK, (FormulaData)double.NaN); AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA20 = IF((FormulaData)(DALDARA == 4) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (CloseDn), STOCK, (FormulaData)double.NaN); AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // Text is turned off for every AA series, matching the earlier lines.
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
            //--------------------------------Defining Returned fields of Formula
            return new FormulaPackage(new FormulaData[]
            {
            
                   MID,
                   HL,
                   LL,
                   HL2,
                   LL2,
                   
                   Tenkan,
                   Kijun,
                   Chikou,
                   SenkouA,
                   SenkouB,

                   A1,
                   A2,
                   A3,
                   A4,
                   A5, 
                   A6,


                   DD, 
                   DD1,
                   WD,
 
                   B1,
                   B2,

                   AA1,
                   AA2,
                   AA3,
                   AA4,
                   AA5, 
                   AA6, 
                   AA7, 
                   AA8, 
                   AA9, 
                   AA10,
                   AA11,
                   AA12,
                   AA13,
                   AA14,
                   AA15, 
                   AA16, 
                   AA17, 
                   AA18, 
                   AA19, 
                   AA20
                




            }, "");

        }

        /// <summary>
        /// Display name reported by the formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Empty description string.
        /// </summary>
        public override string Description
        {
            get
            {
                return  "";
            }
        }

    }
}
