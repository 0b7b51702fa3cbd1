/*
 * Builds chart series from the data provider DP. It draws lines at PZ1 and PZ2 multiples of
 * STDP(CLOSE, BBN) around MID, which is built from a REF'd MA of (H + L + C) / 3. It also draws
 * Tenkan, Kijun and Senkou lines with shaded regions between them, short price levels from DD, DD1
 * and WD, and candle series coloured by one of four schemes that DALDARA selects. The constructor
 * registers the parameters held in the public fields, and Run reads those fields after storing DP.
 * Each block in Run builds on series made earlier, so a series must be defined before any
 * condition that uses it. Scoring compares CLOSE with a 6-bar and an 18-bar EMA to get Total.
 * Total, together with Closeup/CloseDn, PLmn/PLmx and MnTK/MxTK, decides which candle series hold
 * STOCK values and which stay NaN.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;

    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_TADP_C_6_18_EMA_w_IC_BB60_PL_Dots : FormulaBase
    {
        // Bollinger Bands
        public double BBN;
        /// <summary>
        /// PZ1 and PZ2 multiply STDP(CLOSE, BBN) to set how far HL/LL and HL2/LL2 sit from MID.
        /// </summary>
        public double PZ1;
        public double PZ2;

        // Ichimoku Cloud
        public double TENKANPERIOD;
        /// <summary>
        /// KIJUNPERIOD sets the Kijun window, half of SenkouB's window and the REF offset used by
        /// SenkouA, SenkouB and Chikou; with the default 26, SenkouB's HHV/LLV span 52 bars.
        /// </summary>
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;

        // A_Pretty_Candle
        public double DALDARA;

        /// <summary>
        /// Registers one parameter per public field. Run uses DALDARA to pick the candle scheme: 1
        /// by the sign of Total, 2 by which scoring term fires, 3 by zone against DD/DD1, and 4 by
        /// zone against Tenkan/Kijun. Any other value leaves every candle series NaN.
        /// </summary>
        public DALDARA_HK_TADP_C_6_18_EMA_w_IC_BB60_PL_Dots()
        {
            // Bollinger Bands
            AddParam("BBN", "60", "10", "100", "");
            AddParam("Pz1", "1", ".8", "3", "");
            AddParam("Pz2", "2", "1.8", "4", "");

            // Ichimoku Cloud
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");

            // A_Pretty_Candle
            AddParam("DALDARA", "1", "0", "4", "");
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // DataProvider is set from DP before any series below is built.
            DataProvider = DP;
            //_____________________ Bollinger Bands

            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            // MID is the centre of all four band lines. Its average takes (H + L + C) / 3, while
            // the band width below is measured on CLOSE alone.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The inner pair uses PZ1 and the outer pair PZ2. For example, with MID 100, STDP 2,
            // PZ1 1 and PZ2 2, HL is 102, LL is 98, HL2 is 104 and LL2 is 96.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");

            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");

            // Hides the text labels of the five band lines; the lines themselves are still
            // returned in the package.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            //_____________________ Ichimoku Cloud

            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");

            // Kijun uses the same HHV/LLV midpoint as Tenkan, only over KIJUNPERIOD. With the
            // defaults 9 and 26, Kijun reacts more slowly.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");

            // At CHIKOU_PLT 0 every Chikou value is NaN and nothing draws; any other value gives
            // REF(C, -KIJUNPERIOD). The negative offset is the opposite sign to the one SenkouA
            // and SenkouB use.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. Rgn1 and Rgn2
            // use them, and so do the DALDARA 4 zones.
            FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun }); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun }); MxTK.Name = "MxTK";
            ; ; FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            ; ; FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";

            // SenkouA averages Tenkan and Kijun. SenkouB takes the HHV/LLV midpoint over twice
            // KIJUNPERIOD. Both go through REF with the same KIJUNPERIOD offset, so they stay
            // aligned with each other.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB are the lower and upper Senkou values per bar; only the Rgn1 and
            // Rgn2 tests use them.
            FormulaData MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB }); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB }); MxSAB.Name = "MxSAB";
            ; ; FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
            ; ; FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";

            // Rgn1 fills only when both Tenkan and Kijun sit above both Senkou lines, and Rgn2
            // only when both sit below them. For example, Tenkan 105, Kijun 103, SenkouA 101 and
            // SenkouB 99 give MnTK 103 > MxSAB 101, so Rgn1 fills.
            FormulaData Rgn1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); Rgn1.SetAttrs("Brush#307FFF00");
            FormulaData Rgn2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); Rgn2.SetAttrs("Brush#30F4A460");
            // Rgn3 and Rgn4, like Rgn5 and Rgn6, pass the same two bounds in the same order and
            // differ only in condition and brush. With strict comparisons, a bar where the two
            // lines are equal fills neither.
            FormulaData Rgn3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); Rgn3.SetAttrs("Brush#300000FF");
            FormulaData Rgn4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); Rgn4.SetAttrs("Brush#30FF0000");
            FormulaData Rgn5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); Rgn5.SetAttrs("Brush#3500FFFF");
            FormulaData Rgn6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); Rgn6.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //_____________________ PriceLevels

            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD passed through REF with 1. WD uses the same construction as DD, but with
            // 15 instead of 3 as the MA argument.
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn hold the upper and lower of DD and DD1 per bar; only the DALDARA 3
            // conditions read them.
            FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 }); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 }); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Both tests are strict, so a bar with DD equal to DD1 is not shaded.
            FormulaData Rgn11 = FILLRGN(DD > DD1, DD, DD1); Rgn11.SetAttrs("Brush#5000FF00");
            FormulaData Rgn22 = FILLRGN(DD < DD1, DD, DD1); Rgn22.SetAttrs("Brush#80008000");

            //_____________________ Scoring System

            FormulaData ML1 = EMA(CLOSE, 6); ML1.Name = "ML1";
            // The 6 and 18 EMA lengths are fixed here and are not parameters.
            FormulaData ML2 = EMA(CLOSE, 18); ML2.Name = "ML2";

            // Each term fires for one strict ordering of ML1, ML2 and CLOSE. A close between the
            // two EMAs scores ±1, a close beyond both against their order scores ±2, and a close
            // beyond both with their order scores ±3. For example, ML1 10, ML2 12 and CLOSE 11
            // give RecP 1 and Total 1. Any tie among the three values leaves all six terms at 0.
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");

            // At most one of the six terms is non-zero, so Total ranges over -3..3. DALDARA 1 treats 0
            // as bullish because it tests Total >= 0.
            FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // Closeup uses >=, so an unchanged close counts as up. CloseDn is its strict opposite.
            // For example, closes of 10 then 10 make Closeup true and CloseDn false.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Only series whose DALDARA matches the parameter ever produce values. The rest are all
            // NaN and draw nothing, so DALDARA 0 leaves candles uncoloured by this formula.
            FormulaData AA1 = IF(DALDARA == 1 & Total >= 0 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Within each colour pair, the Closeup candle gets BRUSHWhite and the CloseDn candle a
            // brush of its own colour. The four DALDARA 1 conditions cover every combination of
            // Total's sign and close direction.
            FormulaData AA2 = IF(DALDARA == 1 & Total >= 0 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA3 = IF(DALDARA == 1 & Total < 0 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA4 = IF(DALDARA == 1 & Total < 0 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // DALDARA 2 keys on the single scoring term that fired. On a tie bar, where all six
            // terms are 0, none of AA5 to AA16 matches and the candle stays uncoloured, whereas
            // DALDARA 1 would draw it as Total >= 0.
            FormulaData AA5 = IF(DALDARA == 2 & RecP == 1 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            FormulaData AA6 = IF(DALDARA == 2 & RecP == 1 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            FormulaData AA7 = IF(DALDARA == 2 & WarnP == -1 & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            FormulaData AA8 = IF(DALDARA == 2 & WarnP == -1 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
            FormulaData AA9 = IF(DALDARA == 2 & AcumP == 2 & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA10 = IF(DALDARA == 2 & AcumP == 2 & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA11 = IF(DALDARA == 2 & DispP == -2 & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 2 & DispP == -2 & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 2 & BullP == 3 & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA14 = IF(DALDARA == 2 & BullP == 3 & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData AA15 = IF(DALDARA == 2 & BearP == -3 & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA16 = IF(DALDARA == 2 & BearP == -3 & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Below PLmn is red and at or above PLmx is blue. A close exactly on PLmn, below
            // PLmx, is gold. When DD equals DD1, a close at that level falls only in the blue
            // case.
            FormulaData AA17 = IF(DALDARA == 3 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA18 = IF(DALDARA == 3 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA19 = IF(DALDARA == 3 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA20 = IF(DALDARA == 3 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // For example, DD 101 and DD1 99 give PLmn 99 and PLmx 101. A close of 100 is gold,
            // 101 is blue and 98 is red.
            FormulaData AA21 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA22 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // This uses the same three zones as DALDARA 3, but against the Tenkan/Kijun pair. A close
            // exactly on MnTK, below MxTK, is gold.
            FormulaData AA23 = IF(DALDARA == 4 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA24 = IF(DALDARA == 4 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // For example, Tenkan 50 and Kijun 52 give MnTK 50 and MxTK 52. A close of 51 falls in
            // AA27/AA28, 52 in AA25/AA26, and 49 in AA23/AA24.
            FormulaData AA25 = IF(DALDARA == 4 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA25.Name = "AA25"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA26 = IF(DALDARA == 4 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA26.Name = "AA26"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA27 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA27.Name = "AA27"; AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA28 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA28.Name = "AA28"; AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the labels of all 28 candle series. The package below returns only drawn
            // series; intermediates such as Total, ML1, ML2, PLmx, PLmn, MnTK and MxTK only feed
            // conditions and are left out of it.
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
            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false);
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false);

            return new FormulaPackage(new[] {MID, HL, LL, HL2, LL2,
                                                Tenkan, Kijun, Chikou, SenkouA, SenkouB, Rgn1, Rgn2, Rgn3, Rgn4, Rgn5, Rgn6,
                                                DD, DD1, WD, Rgn11, Rgn22, 
                                                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16,
                                                AA17, AA18, AA19, AA20, AA21, AA22,
                                                AA23, AA24, AA25, AA26, AA27, AA28}, "");
        } //Run

        public override string LongName { get { return "Bands"; } }
        /// <summary>
        /// Description returns fixed text that Run never reads, and the averages in Run always take
        /// (H + L + C) / 3.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\n" +
                       "Possible combos:\n" +
                       "5/17/5_\n" +
                       "5/35/5\n" +
                       "_10/70/10_\n" +
                       "4/34/4_\n" +
                       "25/85/25\n" +
                       "_25/175/25";
            }
        }
    } //Class
} //Namespace
