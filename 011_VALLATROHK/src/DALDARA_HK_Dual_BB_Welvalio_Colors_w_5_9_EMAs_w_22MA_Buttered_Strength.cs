/*
 * Builds a price-chart overlay from one data provider: two sets of standard-deviation bands around
 * moving averages of the close, each split into shaded 30/40/30 zones, a filled ribbon between 5-
 * and 9-bar EMAs, and recoloured bars. Run computes every series in one pass, in dependency order,
 * and returns only some of them in a FormulaPackage; the rest are intermediates. The public fields
 * carry the user parameters into Run. DALDARA chooses which of four trend readings drives the bar
 * colour: a score built from 22 Butterworth-filtered midprices, the EMA pair, the N2 bands or the
 * N1 bands.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// This is a chart overlay. It draws dual standard-deviation bands with shaded zones and an EMA
    /// 5/9 ribbon, and recolours the price bars according to DALDARA.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Dual_BB_Welvalio_Colors_w_5_9_EMAs_w_22MA_Buttered_Strength : FormulaBase
    {
        /// <summary>
        /// N1 is the look-back of the first band set and N2 that of the second. P scales only the
        /// inner N1 bands, while P2 scales the outer bands of both sets. Each field has the same
        /// name as a parameter registered in the constructor.
        /// </summary>
        public double N1;
        public double N2;
        public double P;
        public double P2;
        /// <summary>
        /// DALDARA is read only by the equality tests that build AA1 to AA22, so it changes the bar
        /// colouring and nothing else.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_Dual_BB_Welvalio_Colors_w_5_9_EMAs_w_22MA_Buttered_Strength()
        {
            // The parameter defaults are N1 60, N2 20, inner width 1, outer width 2 and colour
            // mode 1. DALDARA is declared as a double, so the mode tests compare it to exact whole
            // numbers.
            AddParam("N1", "60", "0", "100", "", FormulaParamType.Double);
            AddParam("N2", "20", "0", "100", "", FormulaParamType.Double);
            AddParam("P", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Each local below is built only from locals declared above it, so a block cannot be moved
        /// above the ones it reads.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            //A1 BB
            var Mid = MA(CLOSE, N1);
            Mid.Name = "MID";
            // The inner bands sit P standard deviations of the close over N1 bars away from the N1
            // average. With Mid 100, a deviation of 4 and P 1, HH is 104 and LL is 96.
            var HH = Mid + P * STDP(CLOSE, N1);
            HH.Name = "HH";
            HH.SetAttrs("width3,colorBlack");
            var LL = Mid - P * STDP(CLOSE, N1);
            LL.Name = "LL";
            LL.SetAttrs("width3,colorBlack");

            // The outer N1 bands use P2 with the same deviation, so with the numbers above and P2
            // at 2 they are 108 and 92.
            var HH2 = Mid + P2 * STDP(CLOSE, N1);
            HH2.Name = "HH2";
            HH2.SetAttrs("width3,colorBlack");
            var LL2 = Mid - P2 * STDP(CLOSE, N1);
            LL2.Name = "LL2";
            LL2.SetAttrs("width3,colorBlack");

            //2nd color13
            var MID2 = MA(CLOSE, N2);
            MID2.Name = "MIDb";
            // The second set has only outer bands, at P2 deviations over N2 bars around MIDb, and
            // nothing that matches HH and LL.
            var HH2b = MID2 + P2 * STDP(CLOSE, N2);
            HH2b.Name = "HH2b";
            HH2b.SetAttrs("width3,colorBlue");
            var LL2b = MID2 - P2 * STDP(CLOSE, N2);
            LL2b.Name = "LL2b";
            LL2b.SetAttrs("width3,colorBlue");

            ////Alignment


            var Height = HH2 - LL2;
            // Height is the full outer channel width, 2 × P2 × the N1 deviation, and the three
            // levels below are fixed fractions of it measured up from LL2. With LL2 at 92 and HH2
            // at 108, Height is 16, A3 is 96.8, A5 is 100 and A7 is 103.2.
            Height.Name = "Height";
            var A3 = LL2 + Height * .3;
            A3.Name = "A3";
            A3.SetAttrs("Width2,ColorRed");
            // Because the channel is symmetric about Mid, A5 equals Mid up to rounding, and in the
            // same way A5b equals MIDb.
            var A5 = LL2 + Height * .5;
            A5.Name = "A5";
            A5.SetAttrs("Width3,ColorBlack");
            var X70 = LL2 + Height * .7;
            X70.Name = "A7";
            X70.SetAttrs("Width2,ColorGreen");

            var Height2 = HH2b - LL2b;
            Height2.Name = "Heightb";
            var X30b = LL2b + Height2 * .3;
            X30b.Name = "A3b";
            X30b.SetAttrs("Width2,ColorRed");
            // The second set repeats the 30, 50 and 70 percent levels on its own channel, from
            // LL2b up to HH2b.
            var X50b = LL2b + Height2 * .5;
            X50b.Name = "A5b";
            X50b.SetAttrs("Width3,ColorBlue");
            var X70b = LL2b + Height2 * .7;
            X70b.Name = "A7b";
            X70b.SetAttrs("Width2,ColorGreen");

            // The first argument 1 is a condition that holds on every bar, so these fills are
            // never switched off by a condition. Together they split the N1 outer channel into a
            // top 30 percent, a middle 40 percent and a bottom 30 percent.
            var G11 = FILLRGN(1, HH2, X70);
            G11.SetAttrs("ExtendLR,Brush#157FFF00");
            var G12 = FILLRGN(1, A3, X70);
            G12.SetAttrs("ExtendLR,Brush#15FFFF00");
            var G13 = FILLRGN(1, A3, LL2);
            G13.SetAttrs("ExtendLR,Brush#15FF0000");

            //2nd- color 13
            var G21 = FILLRGN(1, HH2b, X70b);
            G21.SetAttrs("ExtendLR,Brush#357FFF00");
            // The N2 channel gets the same three zones, with brush strings of its own.
            var G22 = FILLRGN(1, X30b, X70b);
            G22.SetAttrs("ExtendLR,Brush#35FFFF00");
            var G23 = FILLRGN(1, X30b, LL2b);
            G23.SetAttrs("ExtendLR,Brush#35FF0000");


            //INVISIBLES
            SETTEXTVISIBLE(HH, false);
            // The series hidden here still appear in the package returned at the end of Run.
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HH2, false);
            SETTEXTVISIBLE(LL2, false);

            SETTEXTVISIBLE(A3, false);
            SETTEXTVISIBLE(A5, false);
            SETTEXTVISIBLE(X70, false);

            SETTEXTVISIBLE(HH2b, false);
            SETTEXTVISIBLE(LL2b, false);
            SETTEXTVISIBLE(X30b, false);
            SETTEXTVISIBLE(X50b, false);

            SETTEXTVISIBLE(X70b, false);


            //A2 MAs

            var MA1 =  EMA(CLOSE, 5);
            // The 5-bar EMA is the fast line of the ribbon and the 9-bar EMA the slow one; both
            // periods are fixed rather than parameters.
            MA1.Name = "MA1";
            MA1.SetAttrs("Width2,ColorBlue");
            var MA2 = EMA(CLOSE, 9);
            MA2.Name = "MA2";
            MA2.SetAttrs("Width2,ColorRed");
            // MAmx and MAmn are not returned. They are the upper and lower edges of the ribbon and
            // are used only by Sys1.
            var MAmx = MAX(MA1, MA2);
            MAmx.Name = "MAmx";
            var MAmn = MIN(MA1, MA2);
            MAmn.Name = "MAmn";
            // The two fills use opposite strict conditions, so at most one of them applies on a
            // bar. Where the EMAs are exactly equal, neither condition holds.
            var G31 = FILLRGN(MA1 > MA2, MA1, MA2);
            G31.SetAttrs("Brush#500000FF");
            var G32 = FILLRGN(MA2 > MA1, MA2, MA1);
            G32.SetAttrs("Brush#50FF0000");

            SETTEXTVISIBLE(MA1, false);
            SETTEXTVISIBLE(MA2, false);



            //A3 Strength Indicators
            var Sys1 = IF(CLOSE >= MAmx, 1, IF(CLOSE < MAmn, -1, 0));
            // Each Sys series scores the close as 1 at or above an upper line, -1 strictly below a
            // lower line and 0 in between. With the EMAs at 101 and 99, a close of 101 gives 1,
            // 98.9 gives -1 and 100 gives 0.
            Sys1.Name = "Sys1";
            // Sys2 uses the 30 and 70 percent levels of the N2 channel, and Sys3 uses those of the
            // N1 channel. With A3 at 96.8 and A7 at 103.2, a close of 97 gives Sys3 a value of 0.
            var Sys2 = IF(CLOSE >= X70b, 1, IF(CLOSE < X30b, -1, 0));
            Sys2.Name = "Sys2";
            var Sys3 = IF(CLOSE >= X70, 1, IF(CLOSE < A3, -1, 0));
            Sys3.Name = "Sys3";

            //Butterrworth

            var X3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
            // All 22 filters smooth the same input, the midpoint of open and close, with
            // look-backs from 3 to 250 bars. Only the Cu and Cd comparisons below read them, and
            // none is returned.
            X3.Name = "X3";
            var X5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            X5.Name = "X5";
            var X8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
            X8.Name = "X8";
            var X10= BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
            X10.Name = "X10";
            var X12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            X12.Name = "X12";
            var X15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            X15.Name = "X15";
            var X20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            X20.Name = "X20";
            var X25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);
            X25.Name = "X25";
            var X30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            X30.Name = "X30";
            var X35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            X35.Name = "X35";
            var X40 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            X40.Name = "X40";
            var X45 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            X45.Name = "X45";
            var X50 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
            X50.Name = "X50";
            var X60 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            X60.Name = "X60";
            var X75 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);
            X75.Name = "X75";
            var X100 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
            X100.Name = "X100";
            var X125 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 125);
            X125.Name = "X125";
            var X150 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150);
            X150.Name = "X150";
            var X175 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 175);
            X175.Name = "X175";
            var X200 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200);
            X200.Name = "X200";
            var X225 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 225);
            X225.Name = "X225";
            var X250 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 250);
            X250.Name = "X250";

            // Cu1 to Cu21 each test whether one filter is at or above every slower one. Cu1
            // compares X3 with the highest of the 21 slower filters, and Cu21 compares only X225
            // with X250. A fan with faster filters on top sets all 21.
            var Cu1 = X3 >= MAX(X5, MAX(X8, MAX(X10, MAX(X12, MAX(X15, MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))))))))))))));
            Cu1.Name = "Cu1";
            var Cu2 = X5 >= MAX(X8, MAX(X10, MAX(X12, MAX(X15, MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))))))))))));
            Cu2.Name = "Cu2";
            var Cu3 = X8 >= MAX(X10, MAX(X12, MAX(X15, MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))))))))))));
            Cu3.Name = "Cu3";
            var Cu4 = X10 >= MAX(X12, MAX(X15, MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))))))))));
            Cu4.Name = "Cu4";
            var Cu5 = X12 >= MAX(X15, MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))))))))));
            Cu5.Name = "Cu5";
            var Cu6 = X15 >= MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))))))));
            Cu6.Name = "Cu6";
            var Cu7 = X20 >= MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))))))));
            Cu7.Name = "Cu7";
            var Cu8 = X25 >= MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))))));
            Cu8.Name = "Cu8";
            var Cu9 = X30 >= MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))))));
            Cu9.Name = "Cu9";
            var Cu10 = X35 >= MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))));
            Cu10.Name = "Cu10";
            var Cu11 = X40 >= MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))));
            Cu11.Name = "Cu11";
            var Cu12 = X45 >= MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))));
            Cu12.Name = "Cu12";
            var Cu13 = X50 >= MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))));
            Cu13.Name = "Cu13";
            var Cu14 = X60 >= MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))));
            Cu14.Name = "Cu14";
            var Cu15 = X75 >= MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))));
            Cu15.Name = "Cu15";
            var Cu16 = X100 >= MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))));
            Cu16.Name = "Cu16";
            var Cu17 = X125 >= MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))));
            Cu17.Name = "Cu17";
            var Cu18= X150 >= MAX(X175, MAX(X200, MAX(X225, X250)));
            Cu18.Name = "Cu18";
            var Cu19 = X175 >= MAX(X200, MAX(X225, X250));
            Cu19.Name = "Cu19";
            var Cu20 = X200 >= MAX(X225, X250);
            Cu20.Name = "Cu20";
            var Cu21 = X225 >= X250;
            Cu21.Name = "Cu21";


            // Cd1 to Cd21 mirror the test from the slow end, comparing each filter with every
            // faster one, from X250 against all 21 others down to X5 against X3. A fan with slower
            // filters on top sets all 21.
            var Cd1 = X250 >= MAX(X225, MAX(X200, MAX(X175, MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))))))))));
            Cd1.Name = "Cd1";
            var Cd2 = X225 >= MAX(X200, MAX(X175, MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))))))))));
            Cd2.Name = "Cd2";
            var Cd3 = X200 >= MAX(X175, MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))))))));
            Cd3.Name = "Cd3";
            var Cd4 = X175 >= MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))))))));
            Cd4.Name = "Cd4";
            var Cd5 = X150 >= MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))))));
            Cd5.Name = "Cd5";
            var Cd6 = X125 >= MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))))));
            Cd6.Name = "Cd6";
            var Cd7 = X100 >= MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))));
            Cd7.Name = "Cd7";
            var Cd8 = X75 >= MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))));
            Cd8.Name = "Cd8";
            var Cd9 = X60 >= MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))));
            Cd9.Name = "Cd9";
            var Cd10 = X50 >= MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))));
            Cd10.Name = "Cd10";
            var Cd11 = X45 >= MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))));
            Cd11.Name = "Cd11";
            var Cd12 = X40 >= MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))));
            Cd12.Name = "Cd12";
            var Cd13 = X35 >= MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))));
            Cd13.Name = "Cd13";
            var Cd14 = X30 >= MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))));
            Cd14.Name = "Cd14";
            var Cd15 = X25 >= MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))));
            Cd15.Name = "Cd15";
            var Cd16 = X20 >= MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))));
            Cd16.Name = "Cd16";
            var Cd17 = X15 >= MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))));
            Cd17.Name = "Cd17";
            var Cd18 = X12 >= MAX(X10, MAX(X8, MAX(X5, X3)));
            Cd18.Name = "Cd18";
            var Cd19 = X10 >= MAX(X8, MAX(X5, X3));
            Cd19.Name = "Cd19";
            var Cd20 = X8 >= MAX(X5, X3);
            Cd20.Name = "Cd20";
            var Cd21 = X5 >= X3;
            Cd21.Name = "Cd21";

            // Tup and Tdn add up the comparison results, so each counts how many of its 21 tests
            // held and lies between 0 and 21.
            var Tup = Cu1 + Cu2 + Cu3 + Cu4 + Cu5 + Cu6 + Cu7 + Cu8 + Cu9 + Cu10 + Cu11 + Cu12 + Cu13 + Cu14 + Cu15 + Cu16 + Cu17 + Cu18 + Cu19 + Cu20 + Cu21;
            Tup.Name = "Tup";

            var Tdn = Cd1 + Cd2 + Cd3 + Cd4 + Cd5 + Cd6 + Cd7 + Cd8 + Cd9 + Cd10 + Cd11 + Cd12 + Cd13 + Cd14 + Cd15 + Cd16 + Cd17 + Cd18 + Cd19 + Cd20 + Cd21;
            Tdn.Name = "Tdn";

            // Data1 is the score, half the difference of the counts, so it lies between -10.5 and
            // 10.5. A fan with faster filters strictly higher gives Tup 21 and Tdn 0, so 10.5, and
            // the reverse order gives -10.5. If all 22 filters are equal, every test holds, both
            // counts are 21 and the score is 0.
            var Data1 = .5 * (Tup - Tdn);
            Data1.Name = "Data1";

            // Data2 is the score one bar earlier, so mode 1 compares each bar's score with the bar
            // before it. A score of 3 followed by 2.5 is a fall, while 2.5 followed by 2.5 is not.
            var Data2 = REF(Data1, 1);
            Data2.Name = "Data2";

            // Closeup and CloseDn are complements for ordinary prices, so within a mode each bar
            // meets at most one AA condition.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";


            // DALDARA selects the bar colouring. 1 uses the score, 2 uses Sys1, 3 uses Sys2 and 4 uses
            // Sys3. 0, or any value that is not a whole number, matches no series, so no coloured
            // bars are drawn. A white brush marks a close at or above the prior close, and a solid
            // brush marks a lower close.
            var AA1 = IF(DALDARA == 1 & Data1 < Data2 & Closeup, STOCK, double.NaN); //use stock
            // Where the condition fails, IF yields NaN instead of the bar, so each AA series holds
            // only the bars of its own case. Mode 1 colours a falling score red and a rising or
            // unchanged score blue.
            AA1.Name  = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA2 = IF(DALDARA == 1 &Data1 < Data2 & CloseDn , STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA3 = IF(DALDARA == 1 & Data1 >= Data2 &  Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF(DALDARA == 1 & Data1 >= Data2 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // Modes 2 to 4 share one scheme: a Sys value of -1 gives dark red, 1 gives blue and 0
            // gives gold. The three values times the two close directions give six series per
            // mode.
            var AA5 = IF(DALDARA == 2 &  Sys1 == -1 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA6 = IF(DALDARA == 2 & Sys1 == -1 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA7 = IF(DALDARA == 2 &  Sys1 == 1 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA == 2 &  Sys1 == 1 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA9 = IF(DALDARA == 2 & Sys1 == 0 & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF(DALDARA == 2 & Sys1 == 0 & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            var AA11= IF(DALDARA == 3 &  Sys2 == -1 & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA12 = IF(DALDARA == 3 &  Sys2 == -1 & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA13 = IF(DALDARA == 3 & Sys2 == 1 & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF(DALDARA == 3 &  Sys2 == 1 & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA15 = IF(DALDARA == 3 & Sys2 == 0 & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 3 & Sys2 == 0 & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            var AA17 = IF(DALDARA == 4 &  Sys3 == -1 & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA18 = IF(DALDARA == 4 &  Sys3 == -1 & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA19 = IF(DALDARA == 4 &  Sys3 == 1 & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA20 = IF(DALDARA == 4 &  Sys3 == 1 & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA21 = IF(DALDARA == 4 &  Sys3 == 0 & Closeup, STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA22 = IF(DALDARA == 4 &  Sys3 == 0 & CloseDn, STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            //INVISIBLES
            SETTEXTVISIBLE(AA1, false);
            // As with the bands, hiding the text leaves the AA series in the returned package.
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

            // Only the series listed here are returned. Mid, MIDb, the heights, MAmx, MAmn, the
            // Sys series, the filters, the Cu and Cd tests, Tup, Tdn, Data1, Data2, Closeup and
            // CloseDn serve only as inputs. A new series becomes part of the output only if it is
            // added to this array.
            return new FormulaPackage(new[] { HH, LL, HH2, LL2, HH2b, LL2b, A3, A5, X70, X30b, X50b, X70b,
                                                G11, G12, G13, G21, G22, G23, MA1, MA2, G31,G32, 
                                                AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10, AA11,AA12,AA13,AA14,AA15,AA16, AA17,AA18,AA19,AA20,AA21,AA22}, "");

        }
        /// <summary>
        /// The display name is a fixed string, and Description below returns an empty one.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
