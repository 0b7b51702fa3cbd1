/*
 * Draws a price overlay of shifted typical-price bands, Tenkan/Kijun lines with shifted Senkou
 * cloud lines, a short three-bar ribbon and recoloured price bars. Run turns the values held in
 * the public fields into whole-series FormulaData values, each built from the price series and
 * from series declared earlier in the method, and returns the drawn ones in one FormulaPackage.
 * Twenty Chande-style momentum readings over windows of 4 to 80 bars become up/down flags and a
 * count, Total. DALDARA picks which colouring fills the sixteen bar series AA1 to AA16. The AA
 * series of every other mode stay NaN, so only one set of coloured bars shows.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_CMO_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Lookback in bars for both the MID average and the population standard deviation of CLOSE
        /// that sets the band widths.
        /// </summary>
        public double BBN;

        /// <summary>
        /// Multiplier on that deviation for the inner pair HL/LL.
        /// </summary>
        public double P1;

        /// <summary>
        /// Multiplier on the same deviation for the outer pair HL2/LL2.
        /// </summary>
        public double P2;

        /// <summary>
        /// Window for the Tenkan midpoint.
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Used four ways: as the Kijun window, as half the SenkouB window, as the forward shift of
        /// both Senkou lines and as the backward shift of Chikou, so changing it moves all of them
        /// together.
        /// </summary>
        public double KIJUNPERIOD;

        /// <summary>
        /// Run only checks whether this equals 0: 0 makes Chikou NaN on every bar, and any other
        /// value plots it.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Matched by exact equality against 1 to 23 in the AA series, so a value outside that set,
        /// or a fractional one, leaves every coloured bar NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven inputs whose values Run reads from the fields above; each name here
        /// matches a field name apart from letter case.
        /// </summary>
        public DALDARA_HK_OB20_CMO_4_Thru_80_IC_BB60_PL_Dots()
            : base()
        {
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.INT);
            this.AddParam("P1", "1", ".8", "3", "", FormulaParamType.INT);
            this.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.INT);
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.INT);
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.INT);
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.INT);
            // DALDARA chooses the bar colouring. Mode 1 uses the change in Total, modes 2 to 21 use a
            // single lookback, mode 22 uses the short ribbon and mode 23 uses Tenkan/Kijun. Any
            // other value colours no bars.
            this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.INT);
        }

        #region Formula Implementation
        /// <summary>
        /// Every series is a vector over all bars, so each statement can read only series declared
        /// above it and the declaration order is the dependency order. The flow runs bands, then
        /// Tenkan/Kijun and cloud with their fills, then the short ribbon, then momentum flags, and
        /// last the bar colouring that reads all of them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before H, L, C, CLOSE or STOCK is used below, since those price series are
            // taken from the base class.
            this.DataProvider = DP;

            // Typical price (H+L+C)/3 is averaged over BBN bars and then shifted one bar, so bar t
            // holds the mean of bars t-BBN to t-1 and never includes the current bar; with BBN 60,
            // bar 100 averages bars 40 to 99.
            FormulaData MID = (REF(MA(((((H + L) + C) / 3.0)), BBN), 1.0));
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");


            // The width uses STDP of CLOSE over the BBN bars ending on the current bar, unshifted,
            // unlike the MID centre. With MID 100, STDP 2 and P1 1, HL is 102 and LL is 98.
            FormulaData HL = (MID + P1 * STDP(CLOSE, BBN));
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");


            FormulaData LL = (MID - P1 * STDP(CLOSE, BBN));
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");


            // Same deviation scaled by P2; with the figures above and P2 2, HL2 is 104 and LL2 is
            // 96.
            FormulaData HL2 = (MID + P2 * STDP(CLOSE, BBN));
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");


            FormulaData LL2 = (MID - P2 * STDP(CLOSE, BBN));
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");


            // Text display is switched off for the five band lines; the lines themselves are still
            // returned.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars, the current bar
            // included: a 110 high and a 100 low give 105.
            FormulaData Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");


            // Same midpoint over the longer KIJUNPERIOD window.
            FormulaData Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");


            // CHIKOU_PLT == 0 is one bool for all bars, so the switch is all-or-nothing. The
            // negative REF offset reads ahead: bar t shows the close of bar t+KIJUNPERIOD, drawing
            // each close that many bars to the left.
            FormulaData Chikou = (IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");


            // Lower and upper of the Tenkan/Kijun pair; mode 23 and the P2N1/M2N1 fills read them.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";


            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";


            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";


            // Average of Tenkan and Kijun taken KIJUNPERIOD bars back, so the value computed on
            // bar t-26 (at the default) is drawn on bar t, the usual forward shift of the cloud.
            FormulaData SenkouA = (REF(((Tenkan + Kijun) / 2.0), KIJUNPERIOD));
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");


            // Midpoint over twice the Kijun window (52 bars at the default 26), shifted by the
            // same KIJUNPERIOD as SenkouA.
            FormulaData SenkouB = (REF(((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2.0), KIJUNPERIOD));
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");


            // Bottom and top of the cloud, read only by the P2N1 and M2N1 fills.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";


            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";


            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";


            // Shades between the lower Tenkan/Kijun line and the cloud top only where both lines
            // sit wholly above the cloud.
            FormulaData P2N1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            P2N1.SetAttrs("Brush#307FFF00");


            // Mirror case, shading where both lines sit wholly below the cloud bottom; when the
            // pair overlaps the cloud neither fill shows.
            FormulaData M2N1 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            M2N1.SetAttrs("Brush#30F4A460");


            // P1P2 and M1P2 colour the cloud by which Senkou line is higher; both use strict
            // comparisons, so bars where SenkouA equals SenkouB get neither fill.
            FormulaData P1P2 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            P1P2.SetAttrs("Brush#300000FF");


            FormulaData M1P2 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            M1P2.SetAttrs("Brush#30FF0000");


            // Same split for the gap between Tenkan and Kijun, with equal values left unfilled.
            FormulaData P1P3 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            P1P3.SetAttrs("Brush#3500FFFF");


            FormulaData M1P3 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            M1P3.SetAttrs("Brush#30FF00FF");


            // Text display is switched off for the five cloud-related lines.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // Three-bar average of typical price shifted one bar, so it covers bars t-3 to t-1;
            // DD1 below is this series one bar further back.
            FormulaData DD = (REF(MA(((((H + L) + C) / 3.0)), 3), 1.0));
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");


            FormulaData DD1 = (REF(DD, 1.0));
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");


            // Same shifted average over 15 bars; WD is only drawn and takes no part in the
            // colouring.
            FormulaData WD = (REF(MA(((((H + L) + C) / 3.0)), 15), 1.0));
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");


            // PLmx and PLmn are the upper and lower edges of the DD/DD1 ribbon that mode 22
            // compares the close with.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";


            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";


            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);


            // DDP1 shades the ribbon when DD is above DD1 and DDM1 when it is below; equal values
            // get no fill.
            FormulaData DDP1 = FILLRGN((DD > DD1), DD, DD1);
            DDP1.SetAttrs("Brush#5000FF00");

            FormulaData DDM1 = FILLRGN((DD < DD1), DD, DD1);
            DDM1.SetAttrs("Brush#80008000");

            // cmo
            FormulaData inc = IF((C > REF(C, 1.0)),
                (C - REF(C, 1.0)), 0);
            // inc holds each bar's rise in close and dec below holds its fall, both non-negative.
            // An unchanged close gives 0 to both, so only real moves enter the sums.
            inc.Name = "inc";


            FormulaData dec = IF((REF(C, 1.0) > C), (REF(C, 1.0)
                - C), 0);
            dec.Name = "dec";


            // Gains and losses are summed over the last 4 bars, the current one included.
            FormulaData sumInc1 = SUM(inc, 4);
            sumInc1.Name = "sumInc1";


            FormulaData sumDec1 = SUM(dec, 4);
            sumDec1.Name = "sumDec1";


            // Net movement as a share of total movement, scaled to -100..100. Gains of 3 and 1 and
            // a loss of 2 give (4-2)/(4+2)*100 = 33.3. A window with no change would divide by
            // zero, so it is set to 0, which the flags later count as up.
            FormulaData CMO1 = IF((sumInc1 + sumDec1) == 0, 0, (((sumInc1 -
                sumDec1) / (sumInc1 + sumDec1)) * 100));
            CMO1.Name = "B1";


            // Each following block repeats the same three steps with a window 4 bars longer, up to
            // 80 bars for B20.
            FormulaData sumInc2 = SUM(inc, 8);
            sumInc2.Name = "sumInc2";


            FormulaData sumDec2 = SUM(dec, 8);
            sumDec2.Name = "sumDec2";


            FormulaData CMO2 = IF((sumInc2 + sumDec2) == 0, 0, (((sumInc2 -
                sumDec2) / (sumInc2 + sumDec2)) * 100));
            CMO2.Name = "B2";


            FormulaData sumInc3 = SUM(inc, 12);
            sumInc3.Name = "sumInc3";


            FormulaData sumDec3 = SUM(dec, 12);
            sumDec3.Name = "sumDec3";


            FormulaData CMO3 = IF((sumInc3 + sumDec3) == 0, 0, (((sumInc3 -
                sumDec3) / (sumInc3 + sumDec3)) * 100));
            CMO3.Name = "B3";


            FormulaData sumInc4 = SUM(inc, 16);
            sumInc4.Name = "sumInc4";


            FormulaData sumDec4 = SUM(dec, 16);
            sumDec4.Name = "sumDec4";


            FormulaData CMO4 = IF((sumInc4 + sumDec4) == 0, 0, (((sumInc4 -
                sumDec4) / (sumInc4 + sumDec4)) * 100));
            CMO4.Name = "B4";


            FormulaData sumInc5 = SUM(inc, 20);
            sumInc5.Name = "sumInc5";


            FormulaData sumDec5 = SUM(dec, 20);
            sumDec5.Name = "sumDec5";


            FormulaData CMO5 = IF((sumInc5 + sumDec5) == 0, 0, (((sumInc5 -
                sumDec5) / (sumInc5 + sumDec5)) * 100));
            CMO5.Name = "B5";


            FormulaData sumInc6 = SUM(inc, 24);
            sumInc6.Name = "sumInc6";


            FormulaData sumDec6 = SUM(dec, 24);
            sumDec6.Name = "sumDec6";


            FormulaData CMO6 = IF((sumInc6 + sumDec6) == 0, 0, (((sumInc6 -
                sumDec6) / (sumInc6 + sumDec6)) * 100));
            CMO6.Name = "B6";


            FormulaData sumInc7 = SUM(inc, 28);
            sumInc7.Name = "sumInc7";


            FormulaData sumDec7 = SUM(dec, 28);
            sumDec7.Name = "sumDec7";


            FormulaData CMO7 = IF((sumInc7 + sumDec7) == 0, 0, (((sumInc7 -
                sumDec7) / (sumInc7 + sumDec7)) * 100));
            CMO7.Name = "B7";


            FormulaData sumInc8 = SUM(inc, 32);
            sumInc8.Name = "sumInc8";


            FormulaData sumDec8 = SUM(dec, 32);
            sumDec8.Name = "sumDec8";


            FormulaData CMO8 = IF((sumInc8 + sumDec8) == 0, 0, (((sumInc8 -
                sumDec8) / (sumInc8 + sumDec8)) * 100));
            CMO8.Name = "B8";


            FormulaData sumInc9 = SUM(inc, 36);
            sumInc9.Name = "sumInc9";


            FormulaData sumDec9 = SUM(dec, 36);
            sumDec9.Name = "sumDec9";


            FormulaData CMO9 = IF((sumInc9 + sumDec9) == 0, 0, (((sumInc9 -
                sumDec9) / (sumInc9 + sumDec9)) * 100));
            CMO9.Name = "B9";


            FormulaData sumInc10 = SUM(inc, 40);
            sumInc10.Name = "sumInc10";


            FormulaData sumDec10 = SUM(dec, 40);
            sumDec10.Name = "sumDec10";


            FormulaData CMO10 = IF((sumInc10 + sumDec10) == 0, 0, (((sumInc10 -
                sumDec10) / (sumInc10 + sumDec10)) * 100));
            CMO10.Name = "B10";


            FormulaData sumInc11 = SUM(inc, 44);
            sumInc11.Name = "sumInc11";


            FormulaData sumDec11 = SUM(dec, 44);
            sumDec11.Name = "sumDec11";


            FormulaData CMO11 = IF((sumInc11 + sumDec11) == 0, 0, (((sumInc11 -
                sumDec11) / (sumInc11 + sumDec11)) * 100));
            CMO11.Name = "B11";


            FormulaData sumInc12 = SUM(inc, 48);
            sumInc12.Name = "sumInc12";


            FormulaData sumDec12 = SUM(dec, 48);
            sumDec12.Name = "sumDec12";


            FormulaData CMO12 = IF((sumInc12 + sumDec12) == 0, 0, (((sumInc12 -
                sumDec12) / (sumInc12 + sumDec12)) * 100));
            CMO12.Name = "B12";


            FormulaData sumInc13 = SUM(inc, 52);
            sumInc13.Name = "sumInc13";


            FormulaData sumDec13 = SUM(dec, 52);
            sumDec13.Name = "sumDec13";


            FormulaData CMO13 = IF((sumInc13 + sumDec13) == 0, 0, (((sumInc13 -
                sumDec13) / (sumInc13 + sumDec13)) * 100));
            CMO13.Name = "B13";


            FormulaData sumInc14 = SUM(inc, 56);
            sumInc14.Name = "sumInc14";


            FormulaData sumDec14 = SUM(dec, 56);
            sumDec14.Name = "sumDec14";


            FormulaData CMO14 = IF((sumInc14 + sumDec14) == 0, 0, (((sumInc14 -
                sumDec14) / (sumInc14 + sumDec14)) * 100));
            CMO14.Name = "B14";


            FormulaData sumInc15 = SUM(inc, 60);
            sumInc15.Name = "sumInc15";


            FormulaData sumDec15 = SUM(dec, 60);
            sumDec15.Name = "sumDec15";


            FormulaData CMO15 = IF((sumInc15 + sumDec15) == 0, 0, (((sumInc15 -
                sumDec15) / (sumInc15 + sumDec15)) * 100));
            CMO15.Name = "B15";


            FormulaData sumInc16 = SUM(inc, 64);
            sumInc16.Name = "sumInc16";


            FormulaData sumDec16 = SUM(dec, 64);
            sumDec16.Name = "sumDec16";


            FormulaData CMO16 = IF((sumInc16 + sumDec16) == 0, 0, (((sumInc16 -
                sumDec16) / (sumInc16 + sumDec16)) * 100));
            CMO16.Name = "B16";


            FormulaData sumInc17 = SUM(inc, 68);
            sumInc17.Name = "sumInc17";


            FormulaData sumDec17 = SUM(dec, 68);
            sumDec17.Name = "sumDec17";


            FormulaData CMO17 = IF((sumInc17 + sumDec17) == 0, 0, (((sumInc17 -
                sumDec17) / (sumInc17 + sumDec17)) * 100));
            CMO17.Name = "B17";


            FormulaData sumInc18 = SUM(inc, 72);
            sumInc18.Name = "sumInc18";


            FormulaData sumDec18 = SUM(dec, 72);
            sumDec18.Name = "sumDec18";


            FormulaData CMO18 = IF((sumInc18 + sumDec18) == 0, 0, (((sumInc18 -
                sumDec18) / (sumInc18 + sumDec18)) * 100));
            CMO18.Name = "B18";


            FormulaData sumInc19 = SUM(inc, 76);
            sumInc19.Name = "sumInc19";


            FormulaData sumDec19 = SUM(dec, 76);
            sumDec19.Name = "sumDec19";


            FormulaData CMO19 = IF((sumInc19 + sumDec19) == 0, 0, (((sumInc19 -
                sumDec19) / (sumInc19 + sumDec19)) * 100));
            CMO19.Name = "B19";


            FormulaData sumInc20 = SUM(inc, 80);
            sumInc20.Name = "sumInc20";


            FormulaData sumDec20 = SUM(dec, 80);
            sumDec20.Name = "sumDec20";


            // Longest window, 80 bars; mode 21 reads its flag.
            FormulaData CMO20 = IF((sumInc20 + sumDec20) == 0, 0, (((sumInc20 -
                sumDec20) / (sumInc20 + sumDec20)) * 100));
            CMO20.Name = "B20";


            // The flag is 1 when momentum is zero or more, so flat windows count as up. DALDARA modes
            // 2 to 21 read these flags directly.
            FormulaData CMO1C = IF((CMO1 >= 0), 1, 0);
            CMO1C.Name = "A1";

            FormulaData CMO2C = IF((CMO2 >= 0), 1, 0);
            CMO2C.Name = "A2";

            FormulaData CMO3C = IF((CMO3 >= 0), 1, 0);
            CMO3C.Name = "A3";

            FormulaData CMO4C = IF((CMO4 >= 0), 1, 0);
            CMO4C.Name = "A4";

            FormulaData CMO5C = IF((CMO5 >= 0), 1, 0);
            CMO5C.Name = "A5";

            FormulaData CMO6C = IF((CMO6 >= 0), 1, 0);
            CMO6C.Name = "A6";

            FormulaData CMO7C = IF((CMO7 >= 0), 1, 0);
            CMO7C.Name = "A7";

            FormulaData CMO8C = IF((CMO8 >= 0), 1, 0);
            CMO8C.Name = "A8";

            FormulaData CMO9C = IF((CMO9 >= 0), 1, 0);
            CMO9C.Name = "A9";

            FormulaData CMO10C = IF((CMO10 >= 0), 1, 0);
            CMO10C.Name = "A10";

            FormulaData CMO11C = IF((CMO11 >= 0), 1, 0);
            CMO11C.Name = "A11";

            FormulaData CMO12C = IF((CMO12 >= 0), 1, 0);
            CMO12C.Name = "A12";

            FormulaData CMO13C = IF((CMO13 >= 0), 1, 0);
            CMO13C.Name = "A13";

            FormulaData CMO14C = IF((CMO14 >= 0), 1, 0);
            CMO14C.Name = "A14";

            FormulaData CMO15C = IF((CMO15 >= 0), 1, 0);
            CMO15C.Name = "A15";

            FormulaData CMO16C = IF((CMO16 >= 0), 1, 0);
            CMO16C.Name = "A16";

            FormulaData CMO17C = IF((CMO17 >= 0), 1, 0);
            CMO17C.Name = "A17";

            FormulaData CMO18C = IF((CMO18 >= 0), 1, 0);
            CMO18C.Name = "A18";

            FormulaData CMO19C = IF((CMO19 >= 0), 1, 0);
            CMO19C.Name = "A19";

            FormulaData CMO20C = IF((CMO20 >= 0), 1, 0);
            CMO20C.Name = "A20";


            // Count of windows whose momentum is zero or above, from 0 to 20. If windows 4 to 40
            // are non-negative and 44 to 80 negative, Total is 10. Mode 1 reads it only through
            // its change from the previous bar.
            FormulaData Total = CMO1C + CMO2C + CMO3C + CMO4C + CMO5C + CMO6C
                + CMO7C + CMO8C + CMO9C + CMO10C + CMO11C + CMO12C + CMO13C
                + CMO14C + CMO15C + CMO16C + CMO17C + CMO18C + CMO19C
                + CMO20C;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");


            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");


            // Closeup and CloseDn split each bar by its close against the previous close, with an
            // unchanged close counted as up. On a bar with a previous close exactly one holds, so
            // each colouring condition is paired with both to choose the up-close or down-close
            // look.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1.0));
            Closeup.Name = "Closeup";


            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1.0));
            CloseDn.Name = "CloseDn";


            // Mode 1 is the only mode here that colours by a change rather than a level: the bar
            // is hollow dark red when Total fell from the previous bar. Modes 2 to 21 test one
            // momentum flag each, and DALDARA minus 1 picks the lookback (DALDARA 2 uses 4 bars, DALDARA 21
            // uses 80). A bar is drawn only if its up or down close matches; otherwise the value
            // is NaN, so nothing is drawn.
            FormulaData AA1 = IF((DALDARA == 1) & Total < REF(Total, 1.0) &
                Closeup, STOCK, IF((DALDARA == 2) & CMO1C == 0 & Closeup, STOCK,
                IF((DALDARA == 3) & CMO2C == 0 & Closeup, STOCK, IF((DALDARA == 4) &
                CMO3C == 0 & Closeup, STOCK, IF((DALDARA == 5) & CMO4C == 0 &
                Closeup, STOCK, IF((DALDARA == 6) & CMO5C == 0 & Closeup, STOCK,
                IF((DALDARA == 7) & CMO6C == 0 & Closeup, STOCK, IF((DALDARA == 8) &
                CMO7C == 0 & Closeup, STOCK, IF((DALDARA == 9) & CMO8C == 0 &
                Closeup, STOCK, IF((DALDARA == 10) & CMO9C == 0 & Closeup, STOCK,
                IF((DALDARA == 11) & CMO10C == 0 & Closeup, STOCK, IF((DALDARA == 12)
                & CMO11C == 0 & Closeup, STOCK, IF((DALDARA == 13) & CMO12C == 0 &
                Closeup, STOCK, IF((DALDARA == 14) & CMO13C == 0 & Closeup, STOCK,
                IF((DALDARA == 15) & CMO14C == 0 & Closeup, STOCK, IF((DALDARA == 16)
                & CMO15C == 0 & Closeup, STOCK, IF((DALDARA == 17) & CMO16C == 0 &
                Closeup, STOCK, IF((DALDARA == 18) & CMO17C == 0 & Closeup, STOCK,
                IF((DALDARA == 19) & CMO18C == 0 & Closeup, STOCK, IF((DALDARA == 20)
                & CMO19C == 0 & Closeup, STOCK, IF((DALDARA == 21) & CMO20C == 0 &
                Closeup, STOCK, double.NaN)))))))))))))))))))));
            // AA1 to AA4 form a two-by-two grid for modes 1 to 21: weak or strong momentum against
            // up or down close. DALDARA has one value, so at most one branch in each chain can
            // match and the nesting order does not change the result. Example: DALDARA 5 reads
            // CMO4C (16 bars); if CMO4 is -12 and the close rose, AA1 shows the bar and AA2 to AA4
            // stay NaN.
            AA1.Name = "AA1";
            // Up-close bars here and in every AA series below use a white brush with a coloured
            // outline, and down-close bars use a brush of the outline colour.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");


            // Same mode tests as AA1 but for a down close, drawn as a filled dark red bar.
            FormulaData AA2 = IF((DALDARA == 1) & Total < REF(Total, 1.0) & CloseDn,
                STOCK, IF((DALDARA == 2) & CMO1C == 0 & CloseDn, STOCK, IF((DALDARA == 3)
                & CMO2C == 0 & CloseDn, STOCK, IF((DALDARA == 4) & CMO3C == 0 &
                CloseDn, STOCK, IF((DALDARA == 5) & CMO4C == 0 & CloseDn, STOCK,
                IF((DALDARA == 6) & CMO5C == 0 & CloseDn, STOCK, IF((DALDARA == 7) &
                CMO6C == 0 & CloseDn, STOCK, IF((DALDARA == 8) & CMO7C == 0 &
                CloseDn, STOCK, IF((DALDARA == 9) & CMO8C == 0 & CloseDn, STOCK,
                IF((DALDARA == 10) & CMO9C == 0 & CloseDn, STOCK, IF((DALDARA == 11) &
                CMO10C == 0 & CloseDn, STOCK, IF((DALDARA == 12) & CMO11C == 0 &
                CloseDn, STOCK, IF((DALDARA == 13) & CMO12C == 0 & CloseDn, STOCK,
                IF((DALDARA == 14) & CMO13C == 0 & CloseDn, STOCK, IF((DALDARA == 15) &
                CMO14C == 0 & CloseDn, STOCK, IF((DALDARA == 16) & CMO15C == 0 &
                CloseDn, STOCK, IF((DALDARA == 17) & CMO16C == 0 & CloseDn, STOCK,
                IF((DALDARA == 18) & CMO17C == 0 & CloseDn, STOCK, IF((DALDARA == 19) &
                CMO18C == 0 & CloseDn, STOCK, IF((DALDARA == 20) & CMO19C == 0 &
                CloseDn, STOCK, IF((DALDARA == 21) & CMO20C == 0 & CloseDn, STOCK,
                double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


            // AA3 and AA4 take the opposite side: in mode 1 Total held or rose, and in modes 2 to
            // 21 the chosen flag is 1. With AA1 and AA2 this means that, on a bar with defined
            // values, exactly one of the four shows it.
            FormulaData AA3 = IF((DALDARA == 1) & Total >= REF(Total, 1.0) & Closeup,
                STOCK, IF((DALDARA == 2) & CMO1C == 1 & Closeup, STOCK, IF((DALDARA ==
                3) & CMO2C == 1 & Closeup, STOCK, IF((DALDARA == 4) & CMO3C == 1 &
                Closeup, STOCK, IF((DALDARA == 5) & CMO4C == 1 & Closeup, STOCK,
                IF((DALDARA == 6) & CMO5C == 1 & Closeup, STOCK, IF((DALDARA == 7) &
                CMO6C == 1 & Closeup, STOCK, IF((DALDARA == 8) & CMO7C == 1 &
                Closeup, STOCK, IF((DALDARA == 9) & CMO8C == 1 & Closeup, STOCK,
                IF((DALDARA == 10) & CMO9C == 1 & Closeup, STOCK, IF((DALDARA == 11) &
                CMO10C == 1 & Closeup, STOCK, IF((DALDARA == 12) & CMO11C == 1 &
                Closeup, STOCK, IF((DALDARA == 13) & CMO12C == 1 & Closeup, STOCK,
                IF((DALDARA == 14) & CMO13C == 1 & Closeup, STOCK, IF((DALDARA == 15) &
                CMO14C == 1 & Closeup, STOCK, IF((DALDARA == 16) & CMO15C == 1 &
                Closeup, STOCK, IF((DALDARA == 17) & CMO16C == 1 & Closeup, STOCK,
                IF((DALDARA == 18) & CMO17C == 1 & Closeup, STOCK, IF((DALDARA == 19) &
                CMO18C == 1 & Closeup, STOCK, IF((DALDARA == 20) & CMO19C == 1 &
                Closeup, STOCK, IF((DALDARA == 21) & CMO20C == 1 & Closeup, STOCK,
                double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


            FormulaData AA4 = IF((DALDARA == 1) & Total >= REF(Total, 1.0) & CloseDn,
                STOCK, IF((DALDARA == 2) & CMO1C == 1 & CloseDn, STOCK, IF((DALDARA == 3)
                & CMO2C == 1 & CloseDn, STOCK, IF((DALDARA == 4) & CMO3C == 1 &
                CloseDn, STOCK, IF((DALDARA == 5) & CMO4C == 1 & CloseDn, STOCK,
                IF((DALDARA == 6) & CMO5C == 1 & CloseDn, STOCK, IF((DALDARA == 7) &
                CMO6C == 1 & CloseDn, STOCK, IF((DALDARA == 8) & CMO7C == 1 &
                CloseDn, STOCK, IF((DALDARA == 9) & CMO8C == 1 & CloseDn, STOCK,
                IF((DALDARA == 10) & CMO9C == 1 & CloseDn, STOCK, IF((DALDARA == 11) &
                CMO10C == 1 & CloseDn, STOCK, IF((DALDARA == 12) & CMO11C == 1 &
                CloseDn, STOCK, IF((DALDARA == 13) & CMO12C == 1 & CloseDn, STOCK,
                IF((DALDARA == 14) & CMO13C == 1 & CloseDn, STOCK, IF((DALDARA == 15) &
                CMO14C == 1 & CloseDn, STOCK, IF((DALDARA == 16) & CMO15C == 1 &
                CloseDn, STOCK, IF((DALDARA == 17) & CMO16C == 1 & CloseDn, STOCK,
                IF((DALDARA == 18) & CMO17C == 1 & CloseDn, STOCK, IF((DALDARA == 19) &
                CMO18C == 1 & CloseDn, STOCK, IF((DALDARA == 20) & CMO19C == 1 &
                CloseDn, STOCK, IF((DALDARA == 21) & CMO20C == 1 & CloseDn, STOCK,
                double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // Mode 22 compares the close with the short ribbon (DD against DD1). A close exactly
            // on PLmn, below PLmx, is gold. When DD equals DD1, any close is either below PLmn or
            // at or above PLmx.
            FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // Example for mode 22: DD 101 and DD1 99 give PLmn 99 and PLmx 101, so a close of 98
            // is red (AA5/AA6), 100 is gold (AA9/AA10) and 101 is blue (AA7/AA8).
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


            FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


            FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK,
                double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


            FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK,
                double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // The inside band uses >= PLmn and < PLmx, while AA7/AA8 take CLOSE >= PLmx. A close
            // equal to PLmx therefore goes to the blue bars and not the gold ones.
            FormulaData AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx &
                Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


            // The three mode 22 bands do not overlap and together cover every close, so for either
            // close direction exactly one of AA5 to AA10 draws each bar.
            FormulaData AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx &
                CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // Mode 23 repeats the mode 22 bands against the Tenkan/Kijun pair. A close exactly
            // on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            // Example: Tenkan 105 and Kijun 102 give MnTK 102 and MxTK 105, so a close of 101 is
            // red, 103 is gold and 105 is blue.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


            FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


            FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


            FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            FormulaData AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup,
                STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


            FormulaData AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn,
                STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // Text display is switched off for all sixteen bar series.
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

            // Only the series listed here reach the chart. The momentum values and flags, Total,
            // TotalA, Closeup/CloseDn, PLmx/PLmn, MnTK/MxTK and MnSAB/MxSAB are not in the
            // package; the fills from P2N1 to DDM1 are returned alongside the lines they shade.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun,
                Chikou, SenkouA, SenkouB, P2N1, M2N1, P1P2, M1P2, P1P3, M1P3,
                DD, DD1, WD, DDP1, DDM1, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9,
                AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        #endregion

        #region Descriptors & Accessors

        /// <summary>
        /// Name shown for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        #endregion
    }
}
