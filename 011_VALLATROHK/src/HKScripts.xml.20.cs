/*
 * Builds one chart formula that overlays several studies on price bars and recolours the bars by a
 * chosen rule. Run first builds bands around a lagged average of the typical price. It then adds
 * Ichimoku lines with shaded regions, and a short lagged average pair with its own fill. Twenty
 * two-pole Butterworth filters of the open/close midpoint are reduced to up/down flags and
 * counted. Those flags, the short pair or the Tenkan/Kijun pair then feed sixteen conditional bar
 * series, and the DALDARA setting selects which of them can mark bars. Only the bands, Ichimoku
 * lines, fills and colouring series are returned; the filters and their flags serve only as
 * intermediate steps.
 */
using JalveVel.Edge;
using System.Windows;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


#region 01_20 Butterworth Filters 20 GS and Band Bands
namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class filed under the HK category; its constructor registers the settings, and Run
    /// turns the provider's bars into the returned series.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_MINOZO_Slope_Buttered_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Settings read by Run: BBN is the band averaging length, P1 and P2 are the inner and
        /// outer band widths in standard deviations, and the two periods drive Ichimoku. Chikou_Plt
        /// at 0 blanks the lagging line, and DALDARA picks the bar-colouring mode.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;

        /// <summary>
        /// The defaults give bands at 1 and 2 standard deviations, a 9/26 Ichimoku, a hidden Chikou
        /// line and colouring mode 2, which follows the slope of the 5-period filter.
        /// </summary>
        public DALDARA_HK_OB20_MINOZO_Slope_Buttered_5_Thru_100_IC_BB60_PL_Dots()
        {
            // The minimum and maximum after each default bound the values the setting accepts; DALDARA
            // tops out at 23, the last colouring mode.
            base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Inherent);
            base.AddParam("P1", "1", ".8", "3", "", FormulaParamType.Inherent);
            base.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Inherent);
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Inherent);
            base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Inherent);
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Inherent);
            base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Inherent);           
        }
        /// <summary>
        /// Builds every series from the provider by combining, lagging and comparing whole series
        /// rather than looping over bars, and returns the drawable ones together in one package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, because the price series used below (H, L, C,
            // OPEN, CLOSE) come from the data provider.
            base.DataProvider = DP;

            // Centre line is the BBN-bar average of the typical price (high+low+close)/3, shifted
            // back one bar so each bar's value uses only earlier bars. Typical prices averaging
            // 100 over the window give MID = 100.
            FormulaData MID = REF(MA((H + L+C)/3,BBN),1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Bands use the population standard deviation of the close, not of the typical price,
            // over the same BBN bars, and that deviation is not lagged. With MID 100, STDP 2 and
            // P1 1, HL is 102 and LL is 98.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            // Outer bands use P2; with the same MID 100 and STDP 2 and P2 at 2, HL2 is 104 and LL2
            // is 96.
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Hides the value labels of the band lines; the lines themselves are still returned.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

//ICHIMOKU



            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // window. A 9-bar high of 110 and low of 100 give a Tenkan of 105.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // With Chikou_Plt at 0 the line is NaN on every bar, so nothing is drawn. Otherwise it
            // is the close read with a negative offset of KijunPeriod, the opposite direction to
            // the positive lags used elsewhere.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // Lower and upper of Tenkan and Kijun per bar, so the fills and colouring mode 23 need
            // not know which line is on top.
            FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun });
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun });
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // Senkou A averages Tenkan and Kijun, then shifts the result by KijunPeriod bars. With
            // Tenkan 105 and Kijun 103, the value 104 is read 26 bars later under the default
            // period.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Senkou B takes its high/low midpoint over twice KijunPeriod, 52 bars by default,
            // then applies the same KijunPeriod shift as Senkou A.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // Per-bar edges of the region between the two Senkou lines, used by the fills that
            // compare the Tenkan/Kijun pair against it.
            FormulaData MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB });
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB });
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // FILLGPS shades only where both Tenkan and Kijun sit above both Senkou lines, and
            // FILLRPS only where both sit below. Bars where the pair overlaps the Senkou region
            // get neither fill.
            FormulaData FILLGPS = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            FILLGPS.SetAttrs("Brush#307FFF00");
            FormulaData FILLRPS = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            FILLRPS.SetAttrs("Brush#30F4A460");
            // One brush where Senkou A is above B and another where B is above A. Because both
            // tests are strict, bars where they are equal are not shaded.
            FormulaData FILLAboveSAB = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FILLAboveSAB.SetAttrs("Brush#300000FF");
            FormulaData FILLBelowSAB = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FILLBelowSAB.SetAttrs("Brush#30FF0000");
            // Same split for Tenkan against Kijun, again leaving equal bars unshaded.
            FormulaData FILLAboveTK = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            FILLAboveTK.SetAttrs("Brush#3500FFFF");
            FormulaData FILLBelowTK = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            FILLBelowTK.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

        

            //Supertrend
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD is a 3-bar typical-price average lagged one bar, and DD1 is DD one bar further
            // back, so the pair compares the short average with its previous value. WD is the
            // 15-bar version and is only drawn.
            FormulaData DD1 = REF(DD,1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name="WD";
            WD.SetAttrs("Width3,ColorRed");

            // Envelope of DD and DD1 used by mode 22. With DD 101 and DD1 100, PLmn is 100 and
            // PLmx is 101.
            FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 });
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 });
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // The fill follows the direction of DD: one brush where it rose from the prior bar,
            // another where it fell. Bars where it is unchanged get no fill.
            FormulaData FILLSTgreen = FILLRGN(DD > DD1, DD, DD1);
            FILLSTgreen.SetAttrs("Brush#5000FF00");
            FormulaData FILLSTred = FILLRGN(DD < DD1, DD, DD1);
            FILLSTred.SetAttrs("Brush#80008000");

              //BUFILTER

            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            // The twenty filters share one input, the midpoint of open and close (open 100 and
            // close 102 give 101). They differ only in period, from 5 for B1 to 100 for B20 in
            // steps of 5.
            B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
            B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);
            B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
            B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 55);
            B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 65);
            B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 70);
            B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);
            B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
            B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 85);
            B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90);
            B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 95);
            B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
            B20.Name = "B20";

