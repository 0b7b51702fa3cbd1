/*
 * Builds a price-chart study from a data provider. It draws bands around a lagged moving average
 * of the typical price, Ichimoku lines with shaded clouds, and short and long lagged averages with
 * shading between them. It also computes a weighted momentum line, KST, and adds twenty series
 * that redraw the price bars in colours picked by the DALDARA mode. The constructor registers each
 * parameter with a default and a range. Run reads the values through the public fields of the same
 * names, and every series depends on the DataProvider assigned at its start.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_Pring_KST_39_52_78_104_w_IC_BB60_PL_Dots : FormulaBase
    {
        public double N1, N2, N3;
        public double TYPE1, BBN, PZ1, PZ2;
        public double TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        /// <summary>
        /// Each AddParam gives a name, a default, a minimum and a maximum. For example, BBN
        /// defaults to 60 and may range from 10 to 100.
        /// </summary>
        public DALDARA_HK_Pring_KST_39_52_78_104_w_IC_BB60_PL_Dots()
        {
            AddParam("N1", "5", "2", "200");
            AddParam("N2", "17", "3", "400");
            AddParam("N3", "5", "2", "200");
            AddParam("Type1", "5", "1", "8");
            AddParam("BBN", "60", "10", "100");
            AddParam("Pz1", "1", ".8", "3");
            AddParam("Pz2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "1");
            // DALDARA picks the bar-colouring mode. 1 colours by KST, 2 by pivot averages and 3 by
            // Tenkan/Kijun. Any other value, such as 0, leaves every AA series NaN so bars are not
            // recoloured.
            AddParam("DALDARA", "1", "0", "3");
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // This must come first, because H, L, C, CLOSE and STOCK read their bars from
            // DataProvider.
            DataProvider = DP;

            // MID is the BBN-bar average of (H+L+C)/3, taken one bar back. So bar t uses the
            // average ending at t-1.
            FormulaData MID = REF(MA((H + L + C) / (3), BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // Band widths use the population standard deviation of CLOSE on the current bar, not
            // of the typical price. With MID 100, STDP 2, PZ1 1 and PZ2 2, HL/LL are 102/98 and
            // HL2/LL2 are 104/96.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. A 9-bar high of
            // 110 and low of 90 give 100.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // When CHIKOU_PLT is 0 the line is all NaN. Otherwise the negative offset gives bar t
            // the close from KIJUNPERIOD bars later.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK give the lower and upper of Tenkan and Kijun on each bar. They are
            // used by the BUL1/BER1 fills and by the mode 3 zones.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";

            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // The positive REF offset gives bar t the Tenkan/Kijun midpoint from KIJUNPERIOD bars
            // earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // SenkouB uses a window twice KIJUNPERIOD long (52 bars by default), then shifts by
            // the same offset as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";

            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            // FILLRGN shades between its two series where the condition holds. BUL1 shades where
            // the lower of Tenkan/Kijun is above the top of the cloud. BER1 shades where the upper
            // of them is below its bottom.
            FormulaData BUL1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            BUL1.SetAttrs("Brush#307FFF00");

            FormulaData BER1 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            BER1.SetAttrs("Brush#30F4A460");

            // The conditions are strict, so on bars where the two spans are equal, neither IC1 nor
            // IC2 shades. The same holds for TK1/TK2 when Tenkan equals Kijun.
            FormulaData IC1 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            IC1.SetAttrs("Brush#300000FF");

            FormulaData IC2 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            IC2.SetAttrs("Brush#30FF0000");

            FormulaData TK1 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            TK1.SetAttrs("Brush#3500FFFF");

            FormulaData TK2 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            TK2.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is a 3-bar average of the typical price, one bar back, and DD1 is DD one more bar
            // back. WD is the same with 15 bars.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn bound the range between DD and DD1 for the mode 2 zones. With DD 101
            // and DD1 99, a close of 100.5 lands between them.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Shading follows whether DD is rising or falling against DD1. Equal values shade
            // neither.
            FormulaData BULLPLT = FILLRGN(DD > DD1, DD, DD1);
            BULLPLT.SetAttrs("Brush#5000FF00");

            FormulaData BEARPLT = FILLRGN(DD < DD1, DD, DD1);
            BEARPLT.SetAttrs("Brush#80008000");

            // Four EMA-smoothed ROR values of the close, over 39, 52, 78 and 104 bars, are
            // weighted 1 to 4. Dividing by 10, the sum of the weights, makes KST a weighted
            // average. The last term uses a 39-bar EMA, the others 26.
            FormulaData KST = (EMA(ROR(C, 39), 26) * 1 + EMA(ROR(C, 52), 26) * 2 + EMA(ROR(C, 78), 26) * 3 + EMA(ROR(C, 104), 39) * 4) / 10;
            KST.Name = "KST";

            // Con1/Con2 split on the sign of KST, and Con3/Con4 on its change from the previous
            // bar. A KST equal to the previous bar's meets neither Con3 nor Con4.
            FormulaData Con1 = KST >= 0;
            Con1.Name = "Con1";

            FormulaData Con2 = KST < 0;
            Con2.Name = "Con2";

            FormulaData Con3 = KST > REF(KST, 1);
            Con3.Name = "Con3";

            FormulaData Con4 = KST < REF(KST, 1);
            Con4.Name = "Con4";

            // Only one of the four flags can be 1 on a bar. When KST is unchanged all four are 0,
            // so mode 1 recolours nothing on that bar.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs(" Width2,ColorLime");

            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs(" Width2,ColorGreen");

            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs(" Width2,ColorRed");

            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs(" Width2,ColorDarkRed");

            // An equal close counts as up. The AA series give up-closes a white brush and
            // down-closes a filled brush of their colour.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Each AA series is STOCK where its condition holds and NaN elsewhere. MONOSTOCK draws
            // those bars in a single colour. Within one mode the conditions exclude each other, so
            // at most one AA series is non-NaN on a bar.
            FormulaData AA1 = IF(DALDARA == 1 & BullFall == 1 & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");

            FormulaData AA2 = IF(DALDARA == 1 & BullFall == 1 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

            FormulaData AA3 = IF(DALDARA == 1 & BullRise == 1 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");

            FormulaData AA4 = IF(DALDARA == 1 & BullRise == 1 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");

            FormulaData AA5 = IF(DALDARA == 1 & BearFall == 1 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA6 = IF(DALDARA == 1 & BearFall == 1 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA7 = IF(DALDARA == 1 & BearRise == 1 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA8 = IF(DALDARA == 1 & BearRise == 1 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // In mode 2 the zones are below PLmn, at or above PLmx, and between (or on PLmn). A
            // close exactly on PLmn, below PLmx, is gold.
            FormulaData AA9 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA10 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA11 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA12 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA13 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA14 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 3 uses the same zone rule with MnTK and MxTK. A close exactly on MnTK, below
            // MxTK, is gold.
            FormulaData AA15 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA16 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA17 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA18 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA19 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA20 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Each colouring series is drawn with its text display turned off, like the lines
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

            string s1 = "";

            // Only these series are returned. KST, the Con flags and the min/max helpers serve
            // only to build them.
            return new FormulaPackage(new FormulaData[]
{ MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, BUL1, BER1, IC1,
  IC2, TK1, TK2, DD, DD1, WD, BULLPLT, BEARPLT, AA1, AA2, AA3, AA4, AA5, AA6, AA7,
AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20 }, s1);
        }

        /// <summary>
        /// Name shown for the study: "Bands".
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get
            {
                // The text defines a Price formula chosen by Type1. Values 1 to 7 pick a single
                // price or a blend, and 8 or any other value falls to the four-price average. It
                // also lists N1/N2/N3 triples, the first matching the defaults 5/17/5.
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
            }
        }
    }
}
