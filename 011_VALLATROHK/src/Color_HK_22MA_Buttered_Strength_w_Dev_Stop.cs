/*
 * Draws seven stepped band lines with shaded gaps between them and recolours the price bars, all
 * driven by one trend score. The score compares 21 two-pole Butterworth filters of the bar
 * midpoint (OPEN + CLOSE) / 2 against each other. Its sign picks whether the bands are built from
 * H minus offsets or from L plus offsets. Its change from the previous bar, together with the
 * close-to-close direction, picks one of four bar styles. Everything is computed in one pass of
 * Run, and each series is built only from those defined above it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under the "HK" user category; LongName and Description at the bottom supply its
    /// display name and an empty description.
    /// </summary>
    [UserCategory("HK")]
    public class Color_HK_22MA_Buttered_Strength_w_Dev_Stop : FormulaBase
    {

        /// <summary>
        /// Builds every series as a whole-chart expression and returns only the band lines, fills
        /// and candle groups, so the filters, counts and raw levels stay internal.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that OPEN, CLOSE, H and L below are
            // evaluated against the provider passed in.
            DataProvider = DP;


            // The periods run from 3 to 250 in 21 steps, and the Cu and Cd chains below depend on
            // this fastest-to-slowest order of X3 through X250.
            var X3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
            X3.Name = "X3";
            var X5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            X5.Name = "X5";
            var X8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
            X8.Name = "X8";
            var X10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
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

            // Each Cu series is true when one filter is at or above the largest of all slower
            // filters. For example, Cu1 needs X3 to be at least every one of the other 20 lines. A
            // Cu ignores how the slower filters are ordered among themselves.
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
            var Cu18 = X150 >= MAX(X175, MAX(X200, MAX(X225, X250)));
            Cu18.Name = "Cu18";
            var Cu19 = X175 >= MAX(X200, MAX(X225, X250));
            Cu19.Name = "Cu19";
            var Cu20 = X200 >= MAX(X225, X250);
            Cu20.Name = "Cu20";
            // The chain ends here with a single direct comparison, since X250 has nothing slower
            // to compare against.
            var Cu21 = X225 >= X250;
            Cu21.Name = "Cu21";

            // These mirror the Cu chain: each Cd is true when a slower filter is at or above the
            // largest of all faster ones. Because both chains use >=, equal filters satisfy both
            // sides. If all 21 filters are equal, every Cu and every Cd is true.
            var Cd21 = X250 >= MAX(X225, MAX(X200, MAX(X175, MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))))))))));
            Cd21.Name = "Cd1";
            var Cd20 = X225 >= MAX(X200, MAX(X175, MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))))))))));
            Cd20.Name = "Cd2";
            var Cd19 = X200 >= MAX(X175, MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))))))));
            Cd19.Name = "Cd3";
            var Cd18 = X175 >= MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))))))));
            Cd18.Name = "Cd4";
            var Cd17 = X150 >= MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))))));
            Cd17.Name = "Cd5";
            var Cd16 = X125 >= MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))))));
            Cd16.Name = "Cd6";
            var Cd15 = X100 >= MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))));
            Cd15.Name = "Cd7";
            var Cd14 = X75 >= MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))));
            Cd14.Name = "Cd8";
            var Cd13 = X60 >= MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))));
            Cd13.Name = "Cd9";
            var Cd12 = X50 >= MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))));
            Cd12.Name = "Cd10";
            var Cd11 = X45 >= MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))));
            Cd11.Name = "Cd11";
            var Cd10 = X40 >= MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))));
            Cd10.Name = "Cd12";
            var Cd9 = X35 >= MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))));
            Cd9.Name = "Cd13";
            var Cd8 = X30 >= MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))));
            Cd8.Name = "Cd14";
            var Cd7 = X25 >= MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))));
            Cd7.Name = "Cd15";
            var Cd6 = X20 >= MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))));
            Cd6.Name = "Cd16";
            var Cd5 = X15 >= MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))));
            Cd5.Name = "Cd17";
            var Cd4 = X12 >= MAX(X10, MAX(X8, MAX(X5, X3)));
            Cd4.Name = "Cd18";
            var Cd3 = X10 >= MAX(X8, MAX(X5, X3));
            Cd3.Name = "Cd19";
            var Cd2 = X8 >= MAX(X5, X3);
            Cd2.Name = "Cd20";
            var Cd1 = X5 >= X3;
            Cd1.Name = "Cd21";


            // Tup and Tdn each sum 21 comparisons, with true scored as 1. If the filters are
            // strictly stacked from X3 on top to X250 at the bottom, Tup is 21 and Tdn is 0, so
            // Data1 is 0.5 * 21 = 10.5. The reverse stack gives -10.5, and all-equal filters give
            // 21 - 21 = 0. Data1 therefore stays within -10.5 to 10.5 in steps of 0.5.
            var Tup = Cu1 + Cu2 + Cu3 + Cu4 + Cu5 + Cu6 + Cu7 + Cu8 + Cu9 + Cu10 + Cu11 + Cu12 + Cu13 + Cu14 + Cu15 + Cu16 + Cu17 + Cu18 + Cu19 + Cu20 + Cu21;
            Tup.Name = "Tup";
            var Tdn = Cd21 + Cd20 + Cd19 + Cd18 + Cd17 + Cd16 + Cd15 + Cd14 + Cd13 + Cd12 + Cd11 + Cd10 + Cd9 + Cd8 + Cd7 + Cd6 + Cd5 + Cd4 + Cd3 + Cd2 + Cd1;
            Tdn.Name = "Tdn";
            var Data1 = 0.5 * (Tup - Tdn);
            Data1.Name = "Data1";
            // Data2 is Data1 shifted back one bar. The candle groups compare the two to tell
            // whether the score fell or held.
            var Data2 = REF(Data1, 1);
            Data2.Name = "Data2";

            // Both AVTR and SD take the 20-bar window of HHV(H, 2) - LLV(L, 2): AVTR passes it
            // through MA, and SD is its standard deviation.
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            var SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";
            // The bull levels take the 20-bar highest of H - AVTR + k*SD for k from -3 (BLV7) to
            // +3 (BLV1). The bear levels take the 20-bar lowest of L + AVTR - k*SD, with BrV7
            // using +3*SD. Because SD is never negative, the candidates keep the same order on
            // every bar, and taking the max or min preserves it. This gives BLV1 >= BLV2 >= ... >=
            // BLV7 and BrV1 <= ... <= BrV7. Example: on a bar with H = 100, AVTR = 4 and SD = 1,
            // the candidates run from 93 for BLV7 up to 99 for BLV1.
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
            var BLV2 = HHV(H - AVTR + 2 * SD, 20);
            BLV2.Name = "BLV2";
            var BrV2 = LLV(L + AVTR - 2 * SD, 20);
            BrV2.Name = "BrV2";
            var BLV1 = HHV(H - AVTR + 3 * SD, 20);
            BLV1.Name = "BLV1";
            var BrV1 = LLV(L + AVTR - 3 * SD, 20);
            BrV1.Name = "BrV1";

            // Each bar switches all seven lines together: a non-negative score uses the BLV set,
            // including a score of exactly 0, and a negative score uses the BrV set. The lines can
            // therefore jump between the two sides on the bar where Data1 changes sign.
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

            // Each of the six fills spans one pair of neighbouring lines, from Val1/Val2 out to
            // Val6/Val7, so together they shade the whole gap from Val1 to Val7 without overlap.
            var FIL1 = FILLRGN(1, Val1, Val2);
            FIL1.SetAttrs("Brush#45FFD700");
            var FIL2 = FILLRGN(1, Val2, Val3);
            FIL2.SetAttrs("Brush#55ADFF2F");
            var FIL3 = FILLRGN(1, Val3, Val4);
            FIL3.SetAttrs("Brush#35008000");
            var FIL4 = FILLRGN(1, Val4, Val5);
            FIL4.SetAttrs("Brush#30FF0000");
            var FIL5 = FILLRGN(1, Val5, Val6);
            FIL5.SetAttrs("Brush#2000FFFF");
            var FIL6 = FILLRGN(1, Val6, Val7);
            FIL6.SetAttrs("Brush#30D3D3D3");


            // The two conditions are complementary, and an unchanged close counts as up.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // The four groups split the bars by whether the score fell (Data1 < Data2) and by
            // close direction. Each group is STOCK only where its pair of conditions holds and NaN
            // elsewhere, so any bar where both comparisons hold appears in exactly one group. The
            // up-close groups carry a White brush attribute, and the down-close groups carry a
            // brush matching their colour.
            var AA1 = IF(Data1 < Data2 & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA2 = IF(Data1 < Data2 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA3 = IF(Data1 >= Data2 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF(Data1 >= Data2 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");



            // Text visibility is switched off for the candle groups here and for the band lines
            // below. The fills are left as they are.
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

            // Returns 17 series: 7 lines, 6 fills and 4 candle groups. The X, Cu, Cd, Tup, Tdn and
            // raw BLV/BrV series are used only to build these and are not returned.
            return new FormulaPackage(new FormulaData[] { Val7, Val6, Val5, Val4, Val3, Val2, Val1, FIL1, FIL2, FIL3, FIL4, FIL5, FIL6, AA1, AA2, AA3, AA4 }, "");

        }
        /// <summary>
        /// The display name is "Bands", and the description is empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
