/*
 * Builds a price-chart study from one data provider's bars. It draws a typical-price midline
 * shifted one bar back, with inner and outer deviation bands, then seven trailing levels with
 * shaded strips between them, and sixteen coloured-bar series. A score from 22 Butterworth filters
 * of the open-close midpoint decides whether those levels trail under recent highs or over recent
 * lows; the score is positive when more filters sit at or above every slower filter than sit at or
 * above every faster one. The constructor registers the tunable values, and Run uses the parameter
 * fields, computes every series in one pass and returns 34 of them in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using System.Xml.Serialization;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Derives from FormulaBase, whose series functions (MA, REF, HHV, LLV, IF, MAX and the rest)
    /// Run calls unqualified through the static using.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_22MA_Buttered_Strength_w_Dev_Stop_BB60 : FormulaBase
    {

        /// <summary>
        /// Window length for both the typical-price average behind MID and the population deviation
        /// STDP that sets the band widths.
        /// </summary>
        public double BBN;


        /// <summary>
        /// Multiplier for the inner bands HL and LL; with PZ1 = 1 and a deviation of 0.8, HL sits
        /// 0.8 above MID.
        /// </summary>
        public double PZ1;

        /// <summary>
        /// Multiplier for the outer bands HL2 and LL2; the registered values of 1 and 2 put the
        /// outer pair twice as far from MID as the inner pair.
        /// </summary>
        public double PZ2;

        /// <summary>
        /// Window for the Tenkan high-low midpoint, which reaches the output only through MnTK and
        /// MxTK in the mode 3 bar colours.
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Window for the Kijun high-low midpoint, the second input to MnTK and MxTK.
        /// </summary>
        public double KIJUNPERIOD;

        public double CHIKOU_PLT;


        /// <summary>
        /// Mode switch for the AA bar series, compared as a double against 1, 2 and 3; the
        /// registered value is 1, the strength-change colouring.
        /// </summary>
        public double DALDARA;




        /// <summary>
        /// Each AddParam call names one field above, matching it apart from letter case, and its
        /// second argument always lies between the third and fourth: BBN 60 within 10 to 100, Pz1 1
        /// within .8 to 3, DALDARA 1 within 0 to 3, and so on.
        /// </summary>
        public DALDARA_HK_22MA_Buttered_Strength_w_Dev_Stop_BB60()
        {
            AddParam("BBN", "60", "10", "100");


            AddParam("Pz1", "1", ".8", "3");

            AddParam("Pz2", "2", "1.8", "4");

            AddParam("TenkanPeriod", "9", "0", "100");

            AddParam("KijunPeriod", "26", "0", "100");


            AddParam("Chikou_Plt", "0", "0", "1");


            AddParam("DALDARA", "1", "0", "3");



        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series is used, so the series below are built from the
            // bars of DP for this run.
            this.DataProvider = DP;


            // The BBN-bar average of the typical price (H+L+C)/3, shifted one bar back, so each
            // bar's midline uses only earlier bars; with BBN = 60, bar t averages bars t-60 to
            // t-1.
            var MID = REF(MA((H + L + C) / 3, BBN), 1);

            MID.Name = "MID";

            MID.SetAttrs("Width3,ColorBlue");



            // The width uses STDP of the close over BBN bars without the one-bar shift, so the
            // deviation includes the current close while MID does not. Example: MID 100, deviation
            // 1.5 and PZ1 1 give HL 101.5 and LL 98.5; PZ2 2 gives HL2 103 and LL2 97.
            var HL = MID + PZ1 * STDP(CLOSE, BBN);

            HL.Name = "HL";

            HL.SetAttrs("Width2,ColorBlack");




            var LL = MID - PZ1 * STDP(CLOSE, BBN);

            LL.Name = "LL";

            LL.SetAttrs("Width2,ColorBlack");


            var HL2 = MID + PZ2 * STDP(CLOSE, BBN);

            HL2.Name = "HL2";

            HL2.SetAttrs("Width2,ColorBlack");


            var LL2 = MID - PZ2 * STDP(CLOSE, BBN);

            LL2.Name = "LL2";

            LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false);

            SETTEXTVISIBLE(HL, false);

            SETTEXTVISIBLE(LL, false);

            SETTEXTVISIBLE(HL2, false);

            SETTEXTVISIBLE(LL2, false);

            // Midpoint of the highest high and lowest low over the last TENKANPERIOD bars; Kijun
            // below does the same over KIJUNPERIOD bars.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;

            Tenkan.Name = "Tenkan";

            Tenkan.SetAttrs("ColorCyan");


            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;

            Kijun.Name = "Kijun";

            Kijun.SetAttrs("ColorMagenta");

            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, KIJUNPERIOD * -1));

            Chikou.Name = "Chikou";

            Chikou.SetAttrs("ColorBlack");


            // MnTK and MxTK are the lower and upper edges of the Tenkan-Kijun pair. Mode 3 colours
            // a close red below that zone, blue at or above its top and gold inside it.
            var MnTK = MIN(Tenkan, Kijun);

            MnTK.Name = "MnTK";

            var MxTK = MAX(Tenkan, Kijun);

            MxTK.Name = "MxTK";

            var BLTK = Tenkan >= Kijun;

            BLTK.Name = "BLTK";

            var BRTK = Tenkan < Kijun;

            BRTK.Name = "BRTK";


            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);

            SenkouA.Name = "SenkouA";

            SenkouA.SetAttrs("colorBlue");





            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);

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


            // DD averages three bars of typical price ending one bar back, and DD1 is that same
            // value one bar earlier, so on bar t the pair covers bars t-4 to t-1.
            var DD = REF(MA((H + L + C) / 3, 3), 1D);

            DD.Name = "DD";

            DD.SetAttrs("Width2,ColorDarkGreen");



            var DD1 = REF(DD, 1D);

            DD1.Name = "DD1";

            DD1.SetAttrs("Width2,ColorDarkGreen");


            var WD = REF(MA((H + L + C) / 3, 15), 1D);

            WD.Name = "WD";

            WD.SetAttrs("Width3,ColorDarkRed");



            
            // PLmx and PLmn order the two DD values on each bar, giving the channel that mode 2
            // tests the close against; when DD equals DD1 the channel has zero width.
            var PLmx = MAX(DD, DD1);

            PLmx.Name = "PLmx";

           
            var PLmn = MIN(DD, DD1);

            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);

            SETTEXTVISIBLE(DD1, false);

            SETTEXTVISIBLE(WD, false);



            // Twenty-two 2-pole Butterworth filters smooth the open-close midpoint at lengths from
            // 3 to 250, a longer length smoothing more. The nested MAX chains below list them in
            // this same ascending order.
            var X3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 3D);

            X3.Name = "X3";


            var X5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 5D);

            X5.Name = "X5";


            var X8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 8D);

            X8.Name = "X8";

            var X10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 10D);

            X10.Name = "X10";

            var X12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 12D);
     
            X12.Name = "X12";

            var X15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 15D);
 
            X15.Name = "X15";


            var X20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 20D);
  
            X20.Name = "X20";


            var X25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 25D);

            X25.Name = "X25";


            var X30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 30D);

            X30.Name = "X30";

            var X35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 35D);

            X35.Name = "X35";

            var X40 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 40D);

            X40.Name = "X40";

            var X45 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 45D);

            X45.Name = "X45";


            var X50 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 50D);

            X50.Name = "X50";


            var X60 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 60D);

            X60.Name = "X60";

            var X75 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 75D);

            X75.Name = "X75";

            var X100 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 100D);

            X100.Name = "X100";

            var X125 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 125D);
            X125.Name = "X125";

            var X150 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 150D);

            X150.Name = "X150";

            var X175 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 175D);

            X175.Name = "X175";

            var X200 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 200D);

            X200.Name = "X200";


            var X225 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 225D);

            X225.Name = "X225";

            var X250 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2D, 250D);

            X250.Name = "X250";



            // Cu1 to Cu21 each test whether one filter is at or above every longer filter: Cu1
            // tests X3 against all 21 others, and Cu21 only X225 against X250. Adding a filter
            // length means adding it to every chain that should include it.
            var Cu1 = X3 >= (MAX(X5, MAX(X8, MAX(X10, MAX(X12, MAX(X15, MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))))))))))))));

            Cu1.Name = "Cu1";


            var Cu2 = X5 >= (MAX(X8, MAX(X10, MAX(X12, MAX(X15, MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))))))))))))));
            Cu2.Name = "Cu2";

            var Cu3 = X8 >= (MAX(X10, MAX(X12, MAX(X15, MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))))))))))));
            Cu3.Name = "Cu3";

            var Cu4 = X10 >= (MAX(X12, MAX(X15, MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))))))))))));
            Cu4.Name = "Cu4";

            var Cu5 = X12 >= (MAX(X15, MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))))))))));
            Cu5.Name = "Cu5";

            var Cu6 = X15 >= (MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))))))))));
            Cu6.Name = "Cu6";

            var Cu7 = X20 >= (MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))))))));
            Cu7.Name = "Cu7";

            var Cu8 = X25 >= (MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))))))));
            Cu8.Name = "Cu8";

            var Cu9 = X30 >= (MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))))));
            Cu9.Name = "Cu9";

            var Cu10 = X35 >= (MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))))));
            Cu10.Name = "Cu10";

            var Cu11 = X40 >= (MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))));
            Cu11.Name = "Cu11";

            var Cu12 = X45 >= (MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))));
            Cu12.Name = "Cu12";

            var Cu13 = X50 >= (MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))));
            Cu13.Name = "Cu13";

            var Cu14 = X60 >= (MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))));
            Cu14.Name = "Cu14";

            var Cu15 = X75 >= (MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))));
            Cu15.Name = "Cu15";

            var Cu16 = X100 >= (MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))));
            Cu16.Name = "Cu16";

            var Cu17 = X125 >= (MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))));
            Cu17.Name = "Cu17";

            var Cu18 = X150 >= (MAX(X175, MAX(X200, MAX(X225, X250))));
            Cu18.Name = "Cu18";

            var Cu19 = X175 >= (MAX(X200, MAX(X225, X250)));
            Cu19.Name = "Cu19";

            var Cu20 = X200 >= (MAX(X225, X250));
            Cu20.Name = "Cu20";

            var Cu21 = X225 >= X250;

            Cu21.Name = "Cu21";

            // Cd1 to Cd21 mirror the Cu tests from the slow end: each longer filter must be at or
            // above every shorter one, Cd1 testing X250 against all others and Cd21 X5 against X3.
            // Because both sets use >=, equal filters satisfy a Cu and a Cd test at once.
            var Cd1 = X250 >= (MAX(X225, MAX(X200, MAX(X175, MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))))))))))));
            Cd1.Name = "Cd1";

            var Cd2 = X225 >= (MAX(X200, MAX(X175, MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))))))))));

            Cd2.Name = "Cd2";

            var Cd3 = X200 >= (MAX(X175, MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))))))))));
            Cd3.Name = "Cd3";

            var Cd4 = X175 >= (MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))))))));
            Cd4.Name = "Cd4";

            var Cd5 = X150 >= (MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))))))));
            Cd5.Name = "Cd5";

            var Cd6 = X125 >= (MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))))));
            Cd6.Name = "Cd6";

            var Cd7 = X100 >= (MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))))));
            Cd7.Name = "Cd7";

            var Cd8 = X75 >= (MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))));
            Cd8.Name = "Cd8";

            var Cd9 = X60 >= (MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))));
            Cd9.Name = "Cd9";

            var Cd10 = X50 >= (MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))));
            Cd10.Name = "Cd10";

            var Cd11 = X45 >= (MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))));
            Cd11.Name = "Cd11";

            var Cd12 = X40 >= (MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))));
            Cd12.Name = "Cd12";

            var Cd13 = X35 >= (MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))));
            Cd13.Name = "Cd13";

            var Cd14 = X30 >= (MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))));
            Cd14.Name = "Cd14";

            var Cd15 = X25 >= (MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))));
            Cd15.Name = "Cd15";

            var Cd16 = X20 >= (MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))));
            Cd16.Name = "Cd16";

            var Cd17 = X15 >= (MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))));
            Cd17.Name = "Cd17";

            var Cd18 = X12 >= (MAX(X10, MAX(X8, MAX(X5, X3))));
            Cd18.Name = "Cd18";

            var Cd19 = X10 >= (MAX(X8, MAX(X5, X3)));
            Cd19.Name = "Cd19";

            var Cd20 = X8 >= (MAX(X5, X3));
            Cd20.Name = "Cd20";

            var Cd21 = X5 >= X3;
            Cd21.Name = "Cd21";

            // Adding the boolean series counts the tests that hold, so Tup and Tdn each run from 0
            // to 21.
            var Tup = Cu1 + Cu2 + Cu3 + Cu4 + Cu5 + Cu6 + Cu7 + Cu8 + Cu9 + Cu10 + Cu11 + Cu12 + Cu13 + Cu14 + Cu15 + Cu16 + Cu17 + Cu18 + Cu19 + Cu20 + Cu21;

            Tup.Name = "Tup";

            var Tdn = Cd1 + Cd2 + Cd3 + Cd4 + Cd5 + Cd6 + Cd7 + Cd8 + Cd9 + Cd10 + Cd11 + Cd12 + Cd13 + Cd14 + Cd15 + Cd16 + Cd17 + Cd18 + Cd19 + Cd20 + Cd21;


            Tdn.Name = "Tdn";

            // Data1 ranges from -10.5 to 10.5. A strict stack with the fastest filter on top gives
            // Tup 21 and Tdn 0, so Data1 = 10.5, and the reverse stack gives -10.5. If all 22
            // filters are equal, every test holds, Tup = Tdn = 21 and Data1 = 0, which the Val
            // lines treat as the upper-side case.
            var Data1 = 0.50 * (Tup - Tdn);

            Data1.Name = "Data1";


            // The previous bar's score; mode 1 compares Data1 with it to tell a rising or
            // unchanged score from a falling one.
            var Data2 = REF(Data1, 1);

            Data2.Name = "Data2";





            // The 20-bar average of the two-bar range, the higher of the last two highs minus the
            // lower of the last two lows. SD below measures that range's spread with STD over the
            // same 20 bars, not the STDP used for the bands.
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);

            AVTR.Name = "AVTR";


            var SD = STD(HHV(H, 2) - LLV(L, 2), 20);

            SD.Name = "SD";



            // The BLV levels take the 20-bar highest of H minus AVTR with an SD offset stepping
            // from -3 to +3, so BLV7 always sits lowest and BLV1 highest. BrV mirrors this over
            // the lows, with BrV7 highest and BrV1 lowest. With AVTR 2 and SD 0.5 steady and a
            // 20-bar high of 100, BLV7 is 96.5, BLV4 is 98 and BLV1 is 99.5.
            var BLV7 = HHV(H - AVTR - 3 * SD, 20);

            BLV7.Name = "BLV7";

            var BrV7 = LLV(L + AVTR + 3 * SD, 20);

            BrV7.Name = "BrV7";

            var BLV6 = HHV(H - AVTR - 2 * SD, 20);

            BLV6.Name = "BLV6";

            var BrV6 = LLV(L + AVTR + 2 * SD, 20);

            BrV6.Name = "BrV6";

          

            var BLV5 = HHV(H - AVTR - SD, 20);

            BLV5.Name = "BLV5";

            var BrV5 = LLV(L + AVTR + SD, 20);

            BrV5.Name = "BrV5";



            var BLV4 = HHV(H - AVTR, 20);

            BLV4.Name = "BLV4";

            var BrV4 = LLV(L + AVTR, 20);

            BrV4.Name = "BrV4";

            

            var BLV3 = HHV(H - AVTR + SD, 20);

            BLV3.Name = "BLV3";

            var BrV3 = LLV(L + AVTR - SD, 20);

            BrV3.Name = "BrV3";

      

            var BLV2 = HHV(H - AVTR +2* SD, 20);

            BLV2.Name = "BLV2";

            var BrV2 = LLV(L + AVTR - 2*SD, 20);

            BrV2.Name = "BrV2";

          

            var BLV1 = HHV(H - AVTR + 3 * SD, 20);

            BLV1.Name = "BLV1";

            var BrV1 = LLV(L + AVTR - 3*SD, 20);

            BrV1.Name = "BrV1";

            // Each Val line switches sides on the sign of Data1. At zero or above it takes the BLV
            // level under recent highs, and below zero the BrV level over recent lows, so all
            // seven lines jump together when the score crosses zero.
            var Val7 = IF(Data1 >= 0, BLV7, BrV7);

            Val7.Name = "Val7";

            Val7.SetAttrs("ColorBlack");


            var Val6 = IF(Data1 >= 0, BLV6, BrV6);

            Val6.Name = "Val6";

            Val6.SetAttrs("ColorBlue");

            var Val5 = IF(Data1 >= 0, BLV5, BrV5);

            Val5.Name = "Val5";

            Val5.SetAttrs("ColorCyan");


            var Val4 = IF(Data1 >= 0, BLV4, BrV4);

            Val4.Name = "Val4";

            Val4.SetAttrs("ColorRed");

            var Val3 = IF(Data1 >= 0, BLV3, BrV3);

            Val3.Name = "Val3";

            Val3.SetAttrs("ColorGreen");


            var Val2 = IF(Data1 >= 0, BLV2, BrV2);

            Val2.Name = "Val2";

            Val2.SetAttrs("ColorLime");

            var Val1 = IF(Data1 >= 0, BLV1, BrV1);

            Val1.Name = "Val1";

            Val1.SetAttrs("ColorGold");


            // Each FILLRGN shades the strip between two neighbouring Val lines, six strips for
            // seven lines, always with 1 as the first argument.
            var Gold_BO = FILLRGN(1, Val1, Val2);

            Gold_BO.SetAttrs("Brush#45FFD700");

            var GreenYellow_BO = FILLRGN(1, Val2, Val3);

            GreenYellow_BO.SetAttrs("Brush#55ADFF2F");

            var Green_BO = FILLRGN(1, Val3, Val4);

            Green_BO.SetAttrs("Brush#35008000");

            var Red_BO = FILLRGN(1, Val4, Val5);

            Red_BO.SetAttrs("Brush#30FF0000");

            var Cyan_BO = FILLRGN(1, Val5, Val6);

            Cyan_BO.SetAttrs("Brush#2000FFFF");

            var LightGray_BO = FILLRGN(1, Val6, Val7);

            LightGray_BO.SetAttrs("Brush#30D3D3D3");



            // Closeup also holds on an unchanged close, and CloseDn only on a strictly lower one,
            // so on a bar with a previous close exactly one of them holds.
            var Closeup = CLOSE >= REF(CLOSE, 1);


            Closeup.Name = "Closeup";

            var CloseDn = CLOSE < REF(CLOSE, 1);


            CloseDn.Name = "CloseDn";


            // DALDARA chooses the bar colouring: 1 for strength rising or falling, 2 for close against
            // the DD channel, and 3 for close against the Tenkan and Kijun band. Any other value,
            // including 0, leaves every AA series NaN and draws no coloured bars.
            var AA1 = IF(DALDARA == 1 &Data1 < Data2 & Closeup, STOCK, double.NaN);

            AA1.Name = "AA1";


            // In all three modes a white brush marks a close at or above the previous one and a
            // filled brush a lower close, while the outline colour carries the mode's signal: red,
            // blue or gold.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");




            var AA2 = IF(DALDARA == 1 &Data1 < Data2 & CloseDn, STOCK, double.NaN);

            AA2.Name = "AA2";


            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Data1 >= Data2 is the complement of the test in AA1 and AA2, so a score unchanged
            // from the previous bar draws blue. Once Data2 and the previous close exist, exactly
            // one of AA1 to AA4 is non-NaN on each bar in mode 1.
            var AA3 = IF(DALDARA == 1 &Data1 >= Data2 & Closeup, STOCK, double.NaN);

            AA3.Name = "AA3";


            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA4 = IF(DALDARA == 1 &Data1 >= Data2 & CloseDn, STOCK, double.NaN);

            AA4.Name = "AA4";

            
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");


            // In mode 2, a close exactly on PLmn, below PLmx, is gold. Mode 3 behaves the same way
            // at MnTK.
            var AA5 = IF(DALDARA == 2&CLOSE< PLmn & Closeup, STOCK, double.NaN);

            AA5.Name = "AA5";


            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");




            var AA6 = IF(DALDARA == 2&CLOSE< PLmn & CloseDn, STOCK, double.NaN);

            AA6.Name = "AA6";


            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // A close equal to PLmx counts as blue. When DD equals DD1, PLmn equals PLmx and the
            // gold test CLOSE >= PLmn & CLOSE < PLmx can never hold, so a close on that value also
            // draws blue.
            var AA7 = IF(DALDARA == 2&CLOSE>= PLmx & Closeup, STOCK, double.NaN);

            AA7.Name = "AA7";


            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA8 = IF(DALDARA == 2&CLOSE>= PLmx & CloseDn, STOCK, double.NaN);

            AA8.Name = "AA8";


            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");



            var AA9 = IF(DALDARA == 2&CLOSE>= PLmn &CLOSE< PLmx & Closeup, STOCK, double.NaN);

            AA9.Name = "AA9";


            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");




            var AA10 = IF(DALDARA == 2&CLOSE>= PLmn & CLOSE< PLmx &CloseDn, STOCK, double.NaN);

            AA10.Name = "AA10";


            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 3 repeats the three-way split against MnTK and MxTK; with periods 9 and 26, a
            // close below both the 9-bar and the 26-bar high-low midpoints draws red.
            var AA11 = IF(DALDARA == 3 &CLOSE< MnTK & Closeup, STOCK, double.NaN);

            AA11.Name = "AA11";


            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");




            var AA12 = IF(DALDARA == 3 &CLOSE< MnTK & CloseDn, STOCK, double.NaN);

            AA12.Name = "AA12";


            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            var AA13 = IF(DALDARA == 3 &CLOSE>= MxTK & Closeup, STOCK, double.NaN);

            AA13.Name = "AA13";


            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA14 = IF(DALDARA == 3 &CLOSE>= MxTK & CloseDn, STOCK, double.NaN);

            AA14.Name = "AA14";


            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");



            var AA15 = IF(DALDARA == 3 &CLOSE>= MnTK & CLOSE< MxTK & Closeup, STOCK, double.NaN);

            AA15.Name = "AA15";


            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");




            var AA16 = IF(DALDARA == 3 &CLOSE>= MnTK & CLOSE< MxTK & CloseDn, STOCK, double.NaN);

            AA16.Name = "AA16";


            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");







            SETTEXTVISIBLE(AA1, false);

            SETTEXTVISIBLE(AA2, false);

            SETTEXTVISIBLE(AA3, false);

            SETTEXTVISIBLE(AA4, false);

            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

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




            // The package holds 34 series in this order: five band lines, seven Val lines, six
            // fills, then the sixteen AA bar series. Tenkan, Kijun, DD and the filter score feed
            // these but are not themselves returned.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, Gold_BO, GreenYellow_BO, Green_BO, Red_BO, Cyan_BO, LightGray_BO, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Returns the fixed text "Bands" on every call.
        /// </summary>
        public override String LongName
        {
            get
            {
                return "Bands";
            }
        }


        public override string Description => "";
    }
}
