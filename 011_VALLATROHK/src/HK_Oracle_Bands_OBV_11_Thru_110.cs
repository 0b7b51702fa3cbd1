/*
 * Builds an On-Balance Volume indicator that is drawn as a stack of ten filled strips with a score
 * line over them. Run first keeps a running total of signed volume. It compares that total with
 * ten of its own moving averages, from 11 to 110 bars, and turns each comparison into a 0/1 flag.
 * The flags add up to a 0–100 score, and a 3-bar smoothed copy of the score is also made. Each
 * flag also picks the fill of one 10-unit strip on that same 0–100 scale, and only the score
 * lines, the strip edges and their fills are returned.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_Oracle_Bands_OBV_11_Thru_110 : FormulaBase
    {
        /// <summary>
        /// Each FormulaData below is a whole series, so every operator, IF and comparison here
        /// works on it bar by bar.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The price and volume series below are read through this provider, so it has to be
            // set before anything else in the method.
            base.DataProvider = DP;
            // Each bar adds +VOL when the close is above the previous close, -VOL when it is below
            // and 0 when it is unchanged, and SUM with period 0 keeps adding from the first bar.
            // For example, bars up on 100, up on 200 and down on 50 give 100, 300, 250.
            FormulaData V3 = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0);
            V3.Name = "OBV";
            V3.SetAttrs("Width2");

            // The ten averages have periods 11, 22, … 110, rising in steps of 11. The labels
            // M5…M50 are kept as they are and are not the periods; for example, M10 is the 22-bar
            // average.
            FormulaData V5 = MA(V3, 11);
            V5.Name = "M5";
            FormulaData V6 = MA(V3, 22);
            V6.Name = "M10";
            FormulaData V7 = MA(V3, 33);
            V7.Name = "M15";
            FormulaData V8 = MA(V3, 44);
            V8.Name = "M20";
            FormulaData V9 = MA(V3, 55);
            V9.Name = "M25";
            FormulaData V10 = MA(V3, 66);
            V10.Name = "M30";
            FormulaData V11 = MA(V3, 77);
            V11.Name = "M35";
            FormulaData V12 = MA(V3, 88);
            V12.Name = "M40";
            FormulaData V13 = MA(V3, 99);
            V13.Name = "M45";
            FormulaData V14 = MA(V3, 110);
            V14.Name = "M50";

            // A flag is 1 when OBV is at or above its average, so a bar where the two are equal
            // counts as above.
            FormulaData V15 = IF(V3 >= V5, 1, 0);
            V15.Name = "A5";
            FormulaData V16 = IF(V3 >= V6, 1, 0);
            V16.Name = "A10";
            FormulaData V17 = IF(V3 >= V7, 1, 0);
            V17.Name = "A15";
            FormulaData V18 = IF(V3 >= V8, 1, 0);
            V18.Name = "A20";
            FormulaData V19 = IF(V3 >= V9, 1, 0);
            V19.Name = "A25";
            FormulaData V20 = IF(V3 >= V10, 1, 0);
            V20.Name = "A30";
            FormulaData V21 = IF(V3 >= V11, 1, 0);
            V21.Name = "A35";
            FormulaData V22 = IF(V3 >= V12, 1, 0);
            V22.Name = "A40";
            FormulaData V23 = IF(V3 >= V13, 1, 0);
            V23.Name = "A45";
            FormulaData V24 = IF(V3 >= V14, 1, 0);
            V24.Name = "A50";

            // This counts the set flags and multiplies by 10, so Total moves in steps of 10 from 0
            // to 100. For example, seven flags at 1 give 70, which lines up with a band edge.
            FormulaData V25 = (V15 + V16 + V17 + V18 + V19 + V20 + V21 + V22 + V23 + V24) * 10;
            V25.Name = "Total";
            V25.SetAttrs("Width2,ColorBlack");
            // For example, Totals of 60, 70 and 80 give a TotalA of 70.
            FormulaData V26 = MA(V25, 3);
            V26.Name = "TotalA";
            V26.SetAttrs("Width2,ColorRed");

            // BandWidth works out as (110 - 0) / 11 = 10.
            FormulaData V27 = 11;
            V27.Name = "width";
            FormulaData V28 = 0;
            V28.Name = "lowest";
            FormulaData V29 = 110;
            V29.Name = "highest";
            FormulaData V30 = (V29 - V28) / V27;
            V30.Name = "BandWidth";

            // Each band is one BandWidth below the one before it, so band1 is 100 and band11 is 0.
            // The eleven edges this makes mark off ten strips.
            FormulaData V31 = V29 - V30; V31.Name = "band1"; V31.SetAttrs("Width2,ColorBlack"); 
            FormulaData V32 = V31 - V30; V32.Name = "band2"; V32.SetAttrs("Width2,ColorBlack");
            FormulaData V33 = V32 - V30; V33.Name = "band3"; V33.SetAttrs("Width2,ColorBlack");
            FormulaData V34 = V33 - V30; V34.Name = "band4"; V34.SetAttrs("Width2,ColorBlack");
            FormulaData V35 = V34 - V30; V35.Name = "band5"; V35.SetAttrs("Width2,ColorBlack");
            FormulaData V36 = V35 - V30; V36.Name = "band6"; V36.SetAttrs("Width2,ColorBlack");
            FormulaData V37 = V36 - V30; V37.Name = "band7"; V37.SetAttrs("Width2,ColorBlack");
            FormulaData V38 = V37 - V30; V38.Name = "band8"; V38.SetAttrs("Width2,ColorBlack");
            FormulaData V39 = V38 - V30; V39.Name = "band9"; V39.SetAttrs("Width2,ColorBlack");
            FormulaData V40 = V39 - V30; V40.Name = "band10"; V40.SetAttrs("Width2,ColorBlack");
            FormulaData V41 = V40 - V30; V41.Name = "band11"; V41.SetAttrs("Width2,ColorBlack");

            // A strip is drawn as two lines on two neighbouring band levels, here 100 and 90 for
            // the 110-bar flag V24. track1 sits on the upper edge when the flag is 1 and on the
            // lower edge when it is 0, and track2 takes the other edge, so the pair always covers
            // the same strip. The two FILLRGN calls have opposite conditions, so on each bar the
            // strip gets one brush or the other.
            FormulaData V42 = IF(V24 == 1, V31, V32);
            V42.Name = "track1_AR50"; V42.SetAttrs("width2,ColorBlack");
            FormulaData V43 = IF(V24 == 1, V32, V31);
            V43.Name = "track2_AR50"; V43.SetAttrs("width2,ColorBlack");
            FormulaData V44 = FILLRGN(V24 == 1, V42, V43); V44.SetAttrs("Brush#70008000");
            FormulaData V45 = FILLRGN(V24 == 0, V42, V43); V45.SetAttrs("Brush#70800000");

            // This block repeats the pattern one strip lower, 80–90, for the 99-bar flag. Each
            // later block moves down 10 and uses the next shorter average.
            FormulaData V46 = IF(V23 == 1, V32, V33);
            V46.Name = "track1_AR45"; V46.SetAttrs("width2,ColorBlack");
            FormulaData V47 = IF(V23 == 1, V33, V32);
            V47.Name = "track2_AR45"; V47.SetAttrs("width2,ColorBlack");
            FormulaData V48 = FILLRGN(V23 == 1, V46, V47); V48.SetAttrs("Brush#70008000");
            FormulaData V49 = FILLRGN(V23 == 0, V46, V47); V49.SetAttrs("Brush#70800000");

            FormulaData V50 = IF(V22 == 1, V33, V34);
            V50.Name = "track1_AR40"; V50.SetAttrs("width2,ColorBlack");
            FormulaData V51 = IF(V22 == 1, V34, V33);
            V51.Name = "track2_AR40"; V51.SetAttrs("width2,ColorBlack");
            FormulaData V52 = FILLRGN(V22 == 1, V50, V51); V52.SetAttrs("Brush#70008000");
            FormulaData V53 = FILLRGN(V22 == 0, V50, V51); V53.SetAttrs("Brush#70800000");

            FormulaData V54 = IF(V21 == 1, V34, V35);
            V54.Name = "track1_AR35"; V54.SetAttrs("width2,ColorBlack");
            FormulaData V55 = IF(V21 == 1, V35, V34);
            V55.Name = "track2_AR35"; V55.SetAttrs("width2,ColorBlack");
            FormulaData V56 = FILLRGN(V21 == 1, V54, V55); V56.SetAttrs("Brush#70008000");
            FormulaData V57 = FILLRGN(V21 == 0, V54, V55); V57.SetAttrs("Brush#70800000");

            FormulaData V58 = IF(V20 == 1, V35, V36);
            V58.Name = "track1_AR30"; V58.SetAttrs("width2,ColorBlack");
            FormulaData V59 = IF(V20 == 1, V36, V35);
            V59.Name = "track2_AR30"; V59.SetAttrs("width2,ColorBlack");
            FormulaData V60 = FILLRGN(V20 == 1, V58, V59); V60.SetAttrs("Brush#70008000");
            FormulaData V61 = FILLRGN(V20 == 0, V58, V59); V61.SetAttrs("Brush#70800000");

            FormulaData V62 = IF(V19 == 1, V36, V37);
            V62.Name = "track1_AR25"; V62.SetAttrs("width2,ColorBlack");
            FormulaData V63 = IF(V19 == 1, V37, V36);
            V63.Name = "track2_AR25"; V63.SetAttrs("width2,ColorBlack");
            FormulaData V64 = FILLRGN(V19 == 1, V62, V63); V64.SetAttrs("Brush#70008000");
            FormulaData V65 = FILLRGN(V19 == 0, V62, V63); V65.SetAttrs("Brush#70800000");

            FormulaData V66 = IF(V18 == 1, V37, V38);
            V66.Name = "track1_AR20"; V66.SetAttrs("width2,ColorBlack");
            FormulaData V67 = IF(V18 == 1, V38, V37);
            V67.Name = "track2_AR20"; V67.SetAttrs("width2,ColorBlack");
            FormulaData V68 = FILLRGN(V18 == 1, V66, V67); V68.SetAttrs("Brush#70008000");
            FormulaData V69 = FILLRGN(V18 == 0, V66, V67); V69.SetAttrs("Brush#70800000");

            FormulaData V70 = IF(V17 == 1, V38, V39);
            V70.Name = "track1_AR15"; V70.SetAttrs("width2,ColorBlack");
            FormulaData V71 = IF(V17 == 1, V39, V38);
            V71.Name = "track2_AR15"; V71.SetAttrs("width2,ColorBlack");
            FormulaData V72 = FILLRGN(V17 == 1, V70, V71); V72.SetAttrs("Brush#70008000");
            FormulaData V73 = FILLRGN(V17 == 0, V70, V71); V73.SetAttrs("Brush#70800000");

            FormulaData V74 = IF(V16 == 1, V39, V40);
            V74.Name = "track1_AR10"; V74.SetAttrs("width2,ColorBlack");
            FormulaData V75 = IF(V16 == 1, V40, V39);
            V75.Name = "track2_AR10"; V75.SetAttrs("width2,ColorBlack");
            FormulaData V76 = FILLRGN(V16 == 1, V74, V75); V76.SetAttrs("Brush#70008000");
            FormulaData V77 = FILLRGN(V16 == 0, V74, V75); V77.SetAttrs("Brush#70800000");

            // The lowest strip, 0–10, belongs to the 11-bar flag V15.
            FormulaData V78 = IF(V15 == 1, V40, V41);
            V78.Name = "track1_AR5"; V78.SetAttrs("width2,ColorBlack");
            FormulaData V79 = IF(V15 == 1, V41, V40);
            V79.Name = "track2_AR5"; V79.SetAttrs("width2,ColorBlack");
            FormulaData V80 = FILLRGN(V15 == 1, V78, V79); V80.SetAttrs("Brush#70008000");
            FormulaData V81 = FILLRGN(V15 == 0, V78, V79); V81.SetAttrs("Brush#70800000");
            // Text display is turned off for all twenty track series, while Total and TotalA are
            // left unchanged.
            SETTEXTVISIBLE(V78, false); SETTEXTVISIBLE(V79, false);
            SETTEXTVISIBLE(V74, false); SETTEXTVISIBLE(V75, false);
            SETTEXTVISIBLE(V70, false); SETTEXTVISIBLE(V71, false);
            SETTEXTVISIBLE(V66, false); SETTEXTVISIBLE(V67, false);
            SETTEXTVISIBLE(V62, false); SETTEXTVISIBLE(V63, false);
            SETTEXTVISIBLE(V58, false); SETTEXTVISIBLE(V59, false);
            SETTEXTVISIBLE(V54, false); SETTEXTVISIBLE(V55, false);
            SETTEXTVISIBLE(V50, false); SETTEXTVISIBLE(V51, false);
            SETTEXTVISIBLE(V46, false); SETTEXTVISIBLE(V47, false);
            SETTEXTVISIBLE(V42, false); SETTEXTVISIBLE(V43, false);

            // The output order is Total and TotalA first. Then each strip follows from the top
            // (110-bar) to the bottom (11-bar), giving track1, track2, the fill for flag 1 and the
            // fill for flag 0. OBV, the averages, the flags and the band levels are used only to
            // build these and are not in the package.
            return new FormulaPackage(new FormulaData[] { V25, V26, V42, V43, V44, V45, V46, V47, V48, V49, V50, V51, V52, V53, V54, V55, V56, V57, V58, V59, V60, V61, V62, V63, V64, V65, V66, V67, V68, V69, V70, V71, V72, V73, V74, V75, V76, V77, V78, V79, V80, V81 }, "");
        }

        /// <summary>
        /// "Bands" is the name reported for this formula, and its description is empty.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
