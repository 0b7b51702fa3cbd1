/*
 * Charts, as stacked strips, whether the RWI high reaches the RWI low over 20 look-back ranges,
 * plus a trend strip. Each range's 1/0 flag is summed into a bar-by-bar count. A fixed 0–42 scale
 * is cut into 2-unit bands, and each range gets its own strip that is filled with one of two
 * brushes according to its flag. The trend strip below them is filled according to whether the
 * count rose or fell against the previous bar.
 */
using System.Collections.Generic;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_20_RWI_3_Thru_60_Bands : JalveVel.Edge.Scripting.FormulaBase {
        public HK_Oracle_Bands_20_RWI_3_Thru_60_Bands() {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            // The provider is stored first so that the base-class series functions called below
            // read this provider's data.
            base.DataProvider = DP;

            const int levelCount = 20;
            const int bandCount = 22;

            FormulaData[] rwiHigh = new FormulaData[levelCount];
            FormulaData[] rwiLow = new FormulaData[levelCount];
            // Range i runs from 3i to 3(i+1), except range 0, which starts at 2. So range 0 is
            // 2–3, range 1 is 3–6, and range 19 is 57–60.
            for (int i = 0; i < levelCount; i++) {
                double from = i == 0 ? 2d : 3d * i;
                double to = 3d * (i + 1);
                rwiHigh[i] = base.RWI_H(from, to);
                rwiHigh[i].Name = "RWIH" + (i + 1);
                rwiHigh[i].SetAttrs("colorblue");
                rwiLow[i] = base.RWI_L(from, to);
                rwiLow[i].Name = "RWIL" + (i + 1);
                rwiLow[i].SetAttrs("colorred");
            }

            FormulaData[] above = new FormulaData[levelCount];
            for (int i = 0; i < levelCount; i++) {
                above[i] = IF(rwiHigh[i] >= rwiLow[i], (FormulaData)1d, (FormulaData)0d);
                above[i].Name = "A" + (i + 1);
            }

            // The sum of the 20 flags gives a per-bar count from 0 to 20.
            FormulaData total = above[0];
            for (int i = 1; i < levelCount; i++) {
                total = total + above[i];
            }
            total.Name = "Total";
            total.SetAttrs("Width3,ColorBlack");

            FormulaData totalAverage = MA(total, 5d);
            totalAverage.Name = "TotalA";
            totalAverage.SetAttrs("Width3,ColorRed");

            FormulaData width = (FormulaData)21d;
            width.Name = "width";
            FormulaData lowest = (FormulaData)0d;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)42d;
            highest.Name = "highest";
            // (42 − 0) / 21 gives a band width of 2.
            FormulaData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";

            FormulaData[] bands = new FormulaData[bandCount];
            // Each band sits one width below the previous one, so band1 = 40, band2 = 38, band21 =
            // 0 and band22 = −2.
            for (int i = 0; i < bandCount; i++) {
                bands[i] = (i == 0 ? highest : bands[i - 1]) - bandWidth;
                bands[i].Name = "band" + (i + 1);
            }

            List<FormulaData> outputs = new List<FormulaData>();
            FormulaData[] upperTracks = new FormulaData[levelCount + 1];
            FormulaData[] lowerTracks = new FormulaData[levelCount + 1];

            // Level L spans bands[20−L] to bands[21−L]. Level 20 takes 40 to 38, and level 1 takes
            // 2 to 0. Outputs are added from the top strip down.
            for (int level = levelCount; level >= 1; level--) {
                FormulaData flag = above[level - 1];
                FormulaData top = bands[levelCount - level];
                FormulaData bottom = bands[levelCount + 1 - level];

                // The flag only swaps which series is upper and which is lower. Both still bound
                // the same strip.
                FormulaData upper = IF(flag == (FormulaData)1d, top, bottom);
                upper.Name = "track1_AR" + level;
                upper.SetAttrs("width2,ColorBlack");
                FormulaData lower = IF(flag == (FormulaData)1d, bottom, top);
                lower.Name = "track2_AR" + level;
                lower.SetAttrs("width2,ColorBlack");

                // Levels 11–20 use one pair of brushes and levels 1–10 another. In each pair, one
                // brush is for flag 1 and one for flag 0.
                bool outer = level > 10;
                FormulaData fillUp = base.FILLRGN(flag == (FormulaData)1d, upper, lower);
                fillUp.SetAttrs(outer ? "ExtendLR,Brush#FF0000FF" : "ExtendLR,Brush#FF00FFFF");
                FormulaData fillDown = base.FILLRGN(flag == (FormulaData)0d, upper, lower);
                fillDown.SetAttrs(outer ? "ExtendLR,Brush#FFFF0000" : "ExtendLR,Brush#FFFF00FF");

                upperTracks[level] = upper;
                lowerTracks[level] = lower;
                outputs.Add(upper);
                outputs.Add(lower);
                outputs.Add(fillUp);
                outputs.Add(fillDown);
            }

            // The trend strip uses the last two bands, 0 to −2, below level 1. It compares the
            // count with the previous bar's count, and an equal count counts as rising.
            FormulaData trendUpper = IF(total >= REF(total, 1d), bands[bandCount - 2], bands[bandCount - 1]);
            trendUpper.Name = "track1_AR0";
            trendUpper.SetAttrs("width2,ColorBlack");
            FormulaData trendLower = IF(total >= REF(total, 1d), bands[bandCount - 1], bands[bandCount - 2]);
            trendLower.Name = "track2_AR0";
            trendLower.SetAttrs("width2,ColorBlack");
            FormulaData trendRising = base.FILLRGN(total >= REF(total, 1d), trendUpper, trendLower);
            trendRising.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData trendFalling = base.FILLRGN(total < REF(total, 1d), trendUpper, trendLower);
            trendFalling.SetAttrs("ExtendLR,Brush#FF800000");
            outputs.Add(trendUpper);
            outputs.Add(trendLower);
            outputs.Add(trendRising);
            outputs.Add(trendFalling);

            // The track arrays are indexed by level 1–20, so slot 0 is never filled. That is why
            // the loop starts at 1.
            for (int level = 1; level <= levelCount; level++) {
                base.SETTEXTVISIBLE(upperTracks[level], false);
                base.SETTEXTVISIBLE(lowerTracks[level], false);
            }
            base.SETTEXTVISIBLE(trendUpper, false);
            base.SETTEXTVISIBLE(trendLower, false);

            return new JalveVel.Edge.Scripting.FormulaPackage(outputs.ToArray(), "");
        }

        public override string LongName => "Bands";

        public override string Description => "";
    }
}
