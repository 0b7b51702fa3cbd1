/*
 * Computes seven percentage price oscillators on closing prices and turns them into a score and a
 * stacked strip chart. Each oscillator compares a faster EMA with a slower one, from 3/5 up to
 * 55/89, and is smoothed by its own EMA signal line. Every oscillator at or above its signal line
 * sets a 0/1 flag. The flags are summed and scaled into Total, which is plotted with a 3-bar
 * average, and each flag also picks the fill of its own strip between eight fixed levels. Run
 * builds every series in order and returns only the plotted ones in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#region Additional references

#endregion

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v2 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v2() : base() { }

        /// <summary>
        /// The provider is assigned before any series is built, so CLOSE and the EMA, MA and IF
        /// calls below all work on the bars passed in.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Percentage gap of the fast EMA over the slow EMA, relative to the slow EMA: with
            // EMA3 = 102 and EMA5 = 100 this gives (102 - 100) / 100 * 100 = 2. Each later PPO
            // pairs the next two periods of the same 3, 5, 8, 13, 21, 34, 55, 89 sequence.
            FormulaData PPO3 = (((EMA(CLOSE, (3))) - (EMA(CLOSE, (5)))) / (EMA(CLOSE, (5)))) * (100);
            PPO3.Name = "PPO3";
            // Signal line for PPO3, smoothed with the same period as the fast leg; each M series
            // below follows this rule.
            FormulaData M3 = EMA(PPO3, (3));
            M3.Name = "M3";
            FormulaData PPO5 = (((EMA(CLOSE, (5))) - (EMA(CLOSE, (8)))) / (EMA(CLOSE, (8)))) * (100);
            PPO5.Name = "PPO5";
            FormulaData M5 = EMA(PPO5, (5));
            M5.Name = "M5";
            FormulaData PPO8 = (((EMA(CLOSE, (8))) - (EMA(CLOSE, (13)))) / (EMA(CLOSE, (13)))) * (100);
            PPO8.Name = "PPO8";
            FormulaData M8 = EMA(PPO8, (8));
            M8.Name = "M8";
            FormulaData PPO13 = (((EMA(CLOSE, (13))) - (EMA(CLOSE, (21)))) / (EMA(CLOSE, (21)))) * (100);
            PPO13.Name = "PPO13";
            FormulaData M13 = EMA(PPO13, (13));
            M13.Name = "M13";
            FormulaData PPO21 = (((EMA(CLOSE, (21))) - (EMA(CLOSE, (34)))) / (EMA(CLOSE, (34)))) * (100);
            PPO21.Name = "PPO21";
            FormulaData M21 = EMA(PPO21, (21));
            M21.Name = "M21";
            FormulaData PPO34 = (((EMA(CLOSE, (34))) - (EMA(CLOSE, (55)))) / (EMA(CLOSE, (55)))) * (100);
            PPO34.Name = "PPO34";
            FormulaData M34 = EMA(PPO34, (34));
            M34.Name = "M34";
            FormulaData PPO55 = (((EMA(CLOSE, (55))) - (EMA(CLOSE, (89)))) / (EMA(CLOSE, (89)))) * (100);
            PPO55.Name = "PPO55";
            FormulaData M55 = EMA(PPO55, (55));
            M55.Name = "M55";
            // The strip layout is fixed and does not depend on price: 8 strips share the range
            // from lowest to highest, so BandWidth = (114.24 - 0) / 8 = 14.28.
            FormulaData width = (8);
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 114.24;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Levels step down from the top by BandWidth: band1 = 99.96, band2 = 85.68, band3 =
            // 71.40, band4 = 57.12, band5 = 42.84, band6 = 28.56, band7 = 14.28, and band8 lands
            // at about 0. Changing highest, lowest or width moves every level and strip together.
            FormulaData band1 = (highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            // A bar scores 1 when the oscillator is at or above its signal line, so a bar where
            // the two are equal still counts as 1.
            FormulaData A3 = IF((PPO3 >= M3), 1, 0);
            A3.Name = "A3";
            FormulaData A5 = IF((PPO5 >= M5), 1, 0);
            A5.Name = "A5";
            FormulaData A8 = IF((PPO8 >= M8), 1, 0);
            A8.Name = "A8";
            FormulaData A13 = IF((PPO13 >= M13), 1, 0);
            A13.Name = "A13";
            FormulaData A21 = IF((PPO21 >= M21), 1, 0);
            A21.Name = "A21";
            FormulaData A34 = IF((PPO34 >= M34), 1, 0);
            A34.Name = "A34";
            FormulaData A55 = IF((PPO55 >= M55), 1, 0);
            A55.Name = "A55";
            // With seven 0/1 flags, Total runs from 0 to 7 * 12.5 = 87.5. For example, five flags
            // set gives 62.5. It therefore never reaches band1.
            FormulaData Total = (((((((A3 + A5) + A8) + A13) + A21) + A34) + A55)) * (12.5);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar simple average of Total, so it trails changes in the flag count.
            FormulaData TotalA = MA(Total, (3));
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The two tracks always span the same strip, band1 to band2, and only swap which one
            // is upper and lower as A3 changes. The strip's position stays fixed while the flag
            // decides which fill applies.
            FormulaData track1_AR3 = IF((A3 == 1), band1, band2);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF((A3 == 1), band2, band1);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("Width2,ColorBlack");
            // Two fills share the same pair of tracks, with opposite conditions on A3. On any bar
            // exactly one of them applies, so the strip is always filled with one brush or the
            // other.
            FormulaData FillCloudBuy_AR3 = FILLRGN((A3 == 1), track1_AR3, track2_AR3);
            FillCloudBuy_AR3.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FillCloudSell_AR3 = FILLRGN((A3 == 0), track1_AR3, track2_AR3);
            FillCloudSell_AR3.SetAttrs("ExpandLLR,Brush#70800000");
            // A5 owns the next strip down, band2 to band3. The same pattern repeats one strip
            // lower for each longer period, down to A55 on band7 to band8, so the strips sit in
            // period order from top to bottom.
            FormulaData track1_AR5 = IF((A5 == 1), band2, band3);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR5 = IF((A5 == 1), band3, band2);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData FillCloudBuy_AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            FillCloudBuy_AR5.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FillCloudSell_AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            FillCloudSell_AR5.SetAttrs("ExpandLR,Brush#70800000");
            FormulaData track1_AR8 = IF((A8 == 1), band3, band4);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF((A8 == 1), band4, band3);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("Width2,ColorBlack");
            FormulaData FillCloudBuy_AR8 = FILLRGN((A8 == 1), track1_AR8, track2_AR8);
            FillCloudBuy_AR8.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FillCloudSell_AR8 = FILLRGN((A8 == 0), track1_AR8, track2_AR8);
            FillCloudSell_AR8.SetAttrs("ExpandLR,Brush#70800000");
            FormulaData track1_AR13 = IF((A13 == 1), band4, band5);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR13 = IF((A13 == 1), band5, band4);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("Width2,ColorBlack");
            FormulaData FillCloudBuy_AR13 = FILLRGN((A13 == 1), track1_AR13, track2_AR13);
            FillCloudBuy_AR13.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FillCloudSell_AR13 = FILLRGN((A13 == 0), track1_AR13, track2_AR13);
            FillCloudSell_AR13.SetAttrs("ExpandLR,Brush#70800000");
            FormulaData track1_AR21 = IF((A21 == 1), band5, band6);
            track1_AR21.Name = "track1_AR21";
            track1_AR21.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR21 = IF((A21 == 1), band6, band5);
            track2_AR21.Name = "track2_AR21";
            track2_AR21.SetAttrs("Width2,ColorBlack");
            FormulaData FillCloudBuy_AR21 = FILLRGN((A21 == 1), track1_AR21, track2_AR21);
            FillCloudBuy_AR21.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FillCloudSell_AR21 = FILLRGN((A21 == 0), track1_AR21, track2_AR21);
            FillCloudSell_AR21.SetAttrs("ExpandLR,Brush#70800000");
            FormulaData track1_AR34 = IF((A34 == 1), band6, band7);
            track1_AR34.Name = "track1_AR34";
            track1_AR34.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR34 = IF((A34 == 1), band7, band6);
            track2_AR34.Name = "track2_AR34";
            track2_AR34.SetAttrs("width2,ColorBlack");
            FormulaData FillCloudBuy_AR34 = FILLRGN((A34 == 1), track1_AR34, track2_AR34);
            FillCloudBuy_AR34.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FillCloudSell_AR34 = FILLRGN((A34 == 0), track1_AR34, track2_AR34);
            FillCloudSell_AR34.SetAttrs("ExpandLR,Brush#70800000");
            FormulaData track1_AR55 = IF((A55 == 1), band7, band8);
            track1_AR55.Name = "track1_AR55";
            track1_AR55.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR55 = IF((A55 == 1), band8, band7);
            track2_AR55.Name = "track2_AR55";
            track2_AR55.SetAttrs("width2,ColorBlack");
            FormulaData FillCloudBuy_AR55 = FILLRGN((A55 == 1), track1_AR55, track2_AR55);
            FillCloudBuy_AR55.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FillCloudSell_AR55 = FILLRGN((A55 == 0), track1_AR55, track2_AR55);
            FillCloudSell_AR55.SetAttrs("ExpandLR,Brush#70800000");
            // Text is hidden only for the fourteen track lines. Total and TotalA keep their text,
            // and the fills are not passed here.
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR21, false);
            SETTEXTVISIBLE(track2_AR21, false);
            SETTEXTVISIBLE(track1_AR34, false);
            SETTEXTVISIBLE(track2_AR34, false);
            SETTEXTVISIBLE(track1_AR55, false);
            SETTEXTVISIBLE(track2_AR55, false);
            // The returned series are the only ones drawn. The PPO, signal, band and flag series
            // are intermediates that feed the returned ones but are not plotted themselves. Each
            // strip appears as two tracks followed by its two fills, in order from the 3 period to
            // the 55 period.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR3, track2_AR3, FillCloudBuy_AR3, FillCloudSell_AR3, track1_AR5, track2_AR5, FillCloudBuy_AR5, FillCloudSell_AR5, track1_AR8, track2_AR8, FillCloudBuy_AR8, FillCloudSell_AR8, track1_AR13, track2_AR13, FillCloudBuy_AR13, FillCloudSell_AR13, track1_AR21, track2_AR21, FillCloudBuy_AR21, FillCloudSell_AR21, track1_AR34, track2_AR34, FillCloudBuy_AR34, FillCloudSell_AR34, track1_AR55, track2_AR55, FillCloudBuy_AR55, FillCloudSell_AR55 }, "");
        }

        /// <summary>
        /// The display name is a fixed string; the description below is left empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        public override string Description { get { return ""; } }
    }
}
