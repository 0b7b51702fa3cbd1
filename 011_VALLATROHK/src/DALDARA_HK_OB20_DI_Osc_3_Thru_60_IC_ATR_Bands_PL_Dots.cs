/*
 * Builds one chart indicator from the high, low and close: Ichimoku lines with shaded clouds,
 * eight ATR bands around a smoothed typical price, two short price lines, and price bars
 * recoloured by a chosen rule. The constructor registers seven parameters that match the public
 * fields, and Run reads those fields to build each series. Run returns the drawable series in one
 * FormulaPackage. The DALDARA parameter picks the bar-colouring rule: a score from twenty DI
 * oscillators, one member of that score, the price-line envelope, or the Tenkan/Kijun envelope.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_DI_Osc_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase {
        /// <summary>
        /// Public parameter fields, one per AddParam call in the constructor; Run reads them as
        /// plain doubles, including DALDARA, which is compared with whole numbers to pick a
        /// colouring mode.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;

        /// <summary>
        /// Each AddParam passes a name, a default, a minimum and a maximum as strings, so DALDARA
        /// defaults to 2 within 0 to 23 and Chikou_Plt is a 0 or 1 switch.
        /// </summary>
        public DALDARA_HK_OB20_DI_Osc_3_Thru_60_IC_ATR_Bands_PL_Dots() {
            AddParam("BBN", "60", "10", "100");
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "1");
            AddParam("DALDARA", "2", "0", "23");
        }

        /// <summary>
        /// Builds every series in one pass from the provider and returns the drawable subset;
        /// intermediate series such as MID, Total and the DI oscillators feed later steps but are
        /// not in the returned array.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Stored before any series is built, so every expression below is evaluated after the
            // provider has been set.
            DataProvider = DP;

            // Ichimoku Clouds
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = ("MID");
            MID.SetAttrs("Width3,ColorBlue");
            // MID is a BBN-bar average of the typical price (H+L+C)/3 taken from the previous bar,
            // and Base averages that again over 60 bars, so with the default BBN of 60 the band
            // centre is smoothed twice.
            var Base = MA(MID, 60);
            Base.Name = ("Base");
            // The ATR series held in A1 is given the display name "A", while the score member A1_0
            // further down carries the name "A1"; look up series by variable, not by display name.
            // TR averages this 10-bar ATR over 60 bars to set the band width.
            var A1 = (1) * ATR(10);
            A1.Name = ("A");
            var TR = MA(A1, 60);
            TR.Name = ("TR");
            // The bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. With Base
            // 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB4 is 86.3.
            var UB4 = Base + (6.850) * TR;
            UB4.Name = ("UB4");
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            var UB3 = Base + (4.250) * TR;
            UB3.Name = ("UB3");
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            var UB2 = Base + (2.618) * TR;
            UB2.Name = ("UB2");
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            var UB1 = Base + (1.618) * TR;
            UB1.Name = ("UB1");
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Cen is a clone of Base rather than Base itself, so setting its name and attributes
            // does not change Base, which the bands above were built from.
            var Cen = Base.Clone();
            Cen.Name = ("Cen");
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            var LB1 = Base - (1.618) * TR;
            LB1.Name = ("LB1");
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            var LB2 = Base - (2.618) * TR;
            LB2.Name = ("LB2");
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            var LB3 = Base - (4.250) * TR;
            LB3.Name = ("LB3");
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            var LB4 = Base - (6.850) * TR;
            LB4.Name = ("LB4");
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            // Tenkan is the midpoint of the highest high and lowest low over TenkanPeriod bars; a
            // 9-bar high of 110 and low of 100 gives 105. Kijun applies the same rule over
            // KijunPeriod.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = ("Tenkan");
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = ("Kijun");
            Kijun.SetAttrs("ColorMagenta");
            // With the default Chikou_Plt of 0, Chikou is NaN on every bar and draws nothing; set
            // to 1, it is the close shifted by minus KijunPeriod, the opposite direction from the
            // positive shifts used for the Senkou spans.
            var Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = ("Chikou");
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; Cloud1,
            // Cloud2 and colouring mode 23 compare against this envelope.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = ("MnTK");
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = ("MxTK");
            var BLTK = (Tenkan >= Kijun);
            BLTK.Name = ("BLTK");
            var BRTK = (Tenkan < Kijun);
            BRTK.Name = ("BRTK");
            // SenkouA takes the Tenkan/Kijun midpoint from KijunPeriod bars earlier, so the first
            // KijunPeriod bars have no value.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = ("SenkouA");
            SenkouA.SetAttrs("colorBlue");
            // SenkouB uses a window twice KijunPeriod long (52 bars with the default 26) and then
            // the same KijunPeriod shift as SenkouA.
            var SenkouB = REF((HHV(H, (2) * KIJUNPERIOD) + LLV(L, (2) * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = ("SenkouB");
            SenkouB.SetAttrs("Colorred");
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = ("MnSAB");
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = ("MxSAB");
            var BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = ("BLSAB");
            var BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = ("BRSAB");
            // Cloud1 is shaded only where the lower of Tenkan and Kijun is above the higher Senkou
            // span, that is, when both lines clear the whole cloud.
            var Cloud1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            Cloud1.SetAttrs("Brush#307FFF00");
            // Cloud2 is the mirror case: shaded only where the higher of Tenkan and Kijun is below
            // the lower Senkou span.
            var Cloud2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            Cloud2.SetAttrs("Brush#30F4A460");
            // Cloud3 and Cloud4 share the same two boundaries but have opposite conditions, so the
            // span gap takes one colour when SenkouA leads and the other when SenkouB leads; on a
            // tie neither fills, but the gap is zero then anyway.
            var Cloud3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            Cloud3.SetAttrs("Brush#300000FF");
            var Cloud4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            Cloud4.SetAttrs("Brush#30FF0000");
            // Cloud5 and Cloud6 shade the gap between Tenkan and Kijun in two colours chosen by
            // which line is higher, following the same pattern as Cloud3 and Cloud4.
            var Cloud5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            Cloud5.SetAttrs("Brush#3500FFFF");
            var Cloud6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            Cloud6.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // Price Lines
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            // DD is a 3-bar average of the typical price taken from the previous bar, and DD1 is
            // DD one bar further back, so the pair shows the direction of that short average.
            DD.Name = ("DD");
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = ("DD1");
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is built the same way as DD but over 15 bars, giving a slower price line.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = ("WD");
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn form the envelope of DD and DD1 that mode 22 tests the close against.
            // With DD at 101 and DD1 at 99, the envelope runs from 99 to 101.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = ("PLmx");
            var PLmn = MIN(DD, DD1);
            PLmn.Name = ("PLmn");
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // PLRD fills between DD and DD1 while DD is rising and PLFA while it is falling; when
            // they are equal, neither fills.
            var PLRD = FILLRGN(DD > DD1, DD, DD1);
            PLRD.SetAttrs("Brush#5000FF00");
            var PLFA = FILLRGN(DD < DD1, DD, DD1);
            PLFA.SetAttrs("Brush#80008000");

            // Oscillators
            var DIOsc1 = PDI(HIGH, LOW, CLOSE, 3) - MDI(HIGH, LOW, CLOSE, 3);
            // Twenty oscillators, each being +DI minus −DI over periods 3, 6, 9, … up to 60 in
            // steps of 3. DIOsc1 is the 3-period member, and DIOsc20 the 60-period member.
            DIOsc1.Name = ("DIOsc1");
            var DIOsc2 = PDI(HIGH, LOW, CLOSE, 6) - MDI(HIGH, LOW, CLOSE, 6);
            DIOsc2.Name = ("DIOsc2");
            var DIOsc3 = PDI(HIGH, LOW, CLOSE, 9) - MDI(HIGH, LOW, CLOSE, 9);
            DIOsc3.Name = ("DIOsc3");
            var DIOsc4 = PDI(HIGH, LOW, CLOSE, 12) - MDI(HIGH, LOW, CLOSE, 12);
            DIOsc4.Name = ("DIOsc4");
            var DIOsc5 = PDI(HIGH, LOW, CLOSE, 15) - MDI(HIGH, LOW, CLOSE, 15);
            DIOsc5.Name = ("DIOsc5");
            var DIOsc6 = PDI(HIGH, LOW, CLOSE, 18) - MDI(HIGH, LOW, CLOSE, 18);
            DIOsc6.Name = ("DIOsc6");
            var DIOsc7 = PDI(HIGH, LOW, CLOSE, 21) - MDI(HIGH, LOW, CLOSE, 21);
            DIOsc7.Name = ("DIOsc7");
            var DIOsc8 = PDI(HIGH, LOW, CLOSE, 24) - MDI(HIGH, LOW, CLOSE, 24);
            DIOsc8.Name = ("DIOsc8");
            var DIOsc9 = PDI(HIGH, LOW, CLOSE, 27) - MDI(HIGH, LOW, CLOSE, 27);
            DIOsc9.Name = ("DIOsc9");
            var DIOsc10 = PDI(HIGH, LOW, CLOSE, 30) - MDI(HIGH, LOW, CLOSE, 30);
            DIOsc10.Name = ("DIOsc10");
            var DIOsc11 = PDI(HIGH, LOW, CLOSE, 33) - MDI(HIGH, LOW, CLOSE, 33);
            DIOsc11.Name = ("DIOsc11");
            var DIOsc12 = PDI(HIGH, LOW, CLOSE, 36) - MDI(HIGH, LOW, CLOSE, 36);
            DIOsc12.Name = ("DIOsc12");
            var DIOsc13 = PDI(HIGH, LOW, CLOSE, 39) - MDI(HIGH, LOW, CLOSE, 39);
            DIOsc13.Name = ("DIOsc13");
            var DIOsc14 = PDI(HIGH, LOW, CLOSE, 42) - MDI(HIGH, LOW, CLOSE, 42);
            DIOsc14.Name = ("DIOsc14");
            var DIOsc15 = PDI(HIGH, LOW, CLOSE, 45) - MDI(HIGH, LOW, CLOSE, 45);
            DIOsc15.Name = ("DIOsc15");
            var DIOsc16 = PDI(HIGH, LOW, CLOSE, 48) - MDI(HIGH, LOW, CLOSE, 48);
            DIOsc16.Name = ("DIOsc16");
            var DIOsc17 = PDI(HIGH, LOW, CLOSE, 51) - MDI(HIGH, LOW, CLOSE, 51);
            DIOsc17.Name = ("DIOsc17");
            var DIOsc18 = PDI(HIGH, LOW, CLOSE, 54) - MDI(HIGH, LOW, CLOSE, 54);
            DIOsc18.Name = ("DIOsc18");
            var DIOsc19 = PDI(HIGH, LOW, CLOSE, 57) - MDI(HIGH, LOW, CLOSE, 57);
            DIOsc19.Name = ("DIOsc19");
            var DIOsc20 = PDI(HIGH, LOW, CLOSE, 60) - MDI(HIGH, LOW, CLOSE, 60);
            DIOsc20.Name = ("DIOsc20");

            // Ribbon Score
            var A1_0 = IF((DIOsc1 >= 0), 1, 0);
            // Each member maps its oscillator to 1 when it is zero or positive and to 0 otherwise,
            // so an exact tie between +DI and −DI counts as a 1.
            A1_0.Name = ("A1");
            var A2 = IF((DIOsc2 >= 0), 1, 0);
            A2.Name = ("A2");
            var A3 = IF((DIOsc3 >= 0), 1, 0);
            A3.Name = ("A3");
            var A4 = IF((DIOsc4 >= 0), 1, 0);
            A4.Name = ("A4");
            var A5 = IF((DIOsc5 >= 0), 1, 0);
            A5.Name = ("A5");
            var A6 = IF((DIOsc6 >= 0), 1, 0);
            A6.Name = ("A6");
            var A7 = IF((DIOsc7 >= 0), 1, 0);
            A7.Name = ("A7");
            var A8 = IF((DIOsc8 >= 0), 1, 0);
            A8.Name = ("A8");
            var A9 = IF((DIOsc9 >= 0), 1, 0);
            A9.Name = ("A9");
            var A10 = IF((DIOsc10 >= 0), 1, 0);
            A10.Name = ("A10");
            var A11 = IF((DIOsc11 >= 0), 1, 0);
            A11.Name = ("A11");
            var A12 = IF((DIOsc12 >= 0), 1, 0);
            A12.Name = ("A12");
            var A13 = IF((DIOsc13 >= 0), 1, 0);
            A13.Name = ("A13");
            var A14 = IF((DIOsc14 >= 0), 1, 0);
            A14.Name = ("A14");
            var A15 = IF((DIOsc15 >= 0), 1, 0);
            A15.Name = ("A15");
            var A16 = IF((DIOsc16 >= 0), 1, 0);
            A16.Name = ("A16");
            var A17 = IF((DIOsc17 >= 0), 1, 0);
            A17.Name = ("A17");
            var A18 = IF((DIOsc18 >= 0), 1, 0);
            A18.Name = ("A18");
            var A19 = IF((DIOsc19 >= 0), 1, 0);
            A19.Name = ("A19");
            var A20 = IF((DIOsc20 >= 0), 1, 0);
            A20.Name = ("A20");
            // Total counts the members scoring 1 and runs from 0 to 20; if the twelve shortest
            // periods are non-negative and the eight longest negative, Total is 12. Mode 1
            // compares it with the previous bar's Total.
            var Total = A1_0 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = ("Total");
            Total.SetAttrs("Width3,ColorBlack");
            // TotalA is the 5-bar moving average of the score.
            var TotalA = MA(Total, 5);
            TotalA.Name = ("TotalA");
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn are exact complements, with an unchanged close counted as up, so
            // each bar passing a colouring test appears in exactly one of the hollow or filled
            // series of its colour.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = ("Closeup");
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = ("CloseDn");
            // AA1..AA4 each pick one mode from DALDARA and return STOCK, so price bars are drawn, only
            // on the bars where that mode's condition holds; every other bar gets NaN and draws
            // nothing. DALDARA 1 compares the ribbon score with the previous bar's score, and DALDARA 2
            // through 21 test the single ribbon member A(DALDARA-1). With the default DALDARA of 2, only
            // the 3-period member A1_0 decides the colour. An DALDARA of 0, or any value above 23,
            // matches no branch in any of the AA series, so no bars are recoloured.
            var AA1 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1_0 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = ("AA1");
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 repeats every condition of AA1 with CloseDn in place of Closeup, so red-side
            // bars that closed down draw with a dark red fill instead of a white one.
            var AA2 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1_0 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = ("AA2");
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // DALDARA 1 here uses >=, the exact complement of the < in AA1 and AA2. A bar whose score
            // is unchanged therefore falls on the blue side; changing either comparison would
            // leave some bars uncoloured or coloured twice.
            var AA3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1_0 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = ("AA3");
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA4 is the CloseDn counterpart of AA3, giving a blue fill where AA3 draws a white
            // one; AA1 through AA4 between them cover every bar in modes 1 to 21.
            var AA4 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1_0 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = ("AA4");
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 puts each bar in one of three bands against the price-line envelope. With
            // PLmn 99 and PLmx 101, a close of 98 is red, 100 is gold and 101 is blue.
            var AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = ("AA5");
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = ("AA6");
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // The >= makes a close exactly on PLmx blue. When DD equals DD1, PLmn equals PLmx and
            // the gold range is empty, so every bar is either red or blue.
            var AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = ("AA7");
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = ("AA8");
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // , while the red test uses < PLmn and the blue test uses >= PLmx. A close exactly on
            // PLmn, below PLmx, is gold. The same holds for MnTK and MxTK in AA11..AA16.
            var AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = ("AA9");
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = ("AA10");
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 follows the same three-band rule as mode 22, but uses MnTK and MxTK, so the
            // bar colour shows where the close sits relative to Tenkan and Kijun.
            var AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = ("AA11");
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = ("AA12");
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = ("AA13");
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = ("AA14");
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = ("AA15");
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = ("AA16");
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value text of all sixteen bar-colouring series; on any bar at most one of
            // them holds a value, and the rest are NaN.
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

            // The array order sets the order of the returned series: bands first, then Ichimoku
            // lines and clouds, the price lines and their fills, and the sixteen bar-colouring
            // series last.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Cloud1, Cloud2, Cloud3, Cloud4, Cloud5, Cloud6, DD, DD1, WD, PLRD, PLFA, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 });
        }

        /// <summary>
        /// Returns "Clouds" as the indicator's long name; Description returns an empty string.
        /// </summary>
        public override string LongName { get { return ("Clouds"); } }
        public override string Description { get { return (""); } }
    }
}
