/*
 * Draws a price study: ATR-scaled bands around a twice-smoothed typical price, Ichimoku-style
 * lines with shaded regions, short pivot averages with fills, and recoloured price bars. The
 * constructor registers the parameters. Run builds every series in one pass from the parameter
 * fields and returns them together in a FormulaPackage. For bar colouring, DALDARA picks one rule.
 * Values 1 to 21 use momentum flags over lookbacks of 5 to 100 bars, 22 uses the pivot averages,
 * and 23 uses Tenkan and Kijun. Each colour series is NaN wherever its rule does not hold, so only
 * the bars that match are drawn.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	/// <summary>
	/// An indicator with no state beyond its parameter fields. Every call to Run rebuilds all
	/// series from scratch.
	/// </summary>
	[UserCategory("HK")]
    public class DALDARA_HK_OB20_Momentum_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase {
        /// <summary>
        /// Number of bars in the typical-price average behind MID, and so behind the centre of
        /// every band. Its parameter allows 10 to 100 and defaults to 60.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback for the Tenkan midpoint of high and low.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways in Run: as the Kijun lookback, as the forward offset of Chikou, as the
        /// backward shift of both Senkou spans, and doubled as the Senkou B lookback.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only a value of 0 hides Chikou. Any other value draws it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colouring rule. Values outside 1 to 23 match no branch and leave every
        /// colour series empty.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_Momentum_5_Thru_100_IC_ATR_Bands_PL_Dots() {
            // Each parameter gives a name, a default, a minimum and a maximum. DALDARA runs from 0 to
            // 23, and each value chooses one colouring rule in Run.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.UseDefault);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.UseDefault);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.UseDefault);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.UseDefault);
            // With the defaults of 9 and 26, Senkou B looks back 52 bars and both spans are
            // shifted 26 bars.
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.UseDefault);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.UseDefault);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.UseDefault);
        }

        /// <summary>
        /// Builds the series in dependency order, so each series is defined before any expression
        /// that reads it. DP is stored on the base class before any price series is read.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            
            // Averages the typical price (H+L+C)/3 over BBN bars, read one bar back. With BBN at
            // 60, bar t averages bars t-60 to t-1, so the current bar's own prices never enter.
            // MID only feeds Base and is not one of the returned series.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            
            // Smooths MID a second time over a fixed 60 bars, so the band centre lags by both
            // windows plus the one-bar shift.
            FormulaData Base = MA(MID, 60);
            Base.Name = "Base";

            // A is the 10-bar ATR. TR, its 60-bar average, is the unit that scales every band
            // offset.
            FormulaData A = 1 * ATR(10);
            A.Name = "A";

            FormulaData TR = MA(A, 60);
            TR.Name = "TR";

            // The bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 TR. With Base 100
            // and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 are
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

            // Cen plots Base's values as the band centre, under its own name and style.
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

            
            // Midpoint of the highest high and lowest low over the lookback. A highest high of 110
            // and a lowest low of 100 give 105. Kijun works the same way over KIJUNPERIOD.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT == 0 is one C# bool, so the choice applies to the whole series rather
            // than bar by bar. If it is 0, every bar is NaN. Otherwise the negative REF offset
            // reads the close KIJUNPERIOD bars later, so with 26, bar t shows the close of bar
            // t+26.
            FormulaData Chikou = IF((FormulaData)(CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
                
            // Per-bar lower and upper of Tenkan and Kijun. They feed the CvT and CvB fills and the
            // DALDARA 23 zones.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
                
            // Takes the Tenkan–Kijun midpoint from KIJUNPERIOD bars back. With the default, bar t
            // shows the value computed at bar t-26.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
                
            // Midpoint of the highest high and lowest low over twice KIJUNPERIOD (52 bars by
            // default), shifted back by the same KIJUNPERIOD as Senkou A.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
                
            // Bottom and top of the cloud on each bar. CvT and CvB compare Tenkan and Kijun
            // against these.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
                
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
                
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            
            
            
            // CvT shades from the lower of Tenkan and Kijun down to the cloud top, only where both
            // lines are above the whole cloud. CvB mirrors this where both lines are below the
            // cloud bottom. Where the lines overlap the cloud, neither fill applies.
            FormulaData CvT = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            CvT.SetAttrs("Brush#307FFF00");
            FormulaData CvB = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            CvB.SetAttrs("Brush#30F4A460");
            // The cloud is shaded in one of two brushes depending on which span is higher. Where
            // the spans are equal, neither fill applies.
            FormulaData CvBA = FILLRGN(SenkouA > SenkouB,SenkouA, SenkouB);
            CvBA.SetAttrs("Brush#300000FF");
            FormulaData CvBB = FILLRGN(SenkouB > SenkouA,SenkouA, SenkouB);
            CvBB.SetAttrs("Brush#30FF0000");
            // Tenkan and Kijun are shaded in the same way: one brush where Tenkan is higher, the
            // other where Kijun is higher, and no fill where they are equal.
            FormulaData CvTK = FILLRGN(Tenkan > Kijun,Tenkan, Kijun);
            CvTK.SetAttrs("Brush#3500FFFF");
            FormulaData CvTKA = FILLRGN(Kijun > Tenkan,Tenkan, Kijun);
            CvTKA.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            
            
            // DD is the 3-bar typical-price average shifted one bar, and DD1 shifts it once more.
            // Their max and min, PLmx and PLmn, bound the pivot zone used by DALDARA 22.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // 15-bar typical-price average read one bar back. It is drawn but not read by any
            // colouring rule.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
                
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            
            // AUP shades between DD and DD1 where DD is above its previous value, and ADN where it
            // is below. Equal values get no shading.
            FormulaData AUP = FILLRGN(DD > DD1,DD, DD1);
            AUP.SetAttrs("Brush#5000FF00");
            FormulaData ADN = FILLRGN(DD < DD1,DD, DD1);
            ADN.SetAttrs("Brush#80008000");
            
            // Each MTMk is the close minus the close 5·k bars ago, which covers lookbacks of 5 to
            // 100 bars. A close of 120 against 125 a hundred bars earlier gives an MTM20 of -5.
            FormulaData MTM1 = CLOSE - REF(CLOSE, 5);
            MTM1.Name = "MTM1";
            FormulaData MTM2 = CLOSE - REF(CLOSE, 10);
            MTM2.Name = "MTM2";
            FormulaData MTM3 = CLOSE - REF(CLOSE, 15);
            MTM3.Name = "MTM3";
            FormulaData MTM4 = CLOSE - REF(CLOSE, 20);
            MTM4.Name = "MTM4";
            FormulaData MTM5 = CLOSE - REF(CLOSE, 25);
            MTM5.Name = "MTM5";
            FormulaData MTM6 = CLOSE - REF(CLOSE, 30);
            MTM6.Name = "MTM6";
            FormulaData MTM7 = CLOSE - REF(CLOSE, 35);
            MTM7.Name = "MTM7";
            FormulaData MTM8 = CLOSE - REF(CLOSE, 40);
            MTM8.Name = "MTM8";
            FormulaData MTM9 = CLOSE - REF(CLOSE, 45);
            MTM9.Name = "MTM9";
            FormulaData MTM10 = CLOSE - REF(CLOSE, 50);
            MTM10.Name = "MTM10";
            FormulaData MTM11 = CLOSE - REF(CLOSE, 55);
            MTM11.Name = "MTM11";
            FormulaData MTM12 = CLOSE - REF(CLOSE, 60);
            MTM12.Name = "MTM12";
            FormulaData MTM13 = CLOSE - REF(CLOSE, 65);
            MTM13.Name = "MTM13";
            FormulaData MTM14 = CLOSE - REF(CLOSE, 70);
            MTM14.Name = "MTM14";
            FormulaData MTM15 = CLOSE - REF(CLOSE, 75);
            MTM15.Name = "MTM15";
            FormulaData MTM16 = CLOSE - REF(CLOSE, 80);
            MTM16.Name = "MTM16";
            FormulaData MTM17 = CLOSE - REF(CLOSE, 85);
            MTM17.Name = "MTM17";
            FormulaData MTM18 = CLOSE - REF(CLOSE, 90);
            MTM18.Name = "MTM18";
            FormulaData MTM19 = CLOSE - REF(CLOSE, 95);
            MTM19.Name = "MTM19";
            FormulaData MTM20 = CLOSE - REF(CLOSE, 100);
            MTM20.Name = "MTM20";
                
            // Each flag is 1 where its momentum is at least 0, so an unchanged close counts as
            // non-negative. The flags feed Total and rules 2 to 21.
            FormulaData A1 = IF(MTM1 >= 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(MTM2 >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(MTM3 >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(MTM4 >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(MTM5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(MTM6 >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(MTM7 >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(MTM8 >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(MTM9 >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(MTM10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(MTM11 >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(MTM12 >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(MTM13 >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(MTM14 >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(MTM15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(MTM16 >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(MTM17 >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(MTM18 >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(MTM19 >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(MTM20 >= 0, 1, 0);
            A20.Name = "A20";
                
            // Total counts how many of the twenty lookbacks are non-negative, from 0 to 20. If 14
            // flags are 1, Total is 14. DALDARA 1 colours by whether this count fell against the prior
            // bar.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            
            // Closeup includes an unchanged close and CloseDn is its strict complement. On any bar
            // where both closes are known, exactly one of them holds, and that decides between the
            // white-brush and filled style in each colour pair below.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            
            // Each AA series plots the bar only where its condition holds and NaN elsewhere. Only
            // the branch whose DALDARA value matches can fire, so one setting selects one rule. DALDARA 1
            // compares Total with the previous bar. DALDARA n from 2 to 21 reads A(n-1), which looks
            // back 5*(n-1) bars. So DALDARA 2 uses the 5-bar momentum and DALDARA 21 the 100-bar one. DALDARA
            // 0, and 22 or 23 here, leave all four of AA1 to AA4 empty.
            FormulaData AA1 = IF((FormulaData)(DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK,
                IF((FormulaData)(DALDARA == 2) & A1 == 0 & Closeup, STOCK,
                    IF((FormulaData)(DALDARA == 3) & A2 == 0 & Closeup, STOCK,
                        IF((FormulaData)(DALDARA == 4) & A3 == 0 & Closeup, STOCK,
                            IF((FormulaData)(DALDARA == 5) & A4 == 0 & Closeup, STOCK,
                                IF((FormulaData)(DALDARA == 6) & A5 == 0 & Closeup, STOCK,
                                    IF((FormulaData)(DALDARA == 7) & A6 == 0 & Closeup, STOCK,
                                        IF((FormulaData)(DALDARA == 8) & A7 == 0 & Closeup, STOCK,
                                            IF((FormulaData)(DALDARA == 9) & A8 == 0 & Closeup, STOCK,
                                                IF((FormulaData)(DALDARA == 10) & A9 == 0 & Closeup, STOCK,
                                                    IF((FormulaData)(DALDARA == 11) & A10 == 0 & Closeup, STOCK,
                                                        IF((FormulaData)(DALDARA == 12) & A11 == 0 & Closeup, STOCK,
                                                            IF((FormulaData)(DALDARA == 13) & A12 == 0 & Closeup, STOCK,
                                                                IF((FormulaData)(DALDARA == 14) & A13 == 0 & Closeup, STOCK,
                                                                    IF((FormulaData)(DALDARA == 15) & A14 == 0 & Closeup, STOCK,
                                                                        IF((FormulaData)(DALDARA == 16) & A15 == 0 & Closeup, STOCK,
                                                                            IF((FormulaData)(DALDARA == 17) & A16 == 0 & Closeup, STOCK,
                                                                                IF((FormulaData)(DALDARA == 18) & A17 == 0 & Closeup, STOCK,
                                                                                    IF((FormulaData)(DALDARA == 19) & A18 == 0 & Closeup, STOCK,
                                                                                        IF((FormulaData)(DALDARA == 20) & A19 == 0 & Closeup, STOCK,
                                                                                            IF((FormulaData)(DALDARA == 21) & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // Each branch casts the scalar DALDARA test to FormulaData so it can be combined with
            // the per-bar series by &. AA1 takes bars where the selected flag is 0 (or, for
            // DALDARA 1, Total fell) and the close is up.
            AA1.Name = "AA1";
            // Negative momentum with an up close draws with a white brush and a dark red colour.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same conditions as AA1 but with a down close. For any DALDARA from 1 to 21, AA1 to
            // AA4 split the bars: flag 0 or 1 (Total lower or not) crossed with an up or down
            // close. On bars with defined inputs, exactly one of the four is drawn. For example,
            // with DALDARA 7, an MTM6 of -2 and a close above the previous one, only AA1 is drawn.
            FormulaData AA2 = IF((FormulaData)(DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK,
                IF((FormulaData)(DALDARA == 2) & A1 == 0 & CloseDn, STOCK,
                    IF((FormulaData)(DALDARA == 3) & A2 == 0 & CloseDn, STOCK,
                        IF((FormulaData)(DALDARA == 4) & A3 == 0 & CloseDn, STOCK,
                            IF((FormulaData)(DALDARA == 5) & A4 == 0 & CloseDn, STOCK,
                                IF((FormulaData)(DALDARA == 6) & A5 == 0 & CloseDn, STOCK,
                                    IF((FormulaData)(DALDARA == 7) & A6 == 0 & CloseDn, STOCK,
                                        IF((FormulaData)(DALDARA == 8) & A7 == 0 & CloseDn, STOCK,
                                            IF((FormulaData)(DALDARA == 9) & A8 == 0 & CloseDn, STOCK,
                                                IF((FormulaData)(DALDARA == 10) & A9 == 0 & CloseDn, STOCK,
                                                    IF((FormulaData)(DALDARA == 11) & A10 == 0 & CloseDn, STOCK,
                                                        IF((FormulaData)(DALDARA == 12) & A11 == 0 & CloseDn, STOCK,
                                                            IF((FormulaData)(DALDARA == 13) & A12 == 0 & CloseDn, STOCK,
                                                                IF((FormulaData)(DALDARA == 14) & A13 == 0 & CloseDn, STOCK,
                                                                    IF((FormulaData)(DALDARA == 15) & A14 == 0 & CloseDn, STOCK,
                                                                        IF((FormulaData)(DALDARA == 16) & A15 == 0 & CloseDn, STOCK,
                                                                            IF((FormulaData)(DALDARA == 17) & A16 == 0 & CloseDn, STOCK,
                                                                                IF((FormulaData)(DALDARA == 18) & A17 == 0 & CloseDn, STOCK,
                                                                                    IF((FormulaData)(DALDARA == 19) & A18 == 0 & CloseDn, STOCK,
                                                                                        IF((FormulaData)(DALDARA == 20) & A19 == 0 & CloseDn, STOCK,
                                                                                            IF((FormulaData)(DALDARA == 21) & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mirror of AA1 for a selected flag of 1. For DALDARA 1 this means Total did not drop,
            // with an up close, and the bar draws white with a blue colour.
            FormulaData AA3 = IF((FormulaData)(DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK,
                IF((FormulaData)(DALDARA == 2) & A1 == 1 & Closeup, STOCK,
                    IF((FormulaData)(DALDARA == 3) & A2 == 1 & Closeup, STOCK,
                        IF((FormulaData)(DALDARA == 4) & A3 == 1 & Closeup, STOCK,
                            IF((FormulaData)(DALDARA == 5) & A4 == 1 & Closeup, STOCK,
                                IF((FormulaData)(DALDARA == 6) & A5 == 1 & Closeup, STOCK,
                                    IF((FormulaData)(DALDARA == 7) & A6 == 1 & Closeup, STOCK,
                                        IF((FormulaData)(DALDARA == 8) & A7 == 1 & Closeup, STOCK,
                                            IF((FormulaData)(DALDARA == 9) & A8 == 1 & Closeup, STOCK,
                                                IF((FormulaData)(DALDARA == 10) & A9 == 1 & Closeup, STOCK,
                                                    IF((FormulaData)(DALDARA == 11) & A10 == 1 & Closeup, STOCK,
                                                        IF((FormulaData)(DALDARA == 12) & A11 == 1 & Closeup, STOCK,
                                                            IF((FormulaData)(DALDARA == 13) & A12 == 1 & Closeup, STOCK,
                                                                IF((FormulaData)(DALDARA == 14) & A13 == 1 & Closeup, STOCK,
                                                                    IF((FormulaData)(DALDARA == 15) & A14 == 1 & Closeup, STOCK,
                                                                        IF((FormulaData)(DALDARA == 16) & A15 == 1 & Closeup, STOCK,
                                                                            IF((FormulaData)(DALDARA == 17) & A16 == 1 & Closeup, STOCK,
                                                                                IF((FormulaData)(DALDARA == 18) & A17 == 1 & Closeup, STOCK,
                                                                                    IF((FormulaData)(DALDARA == 19) & A18 == 1 & Closeup, STOCK,
                                                                                        IF((FormulaData)(DALDARA == 20) & A19 == 1 & Closeup, STOCK,
                                                                                            IF((FormulaData)(DALDARA == 21) & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Flag 1 (or Total not lower) with a down close. These bars draw filled in blue.
            FormulaData AA4 = IF((FormulaData)(DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK,
                IF((FormulaData)(DALDARA == 2) & A1 == 1 & CloseDn, STOCK,
                    IF((FormulaData)(DALDARA == 3) & A2 == 1 & CloseDn, STOCK,
                        IF((FormulaData)(DALDARA == 4) & A3 == 1 & CloseDn, STOCK,
                            IF((FormulaData)(DALDARA == 5) & A4 == 1 & CloseDn, STOCK,
                                IF((FormulaData)(DALDARA == 6) & A5 == 1 & CloseDn, STOCK,
                                    IF((FormulaData)(DALDARA == 7) & A6 == 1 & CloseDn, STOCK,
                                        IF((FormulaData)(DALDARA == 8) & A7 == 1 & CloseDn, STOCK,
                                            IF((FormulaData)(DALDARA == 9) & A8 == 1 & CloseDn, STOCK,
                                                IF((FormulaData)(DALDARA == 10) & A9 == 1 & CloseDn, STOCK,
                                                    IF((FormulaData)(DALDARA == 11) & A10 == 1 & CloseDn, STOCK,
                                                        IF((FormulaData)(DALDARA == 12) & A11 == 1 & CloseDn, STOCK,
                                                            IF((FormulaData)(DALDARA == 13) & A12 == 1 & CloseDn, STOCK,
                                                                IF((FormulaData)(DALDARA == 14) & A13 == 1 & CloseDn, STOCK,
                                                                    IF((FormulaData)(DALDARA == 15) & A14 == 1 & CloseDn, STOCK,
                                                                        IF((FormulaData)(DALDARA == 16) & A15 == 1 & CloseDn, STOCK,
                                                                            IF((FormulaData)(DALDARA == 17) & A16 == 1 & CloseDn, STOCK,
                                                                                IF((FormulaData)(DALDARA == 18) & A17 == 1 & CloseDn, STOCK,
                                                                                    IF((FormulaData)(DALDARA == 19) & A18 == 1 & CloseDn, STOCK,
                                                                                        IF((FormulaData)(DALDARA == 20) & A19 == 1 & CloseDn, STOCK,
                                                                                            IF((FormulaData)(DALDARA == 21) & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours by where the close sits against the two 3-bar pivot averages. Red
            // means below both, blue means at or above both, and gold means between them (or on
            // PLmn). AA5 to AA10 return NaN for every other DALDARA value.
            FormulaData AA5 = IF((FormulaData)(DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF((FormulaData)(DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF((FormulaData)(DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF((FormulaData)(DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF((FormulaData)(DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF((FormulaData)(DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same red, blue and gold scheme, measured against the lower and upper
            // of Tenkan and Kijun rather than the pivot averages.
            FormulaData AA11 = IF((FormulaData)(DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF((FormulaData)(DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF((FormulaData)(DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF((FormulaData)(DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF((FormulaData)(DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF((FormulaData)(DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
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
            
            // Packages 41 series. Intermediates such as MID, Base, A, TR, the MTM and A flags,
            // Total and the min/max helpers are read above but are not among them.
            return new FormulaPackage(new FormulaData[]{UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CvT, CvB, CvBA, CvBB, CvTK, CvTKA, DD, DD1, WD, AUP, ADN, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
        }
        
        /// <summary>
        /// A fixed name that does not change with the parameters.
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
