/*
 * Builds a chart panel from ten directional-movement oscillators, each computed as PDI minus MDI
 * over HIGH, LOW and CLOSE at periods 8, 16 and so on up to 80. Each oscillator becomes a 1/0 flag
 * for whether it is at or above zero. The flags are summed into a score and its 3-bar average.
 * Each flag also colours its own horizontal strip on a fixed 0 to 110 grid. Everything is computed
 * in one pass of Run, and the resulting series are returned together as one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// A formula with no fields; all of its work and output come from a single Run call against the
    /// supplied data provider.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DI_Osc_8_Thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_DI_Osc_8_Thru_80()
        {
        }

        /// <summary>
        /// Builds every series in dependency order: oscillators, then flags, then the total, then
        /// the band levels, then the tracks and fills, which read both flags and levels. Band
        /// levels are constants, so each strip's position never changes between bars; only its fill
        /// changes with its flag.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any of the HIGH, LOW or CLOSE series are read below.
            this.DataProvider = DP;
            // The period rises by 8 at each step, from 8 to 80, but the names run DIOsc5 to
            // DIOsc50 in steps of 5, so a name's number is not its period. A positive value means
            // PDI exceeds MDI over that period.
            FormulaData Temp43 = PDI(this.HIGH, this.LOW, this.CLOSE, 8) - MDI(this.HIGH, this.LOW, this.CLOSE, 8);
            Temp43.Name = "DIOsc5";
            FormulaData Temp45 = PDI(this.HIGH, this.LOW, this.CLOSE, 16) - MDI(this.HIGH, this.LOW, this.CLOSE, 16);
            Temp45.Name = "DIOsc10";
            FormulaData Temp47 = PDI(this.HIGH, this.LOW, this.CLOSE, 24) - MDI(this.HIGH, this.LOW, this.CLOSE, 24);
            Temp47.Name = "DIOsc15";
            FormulaData Temp49 = PDI(this.HIGH, this.LOW, this.CLOSE, 32) - MDI(this.HIGH, this.LOW, this.CLOSE, 32);
            Temp49.Name = "DIOsc20";
            FormulaData Temp51 = PDI(this.HIGH, this.LOW, this.CLOSE, 40) - MDI(this.HIGH, this.LOW, this.CLOSE, 40);
            Temp51.Name = "DIOsc25";
            FormulaData Temp53 = PDI(this.HIGH, this.LOW, this.CLOSE, 48) - MDI(this.HIGH, this.LOW, this.CLOSE, 48);
            Temp53.Name = "DIOsc30";
            FormulaData Temp55 = PDI(this.HIGH, this.LOW, this.CLOSE, 56) - MDI(this.HIGH, this.LOW, this.CLOSE, 56);
            Temp55.Name = "DIOsc35";
            FormulaData Temp57 = PDI(this.HIGH, this.LOW, this.CLOSE, 64) - MDI(this.HIGH, this.LOW, this.CLOSE, 64);
            Temp57.Name = "DIOsc40";
            FormulaData Temp59 = PDI(this.HIGH, this.LOW, this.CLOSE, 72) - MDI(this.HIGH, this.LOW, this.CLOSE, 72);
            Temp59.Name = "DIOsc45";
            FormulaData Temp61 = PDI(this.HIGH, this.LOW, this.CLOSE, 80) - MDI(this.HIGH, this.LOW, this.CLOSE, 80);
            Temp61.Name = "DIOsc50";
            // The comparison is >= 0, so a bar where PDI exactly equals MDI counts as 1, not 0.
            // Each flag is therefore always exactly 0 or 1, which the == 1 and == 0 tests further
            // down depend on.
            FormulaData Temp9 = FormulaBase.IF(Temp43 >= 0, 1, 0);
            Temp9.Name = "A5";
            FormulaData Temp11 = FormulaBase.IF(Temp45 >= 0, 1, 0);
            Temp11.Name = "A10";
            FormulaData Temp13 = FormulaBase.IF(Temp47 >= 0, 1, 0);
            Temp13.Name = "A15";
            FormulaData Temp15 = FormulaBase.IF(Temp49 >= 0, 1, 0);
            Temp15.Name = "A20";
            FormulaData Temp17 = FormulaBase.IF(Temp51 >= 0, 1, 0);
            Temp17.Name = "A25";
            FormulaData Temp19 = FormulaBase.IF(Temp53 >= 0, 1, 0);
            Temp19.Name = "A30";
            FormulaData Temp21 = FormulaBase.IF(Temp55 >= 0, 1, 0);
            Temp21.Name = "A35";
            FormulaData Temp23 = FormulaBase.IF(Temp57 >= 0, 1, 0);
            Temp23.Name = "A40";
            FormulaData Temp25 = FormulaBase.IF(Temp59 >= 0, 1, 0);
            Temp25.Name = "A45";
            FormulaData Temp27 = FormulaBase.IF(Temp61 >= 0, 1, 0);
            Temp27.Name = "A50";
            // Multiplying the flag count by 10 puts Total in the range 0 to 100 in steps of 10.
            // For example, seven non-negative oscillators give 7 * 10 = 70.
            FormulaData Temp63 = (Temp9 + Temp11 + Temp13 + Temp15 + Temp17 + Temp19 + Temp21 + Temp23 + Temp25 + Temp27)*10;
            Temp63.Name = "Total";
            Temp63.SetAttrs("Width2,ColorBlack");
            // A 3-bar moving average of Total. For example, totals of 70, 80 and 90 give 80, so
            // TotalA can fall between the steps of 10.
            FormulaData Temp65 = FormulaBase.MA(Temp63, 3);
            Temp65.Name = "TotalA";
            Temp65.SetAttrs("Width2,ColorRed");
            // Grid parameters: the span from lowest 0 to highest 110 is split into width 11 equal
            // parts.
            FormulaData Temp67 = 11;
            Temp67.Name = "width";
            FormulaData Temp69 = 0;
            Temp69.Name = "lowest";
            FormulaData Temp71 = 110;
            Temp71.Name = "highest";
            // (110 - 0) / 11 = 10, so each strip is 10 units tall, the same as one step of Total.
            FormulaData Temp73 = (Temp71 - Temp69)/Temp67;
            Temp73.Name = "BandWidth";
            // Each band steps down one BandWidth from the one before it: band1 = 100, band2 = 90,
            // and so on down to band11 = 0. Changing width, lowest or highest moves every band and
            // strip together.
            FormulaData Temp75 = Temp71 - Temp73;
            Temp75.Name = "band1";
            Temp75.SetAttrs("Width2,ColorBlack");
            FormulaData Temp77 = Temp75 - Temp73;
            Temp77.Name = "band2";
            Temp77.SetAttrs("Width2,ColorBlack");
            FormulaData Temp79 = Temp77 - Temp73;
            Temp79.Name = "band3";
            Temp79.SetAttrs("Width2,ColorBlack");
            FormulaData Temp81 = Temp79 - Temp73;
            Temp81.Name = "band4";
            Temp81.SetAttrs("Width2,ColorBlack");
            FormulaData Temp83 = Temp81 - Temp73;
            Temp83.Name = "band5";
            Temp83.SetAttrs("Width2,ColorBlack");
            FormulaData Temp85 = Temp83 - Temp73;
            Temp85.Name = "band6";
            Temp85.SetAttrs("Width2,ColorBlack");
            FormulaData Temp87 = Temp85 - Temp73;
            Temp87.Name = "band7";
            Temp87.SetAttrs("Width2,ColorBlack");
            FormulaData Temp89 = Temp87 - Temp73;
            Temp89.Name = "band8";
            // band11 ends at 0, which equals lowest, so the ten strips together span 0 to 100, the
            // same range as Total.
            Temp89.SetAttrs("Width2,ColorBlack");
            FormulaData Temp91 = Temp89 - Temp73;
            Temp91.Name = "band9";
            Temp91.SetAttrs("Width2,ColorBlack");
            FormulaData Temp93 = Temp91 - Temp73;
            Temp93.Name = "band10";
            Temp93.SetAttrs("Width2,ColorBlack");
            FormulaData Temp95 = Temp93 - Temp73;
            Temp95.Name = "band11";
            Temp95.SetAttrs("Width2,ColorBlack");
            // The strip for the period-80 flag (A50) lies between band1 (100) and band2 (90). When
            // the flag is 1, track1 is the upper edge and track2 the lower; otherwise the two are
            // swapped. Either way, the pair always spans the same two levels.
            FormulaData Temp97 = FormulaBase.IF(Temp27 == 1, Temp75, Temp77);
            Temp97.Name = "track1_AR50";
            Temp97.SetAttrs("width2,ColorBlack");
            // track2 is the mirror of track1, so on every bar exactly one of them holds band1 and
            // the other band2.
            FormulaData Temp99 = FormulaBase.IF(Temp27 == 1, Temp77, Temp75);
            Temp99.Name = "track2_AR50";
            Temp99.SetAttrs("width2,ColorBlack");
            // This fill is drawn only on bars where the flag is 1. The fill below it uses the
            // opposite condition, so on each bar exactly one of the two brushes colours the strip.
            FormulaData Temp101 = this.FILLRGN(Temp27 == 1, Temp97, Temp99);
            Temp101.SetAttrs("Brush#70008000");
            // Covers bars where the flag is 0. Together with the fill above, no bar of the strip
            // is left unfilled.
            FormulaData Temp103 = this.FILLRGN(Temp27 == 0, Temp97, Temp99);
            Temp103.SetAttrs("Brush#70800000");
            // Each following strip repeats the same pattern one band lower, with shorter periods
            // placed lower. Period 72 (A45) takes 90 to 80, period 64 (A40) takes 80 to 70, and so
            // on.
            FormulaData Temp105 = FormulaBase.IF(Temp25 == 1, Temp77, Temp79);
            Temp105.Name = "track1_AR45";
            Temp105.SetAttrs("width2,ColorBlack");
            FormulaData Temp107 = FormulaBase.IF(Temp25 == 1, Temp79, Temp77);
            Temp107.Name = "track2_AR45";
            Temp107.SetAttrs("width2,ColorBlack");
            FormulaData Temp109 = this.FILLRGN(Temp25 == 1, Temp105, Temp107);
            Temp109.SetAttrs("Brush#70008000");
            FormulaData Temp111 = this.FILLRGN(Temp25 == 0, Temp105, Temp107);
            Temp111.SetAttrs("Brush#70800000");
            FormulaData Temp113 = FormulaBase.IF(Temp23 == 1, Temp79, Temp81);
            Temp113.Name = "track1_AR40";
            Temp113.SetAttrs("width2,ColorBlack");
            FormulaData Temp115 = FormulaBase.IF(Temp23 == 1, Temp81, Temp79);
            Temp115.Name = "track2_AR40";
            Temp115.SetAttrs("width2,ColorBlack");
            FormulaData Temp117 = this.FILLRGN(Temp23 == 1, Temp113, Temp115);
            Temp117.SetAttrs("Brush#70008000");
            FormulaData Temp119 = this.FILLRGN(Temp23 == 0, Temp113, Temp115);
            Temp119.SetAttrs("Brush#70800000");
            FormulaData Temp121 = FormulaBase.IF(Temp21 == 1, Temp81, Temp83);
            Temp121.Name = "track1_AR35";
            Temp121.SetAttrs("width2,ColorBlack");
            FormulaData Temp123 = FormulaBase.IF(Temp21 == 1, Temp83, Temp81);
            Temp123.Name = "track2_AR35";
            Temp123.SetAttrs("width2,ColorBlack");
            FormulaData Temp125 = this.FILLRGN(Temp21 == 1, Temp121, Temp123);
            Temp125.SetAttrs("Brush#70008000");
            FormulaData Temp127 = this.FILLRGN(Temp21 == 0, Temp121, Temp123);
            Temp127.SetAttrs("Brush#70800000");
            FormulaData Temp129 = FormulaBase.IF(Temp19 == 1, Temp83, Temp85);
            Temp129.Name = "track1_AR30";
            Temp129.SetAttrs("width2,ColorBlack");
            FormulaData Temp131 = FormulaBase.IF(Temp19 == 1, Temp85, Temp83);
            Temp131.Name = "track2_AR30";
            Temp131.SetAttrs("width2,ColorBlack");
            FormulaData Temp133 = this.FILLRGN(Temp19 == 1, Temp129, Temp131);
            Temp133.SetAttrs("Brush#70008000");
            FormulaData Temp135 = this.FILLRGN(Temp19 == 0, Temp129, Temp131);
            Temp135.SetAttrs("Brush#70800000");
            FormulaData Temp137 = FormulaBase.IF(Temp17 == 1, Temp85, Temp87);
            Temp137.Name = "track1_AR25";
            Temp137.SetAttrs("width2,ColorBlack");
            FormulaData Temp139 = FormulaBase.IF(Temp17 == 1, Temp87, Temp85);
            Temp139.Name = "track2_AR25";
            Temp139.SetAttrs("width2,ColorBlack");
            FormulaData Temp141 = this.FILLRGN(Temp17 == 1, Temp137, Temp139);
            Temp141.SetAttrs("Brush#70008000");
            FormulaData Temp143 = this.FILLRGN(Temp17 == 0, Temp137, Temp139);
            Temp143.SetAttrs("Brush#70800000");
            FormulaData Temp145 = FormulaBase.IF(Temp15 == 1, Temp87, Temp89);
            Temp145.Name = "track1_AR20";
            Temp145.SetAttrs("width2,ColorBlack");
            FormulaData Temp147 = FormulaBase.IF(Temp15 == 1, Temp89, Temp87);
            Temp147.Name = "track2_AR20";
            Temp147.SetAttrs("width2,ColorBlack");
            FormulaData Temp149 = this.FILLRGN(Temp15 == 1, Temp145, Temp147);
            Temp149.SetAttrs("Brush#70008000");
            FormulaData Temp151 = this.FILLRGN(Temp15 == 0, Temp145, Temp147);
            Temp151.SetAttrs("Brush#70800000");
            FormulaData Temp153 = FormulaBase.IF(Temp13 == 1, Temp89, Temp91);
            Temp153.Name = "track1_AR15";
            Temp153.SetAttrs("width2,ColorBlack");
            FormulaData Temp155 = FormulaBase.IF(Temp13 == 1, Temp91, Temp89);
            Temp155.Name = "track2_AR15";
            Temp155.SetAttrs("width2,ColorBlack");
            FormulaData Temp157 = this.FILLRGN(Temp13 == 1, Temp153, Temp155);
            Temp157.SetAttrs("Brush#70008000");
            FormulaData Temp159 = this.FILLRGN(Temp13 == 0, Temp153, Temp155);
            Temp159.SetAttrs("Brush#70800000");
            FormulaData Temp161 = FormulaBase.IF(Temp11 == 1, Temp91, Temp93);
            Temp161.Name = "track1_AR10";
            Temp161.SetAttrs("width2,ColorBlack");
            FormulaData Temp163 = FormulaBase.IF(Temp11 == 1, Temp93, Temp91);
            Temp163.Name = "track2_AR10";
            Temp163.SetAttrs("width2,ColorBlack");
            FormulaData Temp165 = this.FILLRGN(Temp11 == 1, Temp161, Temp163);
            Temp165.SetAttrs("Brush#70008000");
            FormulaData Temp167 = this.FILLRGN(Temp11 == 0, Temp161, Temp163);
            Temp167.SetAttrs("Brush#70800000");
            // The shortest period, 8 (A5), takes the bottom strip, between band10 (10) and band11
            // (0).
            FormulaData Temp169 = FormulaBase.IF(Temp9 == 1, Temp93, Temp95);
            Temp169.Name = "track1_AR5";
            Temp169.SetAttrs("width2,ColorBlack");
            FormulaData Temp171 = FormulaBase.IF(Temp9 == 1, Temp95, Temp93);
            Temp171.Name = "track2_AR5";
            Temp171.SetAttrs("width2,ColorBlack");
            FormulaData Temp173 = this.FILLRGN(Temp9 == 1, Temp169, Temp171);
            Temp173.SetAttrs("Brush#70008000");
            FormulaData Temp175 = this.FILLRGN(Temp9 == 0, Temp169, Temp171);
            Temp175.SetAttrs("Brush#70800000");
            // SETTEXTVISIBLE is called with false for all twenty track series, from the bottom
            // strip up. Only Total and TotalA are left without this call.
            this.SETTEXTVISIBLE(Temp169, false);
            this.SETTEXTVISIBLE(Temp171, false);
            this.SETTEXTVISIBLE(Temp161, false);
            this.SETTEXTVISIBLE(Temp163, false);
            this.SETTEXTVISIBLE(Temp153, false);
            this.SETTEXTVISIBLE(Temp155, false);
            this.SETTEXTVISIBLE(Temp145, false);
            this.SETTEXTVISIBLE(Temp147, false);
            this.SETTEXTVISIBLE(Temp137, false);
            this.SETTEXTVISIBLE(Temp139, false);
            this.SETTEXTVISIBLE(Temp129, false);
            this.SETTEXTVISIBLE(Temp131, false);
            this.SETTEXTVISIBLE(Temp121, false);
            this.SETTEXTVISIBLE(Temp123, false);
            this.SETTEXTVISIBLE(Temp113, false);
            this.SETTEXTVISIBLE(Temp115, false);
            this.SETTEXTVISIBLE(Temp105, false);
            this.SETTEXTVISIBLE(Temp107, false);
            this.SETTEXTVISIBLE(Temp97, false);
            this.SETTEXTVISIBLE(Temp99, false);
            // Total and TotalA come first, followed by the strips from period 80 down to period 8.
            // Each strip returns four entries: track1, track2, the fill for flag 1, then the fill
            // for flag 0. The oscillators, the flags and the band1 to band11 levels are not
            // included in the package themselves; they appear only through the series built from
            // them.
            return new FormulaPackage(new FormulaData[]{Temp63, Temp65, Temp97, Temp99, Temp101, Temp103, Temp105, Temp107, Temp109, Temp111, Temp113, Temp115, Temp117, Temp119, Temp121, Temp123, Temp125, Temp127, Temp129, Temp131, Temp133, Temp135, Temp137, Temp139, Temp141, Temp143, Temp145, Temp147, Temp149, Temp151, Temp153, Temp155, Temp157, Temp159, Temp161, Temp163, Temp165, Temp167, Temp169, Temp171, Temp173, Temp175}, "");
        }

        /// <summary>
        /// The short display name returned for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// An empty description is returned.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
