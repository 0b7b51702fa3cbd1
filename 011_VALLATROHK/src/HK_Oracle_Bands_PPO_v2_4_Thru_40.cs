/*
 * Builds a stacked-band indicator from closing prices. It computes ten percentage price
 * oscillators, each the gap between a faster and a slower EMA of CLOSE relative to the slower one,
 * and gives each oscillator an EMA signal line. Each oscillator is turned into a 0/1 flag for
 * "oscillator at or above its signal". The flags are summed into a 0–100 score with a smoothed
 * copy. The same flags pick one of two fill brushes for ten horizontal strips laid out between 0
 * and 110. Everything is computed in one pass of Run, so each call rebuilds every series from the
 * provider it is given.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator formula listed under the "HK" category; it declares no fields, so no state
    /// survives between calls to Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v2_4_Thru_40 : FormulaBase
    {

        public HK_Oracle_Bands_PPO_v2_4_Thru_40() : base() { }

        /// <summary>
        /// Builds every series as FormulaData expressions over the provider's bars and returns only
        /// the score lines and the strip lines and fills; the oscillators, signals, flags and band
        /// levels are intermediate series that reach the output only through those.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the supplied provider on the base class before any formula reads CLOSE.
            DataProvider = DP;


//formulas
FormulaData PPO5 = ((EMA(CLOSE, 2) - EMA(CLOSE, 4)) / EMA(CLOSE, 4)) * 100;
            PPO5.Name = "PPO5";
            // PPO5 is (EMA2 − EMA4) / EMA4 × 100, so a fast EMA of 101 against a slow EMA of 100
            // gives 1.0. M5 is a 4-period EMA of that oscillator and serves as its signal line.
            FormulaData M5 = EMA(PPO5, 4);
            M5.Name = "M5";
            // Each later pair follows one rule: the fast EMA uses the previous pair's slow period
            // and the slow period grows by 4 (4/8, 8/12 … 36/40). The signal EMA period always
            // equals the pair's slow period.
            FormulaData PPO10 = ((EMA(CLOSE, 4) - EMA(CLOSE, 8)) / EMA(CLOSE, 8)) * 100;
            PPO10.Name = "PPO10";
            FormulaData M10 = EMA(PPO10, 8);
            M10.Name = "M10";
            FormulaData PPO15 = ((EMA(CLOSE, 8) - EMA(CLOSE, 12)) / EMA(CLOSE, 12)) * 100;
            PPO15.Name = "PPO15";
            FormulaData M15 = EMA(PPO15, 12);
            M15.Name = "M15";
            FormulaData PPO20 = ((EMA(CLOSE, 12) - EMA(CLOSE, 16)) / EMA(CLOSE, 16)) * 100;
            PPO20.Name = "PPO20";
            FormulaData M20 = EMA(PPO20, 16);
            M20.Name = "M20";
            FormulaData PPO25 = ((EMA(CLOSE, 16) - EMA(CLOSE, 20)) / EMA(CLOSE, 20)) * 100;
            PPO25.Name = "PPO25";
            FormulaData M25 = EMA(PPO25, 20);
            M25.Name = "M25";
            FormulaData PPO30 = ((EMA(CLOSE, 20) - EMA(CLOSE, 24)) / EMA(CLOSE, 24)) * 100;
            PPO30.Name = "PPO30";
            FormulaData M30 = EMA(PPO30, 24);
            M30.Name = "M30";
            FormulaData PPO35 = ((EMA(CLOSE, 24) - EMA(CLOSE, 28)) / EMA(CLOSE, 28)) * 100;
            PPO35.Name = "PPO35";
            FormulaData M35 = EMA(PPO35, 28);
            M35.Name = "M35";
            FormulaData PPO40 = ((EMA(CLOSE, 28) - EMA(CLOSE, 32)) / EMA(CLOSE, 32)) * 100;
            PPO40.Name = "PPO40";
            FormulaData M40 = EMA(PPO40, 32);
            M40.Name = "M40";
            FormulaData PPO45 = ((EMA(CLOSE, 32) - EMA(CLOSE, 36)) / EMA(CLOSE, 36)) * 100;
            PPO45.Name = "PPO45";
            FormulaData M45 = EMA(PPO45, 36);
            M45.Name = "M45";
            // PPO50/M50 is the slowest pair, using 36- and 40-period EMAs with a 40-period signal.
            FormulaData PPO50 = ((EMA(CLOSE, 36) - EMA(CLOSE, 40)) / EMA(CLOSE, 40)) * 100;
            PPO50.Name = "PPO50";
            FormulaData M50 = EMA(PPO50, 40);
            M50.Name = "M50";
            // The three constants fix the strip layout: (110 − 0) / 11 gives a Band_Width of 10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData Band_Width = (highest - lowest) / width;
            Band_Width.Name = "BandWidth";
            // Each band sits one Band_Width below the one before: band1 = 100, band2 = 90, down to
            // band10 = 10 and band11 = 0. That gives ten strips, each 10 units tall.
            FormulaData band1 = highest - Band_Width;
            band1.Name = "band1";
            band1.SetAttrs( "Width2,ColorBlack" );
            FormulaData band2 = band1 - Band_Width;
            band2.Name = "band2";
            band2.SetAttrs( "Width2,ColorBlack" );
            FormulaData band3 = band2 - Band_Width;
            band3.Name = "band3";
            band3.SetAttrs( "Width2,ColorBlack" );
            FormulaData band4 = band3 - Band_Width;
            band4.Name = "band4";
            band4.SetAttrs( "Width2,ColorBlack" );
            FormulaData band5 = band4 - Band_Width;
            band5.Name = "band5";
            band5.SetAttrs( "Width2,ColorBlack" );
            FormulaData band6 = band5 - Band_Width;
            band6.Name = "band6";
            band6.SetAttrs( "Width2,ColorBlack" );
            FormulaData band7 = band6 - Band_Width;
            band7.Name = "band7";
            band7.SetAttrs( "Width2,ColorBlack" );
            FormulaData band8 = band7 - Band_Width;
            band8.Name = "band8";
            band8.SetAttrs( "Width2,ColorBlack" );
            FormulaData band9 = band8 - Band_Width;
            band9.Name = "band9";
            band9.SetAttrs( "Width2,ColorBlack" );
            FormulaData band10 = band9 - Band_Width;
            band10.Name = "band10";
            band10.SetAttrs( "Width2,ColorBlack" );
            FormulaData band11 = band10 - Band_Width;
            band11.Name = "band11";
            band11.SetAttrs( "Width2,ColorBlack" );
            // Each flag is 1 when the oscillator is at or above its signal and 0 otherwise; a tie
            // counts as 1.
            FormulaData A5 = IF((PPO5 >= M5), 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF((PPO10 >= M10), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF((PPO15 >= M15), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF((PPO20 >= M20), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF((PPO25 >= M25), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF((PPO30 >= M30), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF((PPO35 >= M35), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF((PPO40 >= M40), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF((PPO45 >= M45), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF((PPO50 >= M50), 1, 0);
            A50.Name = "A50";
            // Summing the ten flags and multiplying by 10 keeps Total in 0–100 in steps of 10. For
            // example, seven oscillators at or above their signals gives 70.
            FormulaData Total = (((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs( "Width2,ColorBlack" );
            // TotalA is a 3-period MA of Total, drawn in a second colour as a smoothed line over
            // the stepped score.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs( "Width2,ColorRed" );
            // The two track lines of a strip always cover the same pair of levels and only swap
            // order with the flag. If A50 is 1, track1 = band1 (100) and track2 = band2 (90); if
            // A50 is 0, track1 = 90 and track2 = 100. The A50 flag owns the top strip.
            FormulaData track1_AR50 = IF((A50 == 1), band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR50 = IF((A50 == 1), band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs( "width2,ColorBlack" );
            // The two FILLRGN calls use complementary conditions on the same flag, so on each bar
            // exactly one brush fills the strip between the tracks. The first brush is used when
            // the flag is 1 and the second when it is 0.
            FormulaData FillRgn121 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
            FillRgn121.SetAttrs( "Brush#70008000" );
            FormulaData FillRgn122 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
            FillRgn122.SetAttrs( "Brush#70800000" );
            // The A45 flag owns the next strip down, between band2 (90) and band3 (80), using the
            // same swap-and-fill pattern.
            FormulaData track1_AR45 = IF((A45 == 1), band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR45 = IF((A45 == 1), band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs( "width2,ColorBlack" );
            FormulaData FillRgn123 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
            FillRgn123.SetAttrs( "Brush#70008000" );
            FormulaData FillRgn124 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
            FillRgn124.SetAttrs( "Brush#70800000" );
            // Each remaining flag moves one strip lower: A40 uses 80–70, A35 70–60, A30 60–50, A25
            // 50–40, A20 40–30 and A15 30–20.
            FormulaData track1_AR40 = IF((A40 == 1), band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR40 = IF((A40 == 1), band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs( "width2,ColorBlack" );
            FormulaData FillRgn125 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
            FillRgn125.SetAttrs( "Brush#70008000" );
            FormulaData FillRgn126 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
            FillRgn126.SetAttrs( "Brush#70800000" );
            FormulaData track1_AR35 = IF((A35 == 1), band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR35 = IF((A35 == 1), band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs( "width2,ColorBlack" );
            FormulaData FillRgn127 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
            FillRgn127.SetAttrs( "Brush#70008000" );
            FormulaData FillRgn128 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
            FillRgn128.SetAttrs( "Brush#70800000" );
            FormulaData track1_AR30 = IF((A30 == 1), band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR30 = IF((A30 == 1), band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs( "width2,ColorBlack" );
            FormulaData FillRgn129 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
            FillRgn129.SetAttrs( "Brush#70008000" );
            FormulaData FillRgn1210 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
            FillRgn1210.SetAttrs( "Brush#70800000" );
            FormulaData track1_AR25 = IF((A25 == 1), band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR25 = IF((A25 == 1), band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs( "width2,ColorBlack" );
            FormulaData FillRgn1211 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
            FillRgn1211.SetAttrs( "Brush#70008000" );
            FormulaData FillRgn1212 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
            FillRgn1212.SetAttrs( "Brush#70800000" );
            FormulaData track1_AR20 = IF((A20 == 1), band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR20 = IF((A20 == 1), band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs( "width2,ColorBlack" );
            FormulaData FillRgn1213 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            FillRgn1213.SetAttrs( "Brush#70008000" );
            FormulaData FillRgn1214 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            FillRgn1214.SetAttrs( "Brush#70800000" );
            FormulaData track1_AR15 = IF((A15 == 1), band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR15 = IF((A15 == 1), band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs( "width2,ColorBlack" );
            FormulaData FillRgn1215 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            FillRgn1215.SetAttrs( "Brush#70008000" );
            FormulaData FillRgn1216 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            FillRgn1216.SetAttrs( "Brush#70800000" );
            // A10 covers 20–10, between band9 and band10.
            FormulaData track1_AR10 = IF((A10 == 1), band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR10 = IF((A10 == 1), band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs( "width2,ColorBlack" );
            FormulaData FillRgn1217 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            FillRgn1217.SetAttrs( "Brush#70008000" );
            FormulaData FillRgn1218 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            FillRgn1218.SetAttrs( "Brush#70800000" );
            // A5, the fastest oscillator, owns the bottom strip between band10 (10) and band11
            // (0). Faster oscillators therefore sit lower on the chart and slower ones higher.
            FormulaData track1_AR5 = IF((A5 == 1), band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs( "width2,ColorBlack" );
            FormulaData track2_AR5 = IF((A5 == 1), band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs( "width2,ColorBlack" );
            FormulaData FillRgn1219 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            FillRgn1219.SetAttrs( "Brush#70008000" );
            FormulaData FillRgn1220 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            FillRgn1220.SetAttrs( "Brush#70800000" );
            // Text visibility is switched off for all twenty track series; Total, TotalA and the
            // fill regions get no such call here.
            base.SETTEXTVISIBLE(track1_AR5, false);
            base.SETTEXTVISIBLE(track2_AR5, false);
            base.SETTEXTVISIBLE(track1_AR10, false);
            base.SETTEXTVISIBLE(track2_AR10, false);
            base.SETTEXTVISIBLE(track1_AR15, false);
            base.SETTEXTVISIBLE(track2_AR15, false);
            base.SETTEXTVISIBLE(track1_AR20, false);
            base.SETTEXTVISIBLE(track2_AR20, false);
            base.SETTEXTVISIBLE(track1_AR25, false);
            base.SETTEXTVISIBLE(track2_AR25, false);
            base.SETTEXTVISIBLE(track1_AR30, false);
            base.SETTEXTVISIBLE(track2_AR30, false);
            base.SETTEXTVISIBLE(track1_AR35, false);
            base.SETTEXTVISIBLE(track2_AR35, false);
            base.SETTEXTVISIBLE(track1_AR40, false);
            base.SETTEXTVISIBLE(track2_AR40, false);
            base.SETTEXTVISIBLE(track1_AR45, false);
            base.SETTEXTVISIBLE(track2_AR45, false);
            base.SETTEXTVISIBLE(track1_AR50, false);
            base.SETTEXTVISIBLE(track2_AR50, false);


            // Output order is Total and TotalA, then each strip from top (A50) to bottom (A5) as
            // its two tracks followed by its two fills. This keeps each strip's fills next to the
            // lines they span. The second argument is an empty string.
            return new FormulaPackage( new FormulaData[]{ Total, TotalA, track1_AR50, track2_AR50, FillRgn121, FillRgn122, track1_AR45, track2_AR45, FillRgn123, FillRgn124, track1_AR40, track2_AR40, FillRgn125, FillRgn126, track1_AR35, track2_AR35, FillRgn127, FillRgn128, track1_AR30, track2_AR30, FillRgn129, FillRgn1210, track1_AR25, track2_AR25, FillRgn1211, FillRgn1212, track1_AR20, track2_AR20, FillRgn1213, FillRgn1214, track1_AR15, track2_AR15, FillRgn1215, FillRgn1216, track1_AR10, track2_AR10, FillRgn1217, FillRgn1218, track1_AR5, track2_AR5, FillRgn1219, FillRgn1220}, "");
        }

        /// <summary>
        /// LongName returns "Bands" and Description returns an empty string.
        /// </summary>
        public override string LongName { get { return "Bands";}}
        public override string Description { get { return "";}}



    }
}