//Slope

            FormulaData SLOPE1 = ROR(B1, 2);
            // Each SLOPE is ROR of its filter over 2 bars. Later steps use only whether it is at
            // or above zero, so its scale does not matter.
            SLOPE1.Name = "SLOPE1";
            FormulaData SLOPE2 = ROR(B2, 2);
            SLOPE2.Name = "SLOPE2";
            FormulaData SLOPE3 = ROR(B3, 2);
            SLOPE3.Name = "SLOPE3";
            FormulaData SLOPE4 = ROR(B4, 2);
            SLOPE4.Name = "SLOPE4";
            FormulaData SLOPE5 = ROR(B5, 2);
            SLOPE5.Name = "SLOPE5";
            FormulaData SLOPE6 = ROR(B6, 2);
            SLOPE6.Name = "SLOPE6";
            FormulaData SLOPE7 = ROR(B7, 2);
            SLOPE7.Name = "SLOPE7";
            FormulaData SLOPE8 = ROR(B8, 2);
            SLOPE8.Name = "SLOPE8";
            FormulaData SLOPE9 = ROR(B9, 2);
            SLOPE9.Name = "SLOPE9";
            FormulaData SLOPE10 = ROR(B10, 2);
            SLOPE10.Name = "SLOPE10";
            FormulaData SLOPE11 = ROR(B11, 2);
            SLOPE11.Name = "SLOPE11";
            FormulaData SLOPE12 = ROR(B12, 2);
            SLOPE12.Name = "SLOPE12";
            FormulaData SLOPE13 = ROR(B13, 2);
            SLOPE13.Name = "SLOPE13";
            FormulaData SLOPE14 = ROR(B14, 2);
            SLOPE14.Name = "SLOPE14";
            FormulaData SLOPE15 = ROR(B15, 2);
            SLOPE15.Name = "SLOPE15";
            FormulaData SLOPE16 = ROR(B16, 2);
            SLOPE16.Name = "SLOPE16";
            FormulaData SLOPE17 = ROR(B17, 2);
            SLOPE17.Name = "SLOPE17";
            FormulaData SLOPE18 = ROR(B18, 2);
            SLOPE18.Name = "SLOPE18";
            FormulaData SLOPE19 = ROR(B19, 2);
            SLOPE19.Name = "SLOPE19";
            FormulaData SLOPE20 = ROR(B20, 2);
            SLOPE20.Name = "SLOPE20";

