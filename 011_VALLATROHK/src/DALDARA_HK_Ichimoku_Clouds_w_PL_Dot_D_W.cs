/*
 * Computes a set of price overlays from the bars in an IDataProvider and returns them as one
 * FormulaPackage. The overlays are a two-width band around a one-bar-shifted MA of (H + L + C) /
 * 3, the Tenkan, Kijun, Chikou and Senkou lines with shaded clouds between them, two short MA
 * lines of the same price, and twenty bar-colouring series. The constructor registers the
 * parameters, and Run reads them through the upper-case fields and builds every series in a single
 * pass. Each series is built from ones made earlier in Run. The DALDARA parameter decides which
 * colouring series carry STOCK, and all the others stay NaN.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Marked with the HK user category. Run builds every series afresh on each call from the
    /// provider it is given and the parameter fields below.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Ichimoku_Clouds_w_PL_Dot_D_W : FormulaBase
    {
        /// <summary>
        /// Run reads these fields as its inputs. Each one has the upper-cased name of a parameter
        /// registered in the constructor.
        /// </summary>
        public double
            TENKANPERIOD,
            KIJUNPERIOD,
            CHIKOU_PLT,
            BBN,
            P1,
            P2,
            DALDARA;

        /// <summary>
        /// Registers the seven parameters that Run relies on, and sets up nothing else.
        /// </summary>
        public DALDARA_HK_Ichimoku_Clouds_w_PL_Dot_D_W()
        {
            // Each call passes a name, a default, then a lower and an upper bound. Every default
            // here lies within its two bounds, e.g. TenkanPeriod 9 within 0 to 100.
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "200", "");
            // Chikou_Plt works as a switch: 0 leaves the Chikou series NaN, and any other value
            // plots it.
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("BBN", "60", "20", "100", "");
            // P1 and P2 scale STDP(CLOSE, BBN) for the inner and outer band. Their ranges, .8 to 2
            // and 1.8 to 3, overlap, so the two bands can trade places.
            AddParam("P1", "1", ".8", "2", "");
            AddParam("P2", "2", "1.8", "3", "");
            // DALDARA picks the reference line for bar colouring: 1 is DD, 2 is WD, 3 is the DD/DD1
            // band and 4 is the Tenkan/Kijun band.
            AddParam("DALDARA", "1", "0", "4", "");
        }

        /// <summary>
        /// Each FormulaData is combined from series created earlier in this method, so a statement
        /// must stay below every series it names.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series expression is built, so the series below come from this
            // provider's bars.
            this.DataProvider = DP;

            // REF(..., 1) moves the BBN-bar MA back one bar, so each bar's MID comes from bars up
            // to the one before it.
            FormulaData
                MID = REF(MA((H + L + C) / 3.0, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The width is not shifted, so STDP(CLOSE, BBN) includes the current bar while MID
            // does not. With MID 100, STDP 5, P1 1 and P2 2, HL and LL are 105 and 95, and HL2 and
            // LL2 are 110 and 90.
            FormulaData
                HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData
                LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            FormulaData
                HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData
                LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Hides the value text of the band lines; they are still returned in the package.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Midpoint of the TENKANPERIOD-bar highest H and lowest L. A high of 110 and a low of
            // 100 over the last 9 bars give 105.
            FormulaData
                Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // The same midpoint over KIJUNPERIOD bars.
            FormulaData
                Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The negative offset takes the close from KIJUNPERIOD bars later and shows it on this
            // bar, so the newest KIJUNPERIOD bars have no later close to show.
            FormulaData
                Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK order Tenkan and Kijun per bar, so the clouds and the DALDARA 4 band
            // can test both lines at once.
            FormulaData
                MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData
                MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData
                BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData
                BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // Takes the Tenkan/Kijun midpoint from KIJUNPERIOD bars earlier. With the defaults,
            // the value on bar 100 comes from bar 74.
            FormulaData
                SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint of the highest H and lowest L over 2 * KIJUNPERIOD bars, 52 by default,
            // also moved back KIJUNPERIOD bars.
            FormulaData
                SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData
                MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData
                MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData
                BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData
                BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // Fills only where the lower of Tenkan and Kijun is above the higher of SenkouA and
            // SenkouB, so both lines clear the whole cloud. OrangeCloud is the mirror case, and
            // where the pair overlaps the cloud neither one fills.
            FormulaData
                GreenCloud = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            GreenCloud.SetAttrs("Brush#307FFF00");
            FormulaData
                OrangeCloud = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            OrangeCloud.SetAttrs("Brush#30F4A460");
            // BlueCloud and RedCloud split the Senkou cloud by which span is higher. Where SenkouA
            // equals SenkouB neither condition holds and nothing fills.
            FormulaData
                BlueCloud = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            BlueCloud.SetAttrs("Brush#300000FF");
            FormulaData
                RedCloud = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            RedCloud.SetAttrs("Brush#30FF0000");
            // The same split for Tenkan against Kijun, with equal values filling neither.
            FormulaData
                CyanCloud = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            CyanCloud.SetAttrs("Brush#3500FFFF");
            FormulaData
                PurpleCloud = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            PurpleCloud.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is the 3-bar MA of (H + L + C) / 3 moved back one bar. DD1 moves it back one more
            // bar, and WD uses 15 bars with the same one-bar shift.
            FormulaData
                DD = REF(MA((H + L + C) / 3.0, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData
                DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData
                WD = REF(MA((H + L + C) / 3.0, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order DD and DD1 per bar to form the DALDARA 3 band. When DD equals
            // DD1, the band has zero width.
            FormulaData
                PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData
                PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // DCloud fills where DD rose from the bar before and CCloud where it fell; equal
            // values fill neither.
            FormulaData
                DCloud = FILLRGN((DD > DD1), DD, DD1);
            DCloud.SetAttrs("Brush#5000FF00");
            FormulaData
                CCloud = FILLRGN((DD < DD1), DD, DD1);
            CCloud.SetAttrs("Brush#80008000");
            // Closeup and CloseDn test the same comparison with opposite results. Within any
            // DALDARA setting, at most one AA series draws a given bar.
            FormulaData
                Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData
                CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // The AA series split each bar by two tests: where the close sits against the
            // reference line DALDARA picks, and whether it closed at or above the previous close. Only
            // the AA series whose DALDARA value matches draw STOCK. All the rest are NaN, so DALDARA of 0
            // leaves the bars uncoloured.
            FormulaData
                AA1 = IF(DALDARA == 1 & CLOSE < DD & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHWhite"+ "," + "COLORRed");

            // With DALDARA 1, DD 100, a close of 98 and a previous close of 99, the bar is below
            // DD and closed down, so only AA2 draws it with BRUSHRed. A close of 99 or more would
            // go to AA1 with BRUSHWhite.
            FormulaData
                AA2 = IF(DALDARA == 1 & CLOSE < DD & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHRed" + "," + "COLORRed");
            FormulaData
                AA3 = IF(DALDARA == 1 & CLOSE >= DD & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHWhite"+ "," + "COLORBlue");

            FormulaData
                AA4 = IF(DALDARA == 1 & CLOSE >= DD & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHBlue" + "," + "COLORBlue");

            // DALDARA 2 repeats the four cases of DALDARA 1 with WD in place of DD. A close
            // exactly equal to WD counts as above and gets the blue pair.
            FormulaData
                AA5 = IF(DALDARA == 2 & CLOSE < WD & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHWhite"+ "," + "COLORRed");

            FormulaData
                AA6 = IF(DALDARA == 2 & CLOSE < WD & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHRed" + "," + "COLORRed");
            FormulaData
                AA7 = IF(DALDARA == 2 & CLOSE >= WD & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHWhite"+ "," + "COLORBlue");
            FormulaData
                AA8 = IF(DALDARA == 2 & CLOSE >= WD & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHBlue" + "," + "COLORBlue");

            // DALDARA 3 compares the close against the band between today's and yesterday's short
            // pivot, DD and DD1. Closes strictly inside that band get the Gold pair, AA13 and
            // AA14.
            FormulaData
                AA9 = IF(DALDARA == 3 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHWhite"+ "," + "COLORRed");

            FormulaData
                AA10 = IF(DALDARA == 3 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHRed" + "," + "COLORRed");
            FormulaData
                AA11 = IF(DALDARA == 3 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHWhite"+ "," + "COLORBlue");
            FormulaData
                AA12 = IF(DALDARA == 3 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHBlue" + "," + "COLORBlue");
            // With DD 101 and DD1 99, PLmn is 99 and PLmx is 101, so a close of 100 falls in the
            // band. If DD equals DD1, the band is empty and every close takes the red or blue
            // pair.
            FormulaData
                AA13 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHWhite"+ "," + "COLORGold");

            FormulaData
                AA14 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2" + "," + "MONOSTOCK" + "," + "BRUSHGold" + "," + "COLORGold");

            // DALDARA 4 does the same against the band between Tenkan and Kijun, MnTK to MxTK. Closes
            // strictly inside it get Gold.
            FormulaData
                AA15 = IF(DALDARA == 4 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHWhite"+ "," + "COLORRed");

            FormulaData
                AA16 = IF(DALDARA == 4 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHRed" + "," + "COLORRed");
            FormulaData
                AA17 = IF(DALDARA == 4 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHWhite"+ "," + "COLORBlue");
            FormulaData
                AA18 = IF(DALDARA == 4 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2" + "," + "MONOSTOCK" + "," + "BRUSHBlue" + "," + "COLORBlue");

            // When Tenkan equals Kijun, no close can pass both tests here, so the bar gets red or
            // blue.
            FormulaData
                AA19 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2"+ "," + "MONOSTOCK" + "," + "BRUSHWhite"+ "," + "COLORGold");

            FormulaData
                AA20 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2" + "," + "MONOSTOCK" + "," + "BRUSHGold" + "," + "COLORGold");
            // Hides the value text of all twenty colouring series.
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

            // Only the series listed here are returned. MnTK, MxTK, MnSAB, MxSAB, PLmx, PLmn,
            // Closeup and CloseDn serve only as inputs to the series above.
            return new FormulaPackage(new FormulaData[] {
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
                GreenCloud,
                OrangeCloud,
                BlueCloud,
                RedCloud,
                CyanCloud,
                PurpleCloud,
                DD,
                DD1,
                WD,
                DCloud,
                CCloud,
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
        /// A fixed short name; it does not depend on any parameter.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// Fixed text; nothing in Run reads it.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
            }
        }
    }
}
