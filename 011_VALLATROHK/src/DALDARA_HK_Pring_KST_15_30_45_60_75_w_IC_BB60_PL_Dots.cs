/*
 * Builds a chart overlay from one data provider: bands around a lagged average of typical price,
 * Tenkan, Kijun and Senkou midpoint lines with shaded regions, a short pair of lagged averages,
 * and price bars recoloured by a selectable rule. The constructor registers the parameters, and
 * Run reads the matching public fields, derives every series from high, low and close, and returns
 * the plotted ones in one package. A weighted KST sum, its sign and slope, and each close's move
 * against the prior close feed twenty bar series. Each of these holds the price bar only where its
 * DALDARA mode and test hold, and NaN elsewhere.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_Pring_KST_15_30_45_60_75_w_IC_BB60_PL_Dots: FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double TYPE1;
        /// <summary>
        /// Window length for both the MID average and the close standard deviation that sets the
        /// band width.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Band multipliers: HL/LL sit PZ1 deviations from MID and HL2/LL2 sit PZ2 deviations away.
        /// </summary>
        public double PZ1;
        public double PZ2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// When zero, Chikou is NaN on every bar and draws nothing.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colouring rule tested by AA1–AA20. Any value other than 1, 2 or 3 leaves
        /// every AA series NaN.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Each AddParam call gives a name, a default, a lower and an upper bound. Run reads the
        /// upper-case fields of the same names, and nothing in this class assigns them.
        /// </summary>
        public DALDARA_HK_Pring_KST_15_30_45_60_75_w_IC_BB60_PL_Dots(): base()
        {
            this.AddParam("N1", "5", "2", "200", "", FormulaParamType.INTEGER)
                ;
            this.AddParam("N2", "17", "3", "400", "", FormulaParamType.INTEGER)
                ;
            this.AddParam("N3", "5", "2", "200", "", FormulaParamType.INTEGER)
                ;
            this.AddParam("Type1", "5", "1", "8", "", FormulaParamType.INTEGER)
                ;
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.INTEGER)
                ;
            this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.INTEGER)
                ;
            this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.INTEGER)
                ;
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.INTEGER)
                ;
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.INTEGER)
                ;
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.INTEGER)
                ;
            this.AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.INTEGER)
                ;
            ;
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the instance before H, L, C and STOCK are read below.
            this.DataProvider = DP;
            var TP = ((((this.H + this.L) + this.C)) / 3);
            // REF by 1 keeps the current bar out of its own average. With BBN 60, MID at bar t is
            // the mean typical price of bars t-60 through t-1.
            var MID = REF(MA(TP, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The width uses the population deviation of the close, not of the typical price that
            // MID averages. Example: MID 100, deviation 2, PZ1 1 and PZ2 2 give HL 102, LL 98, HL2
            // 104, LL2 96.
            var HL = (MID + (PZ1 * STDP(this.CLOSE, BBN)));
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            var LL = (MID - (PZ1 * STDP(this.CLOSE, BBN)));
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            var HL2 = (MID + (PZ2 * STDP(this.CLOSE, BBN)));
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = (MID - (PZ2 * STDP(this.CLOSE, BBN)));
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. Highs of 12 and
            // lows of 8 give 10.
            var Tenkan = ((HHV(this.H, TENKANPERIOD) + LLV(this.L, TENKANPERIOD))) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = ((HHV(this.H, KIJUNPERIOD) + LLV(this.L, KIJUNPERIOD))) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // REF is given the negated KIJUNPERIOD, so the close is taken from the opposite
            // direction to the SenkouA/SenkouB offset.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(this.C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // The lower and upper of the Tenkan/Kijun pair are used by the shaded regions and by
            // DALDARA mode 3.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // With KijunPeriod 26, the value shown at bar t is the Tenkan/Kijun average from bar
            // t-26.
            var SenkouA = REF(((Tenkan + Kijun) / 2), KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // The window is twice KIJUNPERIOD, so 52 bars by default, and it is shifted by the
            // same KIJUNPERIOD as SenkouA.
            var SenkouB = REF((HHV(this.H, 2 * KIJUNPERIOD) + LLV(this.L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // Shaded only where both Tenkan and Kijun lie above the higher Senkou line. GoldRG
            // below is the mirror case, where both lie under the lower one.
            var RedRG = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            RedRG.SetAttrs("Brush#307FFF00");
            var GoldRG = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            GoldRG.SetAttrs("Brush#30F4A460");
            // These two fills split the area between the Senkou lines by which one is higher. On
            // bars where they are equal, neither fills.
            var BlueRG = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            BlueRG.SetAttrs("Brush#300000FF");
            var RedRG2 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            RedRG2.SetAttrs("Brush#30FF0000");
            // The same split is applied to Tenkan and Kijun, and equality again leaves the bar
            // unshaded.
            var CyanRG = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            CyanRG.SetAttrs("Brush#3500FFFF");
            var MagentaRG = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            MagentaRG.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // Previous bar's 3-bar average of typical price. DD1 shifts it one bar further, so the
            // pair compares consecutive lagged averages.
            var DD = REF(MA((((this.H + this.L) + this.C) / 3), 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // The same construction with 15 bars. It is plotted only and feeds no condition.
            var WD = REF(MA((((this.H + this.L) + this.C) / 3), 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the channel between DD and DD1 that DALDARA mode 2 tests the close
            // against.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Cll2 shades where DD rose from DD1 and CI where it fell. Equal values get neither.
            var Cll2 = FILLRGN(DD > DD1, DD, DD1);
            Cll2.SetAttrs("Brush#5000FF00");
            var CI = FILLRGN(DD < DD1, DD, DD1);
            CI.SetAttrs("Brush#80008000");
            // The weights 1 to 5 sum to 15, so this is a weighted mean of five EMA-smoothed ROR
            // series. If every component were 2, the result is (2+4+6+8+10)/15 = 2.
            var KST = ((((((EMA(ROR(this.C, 15), 15) * 1) + (EMA(ROR(this.C, 30), 30) * 2)) + (EMA(ROR(this.C, 45), 45) * 3)) + (EMA(ROR(this.C, 60), 60) * 4)) + (EMA(ROR(this.C, 75), 75) * 5))) / 15;
            KST.Name = "KST";
            // A KST of exactly 0 counts as bullish, because Con1 uses >=.
            var Con1 = KST >= 0;
            Con1.Name = "Con1";
            var Con2 = KST < 0;
            Con2.Name = "Con2";
            var Con3 = KST > REF(KST, 1);
            Con3.Name = "Con3";
            var Con4 = KST < REF(KST, 1);
            Con4.Name = "Con4";
            // KST exactly equal to the previous bar meets neither Con3 nor Con4, so all four flags
            // are 0 there and DALDARA 1 leaves that bar uncoloured.
            var BullRise = IF((Con1 & Con3), 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs(" Width2,ColorLime");
            var BullFall = IF((Con1 & Con4), 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs(" Width2,ColorGreen");
            var BearFall = IF((Con2 & Con4), 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs(" Width2,ColorRed");
            var BearRise = IF((Con2 & Con3), 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs(" Width2,ColorDarkRed");
            // An unchanged close counts as up, so it gets the White-brush variant below.
            var Closeup = this.CLOSE >= REF(this.CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = this.CLOSE < REF(this.CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // DALDARA picks the bar colouring: 1 uses the KST quadrant, 2 the close against the DD/DD1
            // pair, 3 the close against Tenkan/Kijun, and 0 colours nothing. For a given DALDARA, at
            // most one AA series is non-NaN on a bar, because the bull/bear and up/down tests are
            // mutually exclusive.
            var AA1 = IF(((DALDARA == 1) & (BullFall == 1) & Closeup), this.STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            var AA2 = IF(((DALDARA == 1) & (BullFall == 1) & CloseDn), this.STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            var AA3 = IF(((DALDARA == 1) & (BullRise == 1) & Closeup), this.STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            var AA4 = IF(((DALDARA == 1) & (BullRise == 1) & CloseDn), this.STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
            var AA5 = IF(((DALDARA == 1) & (BearFall == 1) & Closeup), this.STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA6 = IF(((DALDARA == 1) & (BearFall == 1) & CloseDn), this.STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA7 = IF(((DALDARA == 1) & (BearRise == 1) & Closeup), this.STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA8 = IF(((DALDARA == 1) & (BearRise == 1) & CloseDn), this.STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Example for mode 2: DD 10.0 and DD1 10.4 give PLmn 10.0 and PLmx 10.4. A close of
            // 9.9 selects AA9 or AA10, 10.4 or more selects AA11 or AA12, and 10.2 selects AA13 or
            // AA14.
            var AA9 = IF(((DALDARA == 2) & (this.CLOSE < PLmn) & Closeup), this.STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA10 = IF(((DALDARA == 2) & (this.CLOSE < PLmn) & CloseDn), this.STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA11 = IF(((DALDARA == 2) & (this.CLOSE >= PLmx) & Closeup), this.STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA12 = IF(((DALDARA == 2) & (this.CLOSE >= PLmx) & CloseDn), this.STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold. When DD equals DD1 the "inside" test
            // cannot hold, so every bar is red or blue.
            var AA13 = IF(((DALDARA == 2) & (this.CLOSE >= PLmn) & (this.CLOSE < PLmx) & Closeup), this.STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA14 = IF(((DALDARA == 2) & (this.CLOSE >= PLmn) & (this.CLOSE < PLmx) & CloseDn), this.STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 3 repeats the mode 2 tests with MnTK and MxTK in place of PLmn and PLmx. With
            // Tenkan 50 and Kijun 52, a close of 49 is red, 52 is blue and 51 is gold.
            var AA15 = IF(((DALDARA == 3) & (this.CLOSE < MnTK) & Closeup), this.STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA16 = IF(((DALDARA == 3) & (this.CLOSE < MnTK) & CloseDn), this.STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA17 = IF(((DALDARA == 3) & (this.CLOSE >= MxTK) & Closeup), this.STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA18 = IF(((DALDARA == 3) & (this.CLOSE >= MxTK) & CloseDn), this.STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // As in mode 2, a close exactly on MnTK, below MxTK, is gold. When Tenkan equals
            // Kijun the bar is red or blue only.
            var AA19 = IF(((DALDARA == 3) & (this.CLOSE >= MnTK) & (this.CLOSE < MxTK) & Closeup), this.STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA20 = IF(((DALDARA == 3) & (this.CLOSE >= MnTK) & (this.CLOSE < MxTK) & CloseDn), this.STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Text display is switched off for each of the twenty bar series, as it was for the
            // lines above.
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
            ;
            
            
            
            
            
            
            
            
            
             // The order of this array is the order of the package's 41 series. KST, the Con
             // flags, PLmx and PLmn, and the other helper series are left out. They only feed the
             // conditions above.
             return new FormulaPackage(new FormulaData[]{
            MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,RedRG,GoldRG,BlueRG,RedRG2,CyanRG,MagentaRG,DD,DD1,WD,Cll2,CI,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20},
            "");
      }
        //nn Formula Public Properties
        public override string LongName
        {
            // Display name returned for the formula.
            get { return "Bands";}
        }
        public override string Description
        {
            // This is plain display text. Nothing in Run parses it or reads Type1.
            get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";}
        }

    }
}
