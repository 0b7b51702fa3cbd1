/*
 * Builds one chart overlay from bar data: ATR bands around a doubly smoothed typical price, an
 * Ichimoku-style cloud, short typical-price lines with shaded gaps, and price bars coloured by
 * twenty DeMarker readings or by price levels. The constructor registers the parameters, and Run
 * reads them from the public fields and computes every series in a single pass over local
 * variables. Later sections depend on earlier ones: the DeMarker flags, their count, PLmn and
 * PLmx, and MnTK and MxTK all feed the sixteen colour series. Run returns forty-one series in one
 * FormulaPackage.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula listed under the HK user category. All computation is in Run, and the two properties
    /// return fixed text.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_DeMarker_1_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Period of the typical-price average behind MID, and so behind Base, Cen and all eight
        /// bands. TR is built from ATR alone, so changing this value moves the bands without
        /// widening them.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window for Tenkan's highest-high and lowest-low midpoint. The default of 9 reads the
        /// last 9 bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Sets the window for Kijun, the backward REF shift of both Senkou lines, the doubled
        /// SenkouB window and the Chikou offset. At 26, SenkouB spans 52 bars and both Senkou lines
        /// are read 26 bars back.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only compared with 0. A value of 0 blanks Chikou on every bar, and any other value draws
        /// it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Tested for equality with each whole number from 1 to 23, so a fractional value such as
        /// 2.5 matches no branch.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_OB20_DeMarker_1_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100");
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "1");
            // DALDARA selects the bar colouring. 1 uses the Total, 2 to 21 use single readings, 22
            // uses price levels and 23 uses Tenkan and Kijun. A value of 0 leaves every colour
            // series NaN.
            AddParam("DALDARA", "2", "0", "23");
        }

        /// <summary>
        /// Builds each series in dependency order, so a series must be defined above any line that
        /// uses it. Apart from assigning DataProvider, Run keeps all its work in local variables
        /// and writes no field.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // ATR Bands
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            FormulaData Base = MA(MID, 60);
            Base.Name = "Base";
            // ATR over 10 bars. TR smooths it over 60 bars and is the unit width for every band.
            FormulaData A1 = 1 * ATR(10);
            A1.Name = "A";
            FormulaData TR = MA(A1, 60);
            TR.Name = "TR";
            // The bands sit at fixed multiples of TR on either side of Base. With Base 100 and TR
            // 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them at
            // 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Cen is obtained from Base through Clone and gets its own name and style as the
            // centre line sent to the package. Base itself is not returned.
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            // Cloud Charts
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT == 0 is a single bool for the whole run, so Chikou is either NaN on every
            // bar or a shifted close on every bar. The negative count moves the close the opposite
            // way from the positive REF counts used elsewhere.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK bound the Tenkan-Kijun pair. The cloud fills compare them with the
            // cloud edges, and DALDARA 23 compares each close with them.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // SenkouA averages Tenkan and Kijun, and SenkouB takes the high-low midpoint over
            // twice KIJUNPERIOD. REF then reads both lines KIJUNPERIOD bars back, so at the
            // default of 26 each bar shows values computed 26 bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // FillCloudAA shades from the lower of Tenkan and Kijun down to the cloud top, but
            // only where the whole pair lies above the cloud. FillCloudAB shades from the pair's
            // top up to the cloud bottom where the whole pair lies below it. Bars where the pair
            // overlaps the cloud get neither fill.
            FormulaData FillCloudAA = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            FillCloudAA.SetAttrs("Brush#307FFF00");
            FormulaData FillCloudAB = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            FillCloudAB.SetAttrs("Brush#30F4A460");
            // CA and CB shade the cloud according to which Senkou line is higher, and EA and EB
            // shade the Tenkan-Kijun gap in the same way. All four tests are strict, so a bar
            // where the two lines are equal gets no fill from either pair.
            FormulaData FillCloudCA = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FillCloudCA.SetAttrs("Brush#300000FF");
            FormulaData FillCloudCB = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FillCloudCB.SetAttrs("Brush#30FF0000");
            FormulaData FillCloudEA = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            FillCloudEA.SetAttrs("Brush#3500FFFF");
            FormulaData FillCloudEB = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            FillCloudEB.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // Price and PriceOsc
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the higher and lower of DD and DD1, so PLmn never exceeds PLmx.
            // With DD 101 and DD1 100, PLmx is 101 and PLmn is 100.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // FillPLup shades the gap while DD is above DD1, and FillPLdn while it is below. A bar
            // where they are equal stays unshaded.
            FormulaData FillPLup = FILLRGN(DD > DD1, DD, DD1);
            FillPLup.SetAttrs("Brush#5000FF00");
            FormulaData FillPLdn = FILLRGN(DD < DD1, DD, DD1);
            FillPLdn.SetAttrs("Brush#80008000");
            // 20 Demarker Oscillators
            A1 = IF(H > REF(H, 1), H - REF(H, 1), 0);
            A1.Name = "A";
            FormulaData B1 = IF(L > REF(L, 1), 0, REF(L, 1) - L);
            B1.Name = "B";
            // Each Dn is 100 times the average rise divided by the sum of the average rise and the
            // average fall over 4n bars, so it lies between 0 and 100 when that sum is positive.
            // Averages of 0.6 and 0.4 over 4 bars give D1 = 60. The windows step by 4, from 4 bars
            // for D1 to 80 bars for D20.
            FormulaData D1 = 100 * (MA(A1, 4) / (MA(A1, 4) + MA(B1, 4)));
            D1.Name = "D1";
            D1.SetAttrs("ColorGreen");
            FormulaData D2 = 100 * (MA(A1, 8) / (MA(A1, 8) + MA(B1, 8)));
            D2.Name = "D2";
            D2.SetAttrs("ColorGreen");
            FormulaData D3 = 100 * (MA(A1, 12) / (MA(A1, 12) + MA(B1, 12)));
            D3.Name = "D3";
            D3.SetAttrs("ColorGreen");
            FormulaData D4 = 100 * (MA(A1, 16) / (MA(A1, 16) + MA(B1, 16)));
            D4.Name = "D4";
            D4.SetAttrs("ColorGreen");
            FormulaData D5 = 100 * (MA(A1, 20) / (MA(A1, 20) + MA(B1, 20)));
            D5.Name = "D5";
            D5.SetAttrs("ColorGreen");
            FormulaData D6 = 100 * (MA(A1, 24) / (MA(A1, 24) + MA(B1, 24)));
            D6.Name = "D6";
            D6.SetAttrs("ColorGreen");
            FormulaData D7 = 100 * (MA(A1, 28) / (MA(A1, 28) + MA(B1, 28)));
            D7.Name = "D7";
            D7.SetAttrs("ColorGreen");
            FormulaData D8 = 100 * (MA(A1, 32) / (MA(A1, 32) + MA(B1, 32)));
            D8.Name = "D8";
            D8.SetAttrs("ColorGreen");
            FormulaData D9 = 100 * (MA(A1, 36) / (MA(A1, 36) + MA(B1, 36)));
            D9.Name = "D9";
            D9.SetAttrs("ColorGreen");
            FormulaData D10 = 100 * (MA(A1, 40) / (MA(A1, 40) + MA(B1, 40)));
            D10.Name = "D10";
            D10.SetAttrs("ColorGreen");
            FormulaData D11 = 100 * (MA(A1, 44) / (MA(A1, 44) + MA(B1, 44)));
            D11.Name = "D11";
            D11.SetAttrs("ColorGreen");
            FormulaData D12 = 100 * (MA(A1, 48) / (MA(A1, 48) + MA(B1, 48)));
            D12.Name = "D12";
            D12.SetAttrs("ColorGreen");
            FormulaData D13 = 100 * (MA(A1, 52) / (MA(A1, 52) + MA(B1, 52)));
            D13.Name = "D13";
            D13.SetAttrs("ColorGreen");
            FormulaData D14 = 100 * (MA(A1, 56) / (MA(A1, 56) + MA(B1, 56)));
            D14.Name = "D14";
            D14.SetAttrs("ColorGreen");
            FormulaData D15 = 100 * (MA(A1, 60) / (MA(A1, 60) + MA(B1, 60)));
            D15.Name = "D15";
            D15.SetAttrs("ColorGreen");
            FormulaData D16 = 100 * (MA(A1, 64) / (MA(A1, 64) + MA(B1, 64)));
            D16.Name = "D16";
            D16.SetAttrs("ColorGreen");
            FormulaData D17 = 100 * (MA(A1, 68) / (MA(A1, 68) + MA(B1, 68)));
            D17.Name = "D17";
            D17.SetAttrs("ColorGreen");
            FormulaData D18 = 100 * (MA(A1, 72) / (MA(A1, 72) + MA(B1, 72)));
            D18.Name = "D18";
            D18.SetAttrs("ColorGreen");
            FormulaData D19 = 100 * (MA(A1, 76) / (MA(A1, 76) + MA(B1, 76)));
            D19.Name = "D19";
            D19.SetAttrs("ColorGreen");
            FormulaData D20 = 100 * (MA(A1, 80) / (MA(A1, 80) + MA(B1, 80)));
            D20.Name = "D20";
            D20.SetAttrs("ColorGreen");
            // 20 DemarkerOsc Projects
            FormulaData Flag1 = IF(D1 >= 50, 1, 0);
            Flag1.Name = "A1";
            FormulaData Flag2 = IF(D2 >= 50, 1, 0);
            Flag2.Name = "A2";
            FormulaData Flag3 = IF(D3 >= 50, 1, 0);
            Flag3.Name = "A3";
            FormulaData Flag4 = IF(D4 >= 50, 1, 0);
            Flag4.Name = "A4";
            FormulaData Flag5 = IF(D5 >= 50, 1, 0);
            Flag5.Name = "A5";
            FormulaData Flag6 = IF(D6 >= 50, 1, 0);
            Flag6.Name = "A6";
            FormulaData Flag7 = IF(D7 >= 50, 1, 0);
            Flag7.Name = "A7";
            FormulaData Flag8 = IF(D8 >= 50, 1, 0);
            Flag8.Name = "A8";
            FormulaData Flag9 = IF(D9 >= 50, 1, 0);
            Flag9.Name = "A9";
            FormulaData Flag10 = IF(D10 >= 50, 1, 0);
            Flag10.Name = "A10";
            FormulaData Flag11 = IF(D11 >= 50, 1, 0);
            Flag11.Name = "A11";
            FormulaData Flag12 = IF(D12 >= 50, 1, 0);
            Flag12.Name = "A12";
            FormulaData Flag13 = IF(D13 >= 50, 1, 0);
            Flag13.Name = "A13";
            FormulaData Flag14 = IF(D14 >= 50, 1, 0);
            Flag14.Name = "A14";
            FormulaData Flag15 = IF(D15 >= 50, 1, 0);
            Flag15.Name = "A15";
            FormulaData Flag16 = IF(D16 >= 50, 1, 0);
            Flag16.Name = "A16";
            FormulaData Flag17 = IF(D17 >= 50, 1, 0);
            Flag17.Name = "A17";
            FormulaData Flag18 = IF(D18 >= 50, 1, 0);
            Flag18.Name = "A18";
            FormulaData Flag19 = IF(D19 >= 50, 1, 0);
            Flag19.Name = "A19";
            FormulaData Flag20 = IF(D20 >= 50, 1, 0);
            Flag20.Name = "A20";
            // Z counts how many of the twenty readings are at or above 50, so it runs from 0 to
            // 20. DALDARA 1 compares it with the previous bar's count. AA is a 5-bar average of Z.
            FormulaData Z = Flag1 + Flag2 + Flag3 + Flag4 + Flag5 + Flag6 + Flag7 + Flag8 + Flag9 + Flag10 + Flag11 + Flag12 + Flag13 + Flag14 + Flag15 + Flag16 + Flag17 + Flag18 + Flag19 + Flag20;
            Z.Name = "Total";
            Z.SetAttrs("Width3,ColorBlack");
            FormulaData AA = MA(Z, 5);
            AA.Name = "TotalA";
            AA.SetAttrs("Width3,ColorRed");

            // Close gt Yesterday's Close
            FormulaData CloseUp = CLOSE >= REF(CLOSE, 1);
            CloseUp.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Bars closing at or above the prior close, shown hollow in dark red. DALDARA 1 uses a
            // falling Total, meaning Z is below the previous bar's Z. DALDARA 2 through 21 each test
            // one flag being 0, so DALDARA n reads Flag(n-1), which is D over 4*(n-1) bars. For
            // example, DALDARA 5 reads Flag4, the 16-bar reading. Any other DALDARA value gives NaN, so no
            // bar is coloured by this series.
            FormulaData AA1 = IF(DALDARA == 1 & Z < REF(Z, 1) & CloseUp, STOCK, IF(DALDARA == 2 & Flag1 == 0 & CloseUp, STOCK, IF(DALDARA == 3 & Flag2 == 0 & CloseUp, STOCK, IF(DALDARA == 4 & Flag3 == 0 & CloseUp, STOCK, IF(DALDARA == 5 & Flag4 == 0 & CloseUp, STOCK, IF(DALDARA == 6 & Flag5 == 0 & CloseUp, STOCK, IF(DALDARA == 7 & Flag6 == 0 & CloseUp, STOCK, IF(DALDARA == 8 & Flag7 == 0 & CloseUp, STOCK, IF(DALDARA == 9 & Flag8 == 0 & CloseUp, STOCK, IF(DALDARA == 10 & Flag9 == 0 & CloseUp, STOCK, IF(DALDARA == 11 & Flag10 == 0 & CloseUp, STOCK, IF(DALDARA == 12 & Flag11 == 0 & CloseUp, STOCK, IF(DALDARA == 13 & Flag12 == 0 & CloseUp, STOCK, IF(DALDARA == 14 & Flag13 == 0 & CloseUp, STOCK, IF(DALDARA == 15 & Flag14 == 0 & CloseUp, STOCK, IF(DALDARA == 16 & Flag15 == 0 & CloseUp, STOCK, IF(DALDARA == 17 & Flag16 == 0 & CloseUp, STOCK, IF(DALDARA == 18 & Flag17 == 0 & CloseUp, STOCK, IF(DALDARA == 19 & Flag18 == 0 & CloseUp, STOCK, IF(DALDARA == 20 & Flag19 == 0 & CloseUp, STOCK, IF(DALDARA == 21 & Flag20 == 0 & CloseUp, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Close lt Yesterday's Close
            FormulaData AA2 = IF(DALDARA == 1 & Z < REF(Z, 1) & CloseDn, STOCK, IF(DALDARA == 2 & Flag1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & Flag2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & Flag3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & Flag4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & Flag5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & Flag6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & Flag7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & Flag8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & Flag9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & Flag10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & Flag11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & Flag12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & Flag13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & Flag14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & Flag15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & Flag16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & Flag17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & Flag18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & Flag19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & Flag20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Close gt Yesterday's Close
            FormulaData AA3 = IF(DALDARA == 1 & Z >= REF(Z, 1) & CloseUp, STOCK, IF(DALDARA == 2 & Flag1 == 1 & CloseUp, STOCK, IF(DALDARA == 3 & Flag2 == 1 & CloseUp, STOCK, IF(DALDARA == 4 & Flag3 == 1 & CloseUp, STOCK, IF(DALDARA == 5 & Flag4 == 1 & CloseUp, STOCK, IF(DALDARA == 6 & Flag5 == 1 & CloseUp, STOCK, IF(DALDARA == 7 & Flag6 == 1 & CloseUp, STOCK, IF(DALDARA == 8 & Flag7 == 1 & CloseUp, STOCK, IF(DALDARA == 9 & Flag8 == 1 & CloseUp, STOCK, IF(DALDARA == 10 & Flag9 == 1 & CloseUp, STOCK, IF(DALDARA == 11 & Flag10 == 1 & CloseUp, STOCK, IF(DALDARA == 12 & Flag11 == 1 & CloseUp, STOCK, IF(DALDARA == 13 & Flag12 == 1 & CloseUp, STOCK, IF(DALDARA == 14 & Flag13 == 1 & CloseUp, STOCK, IF(DALDARA == 15 & Flag14 == 1 & CloseUp, STOCK, IF(DALDARA == 16 & Flag15 == 1 & CloseUp, STOCK, IF(DALDARA == 17 & Flag16 == 1 & CloseUp, STOCK, IF(DALDARA == 18 & Flag17 == 1 & CloseUp, STOCK, IF(DALDARA == 19 & Flag18 == 1 & CloseUp, STOCK, IF(DALDARA == 20 & Flag19 == 1 & CloseUp, STOCK, IF(DALDARA == 21 & Flag20 == 1 & CloseUp, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Close lt Yesterday's Close
            FormulaData AA4 = IF(DALDARA == 1 & Z >= REF(Z, 1) & CloseDn, STOCK, IF(DALDARA == 2 & Flag1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & Flag2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & Flag3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & Flag4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & Flag5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & Flag6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & Flag7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & Flag8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & Flag9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & Flag10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & Flag11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & Flag12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & Flag13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & Flag14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & Flag15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & Flag16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & Flag17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & Flag18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & Flag19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & Flag20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Price below Min PL | Close GT Yest Close
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & CloseUp, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Price below Min PL | Close LT Yest Close
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Price Abv MaxPl | Close GT YestClose
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseUp, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Price Abv MaxPL | Close LT YestClose
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Price In PL Range | Close GT Yest Close
            FormulaData AA9  = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseUp, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // Price In PL Range | Close LT Yest Close
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Price below Min TK | Close GT Yest Close
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & CloseUp, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Price below Min TK | Close LT Yest Close
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Price Abv MaxTK | Close GT YestClose
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseUp, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Price Abv MaxTK | Close LT YestClose
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Price In TK Range | Close GT Yest Close
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseUp, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // Price In TK Range | Close LT Yest Close
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);
            // Only the series listed here are returned, so a new output must also be added to this
            // list. The order is nine bands, five cloud lines, six cloud fills, three price lines,
            // two price-line fills and the sixteen colour series.
            return new FormulaPackage(UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FillCloudAA, FillCloudAB, FillCloudCA, FillCloudCB, FillCloudEA, FillCloudEB, DD, DD1, WD, FillPLup, FillPLdn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16);
        }

        /// <summary>
        /// Fixed name for the formula that does not depend on any parameter.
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
}