//Alert 1 Up 0 Down

            FormulaData A1 = IF((SLOPE1 >= 0), 1, 0);
            // Each flag is 1 when its slope is zero or positive and 0 when negative, so a flat
            // filter counts as rising.
            A1.Name = "A1";
            FormulaData A2 = IF((SLOPE2 >= 0), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF((SLOPE3 >= 0), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF((SLOPE4 >= 0), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF((SLOPE5 >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF((SLOPE6 >= 0), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF((SLOPE7 >= 0), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF((SLOPE8 >= 0), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF((SLOPE9 >= 0), 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF((SLOPE10 >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF((SLOPE11 >= 0), 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF((SLOPE12 >= 0), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF((SLOPE13 >= 0), 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF((SLOPE14 >= 0), 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF((SLOPE15 >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF((SLOPE16 >= 0), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF((SLOPE17 >= 0), 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF((SLOPE18 >= 0), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF((SLOPE19 >= 0), 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF((SLOPE20 >= 0), 1, 0);
            A20.Name = "A20";

//Slope Indicator & Alert

            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // A close equal to the prior close counts as up, so every bar whose comparison yields
            // a result is either Closeup or CloseDn, never both.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // The DALDARA setting picks one of four colouring schemes: 1 compares Total with the prior
            // bar, 2 to 21 test one filter's slope (2 reads A1, the 5-bar curve, up to 21 reading
            // A20, the 100-bar curve), 22 uses the DD band and 23 the Tenkan/Kijun band. Values 0
            // and anything outside 1 to 21 leave AA1 to AA4 all NaN, so no bar takes these
            // colours.
            FormulaData AA1 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 repeats AA1's tests but requires a lower close, so the two never mark the same
            // bar. In mode 1 a bar lands in AA1 or AA2 when Total fell, for example from 12 to 11.
            FormulaData AA2 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 test A == 1 while AA1 and AA2 test A == 0, so for a given DALDARA from 2 to
            // 21 each bar lands in exactly one of the four series, split again by Closeup and
            // CloseDn.
            FormulaData AA3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // In mode 1 a bar lands in AA3 or AA4 when Total held or rose, for example from 11 to
            // 11 or from 11 to 12. AA4 fills the bar in blue where AA3 uses a white brush.
            FormulaData AA4 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 sorts bars into three zones by the close against PLmn and PLmx: below both
            // is red, at or above both is blue, and between is gold. With PLmn 100 and PLmx 101,
            // closes of 99, 101 and 100.5 land in red, blue and gold.
            FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Blue zone of mode 22; as in the other zones, the up/down pair differs only by
            // Closeup versus CloseDn and by brush.
            FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on PLmn, below PLmx, is gold; a close equal to PLmx goes to AA7/AA8
            // through >=.
            FormulaData AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // Gold zone completes the mode 22 split. For bars with defined values, each bar then
            // falls in exactly one of AA5 to AA10 when DALDARA is 22.
            FormulaData AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 uses the same three zones against MnTK and MxTK. With Tenkan 105 and Kijun
            // 103, closes of 102, 105 and 104 fall in red, blue and gold.
            FormulaData AA11 = IF((DALDARA == 23) &CLOSE < MnTK & Closeup, STOCK, NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on MnTK, below MxTK, is gold, while a close on MxTK goes to
            // AA13/AA14.
            FormulaData AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // Gold zone for mode 23, between the two lines. With Tenkan and Kijun equal, this zone
            // is empty and each bar is red or blue.
            FormulaData AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the value labels of all sixteen colouring series.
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


            // Series are packed as bands, then Ichimoku lines and fills, then the DD group and its
            // fills, then the sixteen colouring series. The filters, slopes, flags, totals and
            // min/max helpers are computed but not included.
            return new FormulaPackage(new FormulaData[] {
            //Above and Below
            //Regular
                MID, HL, LL, HL2, LL2,
                //Ichimoku
                Tenkan, Kijun, Chikou, SenkouA, SenkouB, FILLGPS, FILLRPS, FILLAboveSAB, FILLBelowSAB, FILLAboveTK, FILLBelowTK,
            //SuperTrend 
                DD, DD1, WD, FILLSTgreen, FILLSTred,
            // Butterworth Filters
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
            }, "");
        }
        /// <summary>
        /// Long name is the fixed text "Clouds", and Description returns an empty string.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
#endregion
