#pragma warning disable 0108
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Scan
{
    /// <summary>
    /// Flags bars where the close crosses above a parabolic SAR while the squeeze scan, given this
    /// class's N, is also true on that same bar.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Alex Marsh")]
    public class GL_PSAR_BO_InSqueeze : FormulaBase
    {
        /// <summary>
        /// Bars of squeeze required, declared in the constructor with default 1 and range 1 to
        /// 1000; the squeeze formula string below passes it by this name.
        /// </summary>
        public double N;
        
        public GL_PSAR_BO_InSqueeze()
        {
            AddParam("N", "1", "1", "1000", "Number of bars of squeeze required", FormulaParamType.FSTYPE_INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since C, PSAR and FML below all draw on this
            // provider.
            DataProvider = DP;
            // FML evaluates another scan from its text name, so renaming that scan or its
            // parameter breaks this reference.
            FormulaData cond1 = FML("Scan.GL_Squeeze(N)"); cond1.Name = "cond1";
            // Parabolic SAR with acceleration step 0.02 and maximum acceleration 0.2.
            FormulaData P = PSAR(0.02d, 0.2d); P.Name = "P";
            // CROSS(C, P) is true on the bar where the close moves from below the SAR to above it;
            // the breakdown scan swaps the arguments.
            FormulaData cond2 = CROSS(C, P); cond2.Name = "cond2";
            // The & combines the two series bar by bar, so an event needs both the squeeze and the
            // cross on the same bar.
            FormulaData @event = cond1 & cond2; @event.Name = "event";
            return new FormulaPackage(new[] {@event}, "");
        }

        public override string LongName
        {
            get { return "PSAR Breakout during N bar squeeze"; }
        }

        public override string Description
        {
            get { return "Detects price crossing above PSAR during an N bar squeeze"; }
        }
    }

    /// <summary>
    /// Mirror of the breakout scan: flags the SAR crossing above the close, which is the close
    /// dropping below the SAR, during an N bar squeeze.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Alex Marsh")]
    public class GL_PSAR_BD_InSqueeze : FormulaBase
    {
        public double N;

        public GL_PSAR_BD_InSqueeze()
        {
            AddParam("N", "1", "1", "1000", "Number of bars of squeeze required", FormulaParamType.FSTYPE_INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData cond1 = FML("Scan.GL_Squeeze(N)"); cond1.Name = "cond1";
            FormulaData P = PSAR(0.02d, 0.2d); P.Name = "P";
            // Argument order is reversed from the breakout version; the SAR crossing above the
            // close happens on the same bar as the close crossing below it.
            FormulaData cond2 = CROSS(P, C); cond2.Name = "cond2";
            FormulaData @event = cond1 & cond2; @event.Name = "event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return "PSAR Breakdown during N bar squeeze"; }
        }

        public override string Description
        {
            get { return "Detects price crossing below PSAR during an N bar squeeze"; }
        }
    }

    /// <summary>
    /// Keltner Channel breakout: the middle line is the 20-bar moving average of the close, the
    /// bands sit 1.5 times the 20-bar ATR above and below it, and the event is the close crossing
    /// above the upper band.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Alex Marsh")]
    public class GL_KC_BO : FormulaBase
    {
        public GL_KC_BO()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Worked example: an ATR of 2 gives a shift of 3, so with a middle of 100 the upper
            // band is 103 and the lower band 97.
            FormulaData shift = 1.5 * ATR(20d); shift.Name = "KCSHIFT";
            FormulaData mid = MA(C, 20); mid.Name = "KCMID";
            FormulaData upper = mid + shift; upper.Name = "KCUPPER";
            FormulaData lower = mid - shift; lower.Name = "KCLOWER";
            // Only the crossing bar is flagged; bars that stay above the band afterwards do not
            // repeat the event.
            FormulaData @event = CROSS(C, upper); @event.Name = "event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return "Keltner Channel Breakout"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Same channel as the breakout scan, but flags the lower band crossing above the close, which
    /// is the close falling through the lower band.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Alex Marsh")]
    public class GL_KC_BD : FormulaBase
    {
        public GL_KC_BD()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // These series must match those in the breakout class for the two scans to describe
            // the same channel.
            FormulaData shift = 1.5 * ATR(20d); shift.Name = "KCSHIFT";
            FormulaData mid = MA(C, 20); mid.Name = "KCMID";
            FormulaData upper = mid + shift; upper.Name = "KCUPPER";
            FormulaData lower = mid - shift; lower.Name = "KCLOWER";
            FormulaData @event = CROSS(lower, C); @event.Name = "event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return "Keltner Channel Breakdown"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Combines the squeeze scan with the Keltner breakout scan by name, so changing either
    /// referenced class changes this result.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Alex Marsh")]
    public class GL_KC_BO_InSqueeze : FormulaBase
    {
        public double N;
        
        public GL_KC_BO_InSqueeze()
        {
            AddParam("N", "1", "1", "1000", "Number of bars of squeeze required", FormulaParamType.FSTYPE_INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData cond1 = FML("Scan.GL_Squeeze(N)"); cond1.Name = "cond1";
            // Called without arguments, so the referenced scan uses its fixed 20-bar and 1.5 ATR
            // settings.
            FormulaData cond2 = FML("Scan.GL_KC_BO"); cond2.Name = "cond2";
            FormulaData @event = cond1 & cond2; @event.Name = "event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return "PSAR Breakout during N bar squeeze"; }
        }

        public override string Description
        {
            get { return "Detects price crossing above Keltner Channel during an N bar squeeze"; }
        }
    }

    /// <summary>
    /// Breakdown counterpart: the squeeze scan and the Keltner breakdown scan must both be true on
    /// the same bar.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Alex Marsh")]
    public class GL_KC_BD_InSqueeze : FormulaBase
    {
        public double N;
        
        public GL_KC_BD_InSqueeze()
        {
            AddParam("N", "1", "1", "1000", "Number of bars of squeeze required", FormulaParamType.FSTYPE_INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData cond1 = FML("Scan.GL_Squeeze(N)"); cond1.Name = "cond1";
            FormulaData cond2 = FML("Scan.GL_KC_BD"); cond2.Name = "cond2";
            FormulaData @event = cond1 & cond2; @event.Name = "event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return "PSAR Breakdown during N bar squeeze"; }
        }

        public override string Description
        {
            get { return "Detects price crossing below Keltner Channel during an N bar squeeze"; }
        }
    }

    /// <summary>
    /// Clearing bar up: the bar's low, and therefore the whole bar, sits above the swing line value
    /// on that bar.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Alex Marsh")]
    public class GL_CLB_UP : FormulaBase
    {
        public GL_CLB_UP()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Strict comparison, so a low lying exactly on the swing line does not count.
            FormulaData cond = L > SWINGLINE(); cond.Name = "event";
            SETNAME("Clearing Bar Up");
            return new FormulaPackage(new[] { cond }, "");
        }

        public override string LongName
        {
            get { return "Clearing Bar Up"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Clearing bar down: the bar's high stays below the swing line, the reverse of the up version.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Alex Marsh")]
    public class GL_CLB_DN : FormulaBase
    {
        public GL_CLB_DN()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData cond = H < SWINGLINE(); cond.Name = "event";
            SETNAME("Clearing Bar Dn");
            return new FormulaPackage(new[] { cond }, "");
        }

        public override string LongName
        {
            get { return "Clearing Bar Down"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Power bar up: the open sits in the bottom quarter of the bar's range, the close in the top
    /// quarter, and the low is above the 50-bar moving average of the close.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Alex Marsh")]
    public class GL_PBU : FormulaBase
    {
        public GL_PBU()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Position of the open within the range, as a fraction from 0 at the low to 1 at the
            // high; example H 110, L 100, O 102 gives 0.2, which passes.
            FormulaData PBO = ((O - L) / (H - L) <= 0.25d); PBO.Name = "PBO";
            // Same scale for the close: C 109 on that bar gives 0.9, which is at least 0.75, so it
            // passes.
            FormulaData PBC = ((C - L) / (H - L) >= 0.75d); PBC.Name = "PBC";
            FormulaData MA50 = MA(C, 50); MA50.Name = "MA50";
            // Uses the low rather than the close, so the entire bar must clear the average.
            FormulaData cond3 = L > MA50; cond3.Name = "cond3";
            FormulaData @event = PBO & PBC & cond3; @event.Name = "event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return "Power Bar Up"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Power bar down: open in the top quarter of the range, close in the bottom quarter, and the
    /// high below the 50-bar average.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Alex Marsh")]
    public class GL_PBD : FormulaBase
    {
        public GL_PBD()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Names are reused from the up version, but the thresholds are swapped: here the open
            // must be at least 0.75 of the way up the range.
            FormulaData PBO = ((O - L) / (H - L) >= 0.75d); PBO.Name = "PBO";
            FormulaData PBC = ((C - L) / (H - L) <= 0.25d); PBC.Name = "PBC";
            FormulaData MA50 = MA(C, 50); MA50.Name = "MA50";
            FormulaData cond3 = H < MA50; cond3.Name = "cond3";
            FormulaData @event = PBO & PBC & cond3; @event.Name = "event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return "Power Bar Down"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}

namespace VALLATRO.Scan
{
    /// <summary>
    /// Marks zigzag peaks of the close, with ZPCT as the zigzag reversal percentage.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("MACD Divergence")]
    public class MD_Peak : FormulaBase
    {
        /// <summary>
        /// Reversal percentage for ZIG, default 10, range 0 to 1000.
        /// </summary>
        public double ZPCT;
        
        public MD_Peak()
        {
            AddParam("ZPCT", "10", "0", "1000", "", FormulaParamType.FSTYPE_INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // ZIG joins turning points of the close that reverse by at least ZPCT percent, so the
            // bars between turns lie on straight segments.
            FormulaData ZZ = ZIG(C, ZPCT); ZZ.Name = "ZZ";
            // True on bar t when ZZ rose into bar t-1 and fell after it, so the peak is one bar
            // back.
            FormulaData turn1 = REF(ZZ, 2) < REF(ZZ, 1) & REF(ZZ, 1) > ZZ; turn1.Name = "turn1";
            // A negative offset reads the next bar's value, moving the flag onto the peak itself:
            // at bar s this equals turn1 at s+1, meaning ZZ rises into s and falls at s+1.
            FormulaData @event = REF(turn1, -1); @event.Name = "event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Trough counterpart of the peak scan, with the comparisons reversed.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("MACD Divergence")]
    public class MD_Trough : FormulaBase
    {
        public double ZPCT;
        
        public MD_Trough()
        {
            AddParam("ZPCT", "10", "0", "1000", "", FormulaParamType.FSTYPE_INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ZZ = ZIG(C, ZPCT); ZZ.Name = "ZZ";
            // True when ZZ fell into the previous bar and rose after it, so the trough is one bar
            // back.
            FormulaData turn1 = REF(ZZ, 2) > REF(ZZ, 1) & REF(ZZ, 1) < ZZ; turn1.Name = "turn1";
            FormulaData @event = REF(turn1, -1); @event.Name = "event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Divergence test at zigzag peaks: the latest two peak closes lie within PPCT percent of each
    /// other while the MACD series did not rise between them.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("MACD Divergence")]
    public class MD_MACD_DIVTOP : FormulaBase
    {
        public double ZPCT;
        /// <summary>
        /// Allowed price gap between the two peaks, in percent; it is divided by 100 below.
        /// </summary>
        public double PPCT;
        
        public MD_MACD_DIVTOP()
        {
            AddParam("ZPCT", "10", "0", "100", "", FormulaParamType.FSTYPE_INT);
            AddParam("PPCT", "5", "0", "1000", "", FormulaParamType.FSTYPE_INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ZZ = ZIG(C, ZPCT); ZZ.Name = "ZZ";
            FormulaData turn1 = REF(ZZ, 2) < REF(ZZ, 1) & REF(ZZ, 1) > ZZ; turn1.Name = "turn1";
            // Turn repeats the peak scan's logic inline, so the flag falls on the peak bar.
            FormulaData Turn = REF(turn1, -1); Turn.Name = "Turn";
            // Close at the latest Turn bar; the 2 on the next line selects the Turn before it.
            FormulaData pVal1 = VALUEWHEN(C, Turn); pVal1.Name = "pVal1";
            FormulaData pVal2 = VALUEWHEN(C, Turn, 2); pVal2.Name = "pVal2";
            FormulaData pDiff = pVal1 - pVal2; pDiff.Name = "pDiff";
            // The series output named MACD of the MD_MACD formula, fetched by name.
            FormulaData MD = FML("MD_MACD[MACD]"); MD.Name = "MD";
            FormulaData mdVal1 = VALUEWHEN(MD, Turn); mdVal1.Name = "mdVal1";
            FormulaData mdVal2 = VALUEWHEN(MD, Turn, 2); mdVal2.Name = "mdVal2";
            FormulaData mdDiff = mdVal1 - mdVal2; mdDiff.Name = "mdDiff";
            // DiffMD carries the MACD change under its own name for the returned package.
            FormulaData DiffMD = mdDiff.Clone(); DiffMD.Name = "DiffMD";
            // Relative price change between the peaks; example: older close 100 and newer close
            // 103 give 0.03.
            FormulaData DiffP = pDiff / ABS(pVal2); DiffP.Name = "DiffP";
            // With PPCT 5 the limit is 0.05, so the 0.03 example passes; DiffMD at or below 0
            // means MACD at the newer peak is no higher than at the older one.
            FormulaData @event = Turn & ABS(DiffP) <= (PPCT / 100d) & DiffMD <= 0d; @event.Name = "event";
            // Returns Turn, DiffMD and DiffP alongside the event, in that order, so they can be
            // inspected with it.
            return new FormulaPackage(new[] { Turn, DiffMD, DiffP, @event }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Divergence at zigzag troughs: the same steps as the top scan, but with troughs, the MACD
    /// condition reversed and PPCT defaulting to 10.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("MACD Divergence")]
    public class MD_MACD_DIVBOT : FormulaBase
    {
        public double ZPCT;
        public double PPCT;
        
        public MD_MACD_DIVBOT()
        {
            AddParam("ZPCT", "10", "0", "100", "", FormulaParamType.FSTYPE_INT);
            AddParam("PPCT", "10", "0", "1000", "", FormulaParamType.FSTYPE_INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ZZ = ZIG(C, ZPCT); ZZ.Name = "ZZ";
            FormulaData turn1 = REF(ZZ, 2) > REF(ZZ, 1) & REF(ZZ, 1) < ZZ; turn1.Name = "turn1";
            FormulaData Turn = REF(turn1, -1); Turn.Name = "Turn";
            FormulaData pVal1 = VALUEWHEN(C, Turn); pVal1.Name = "pVal1";
            FormulaData pVal2 = VALUEWHEN(C, Turn, 2); pVal2.Name = "pVal2";
            FormulaData pDiff = pVal1 - pVal2; pDiff.Name = "pDiff";
            FormulaData MD = FML("MD_MACD[MACD]"); MD.Name = "MD";
            FormulaData mdVal1 = VALUEWHEN(MD, Turn); mdVal1.Name = "mdVal1";
            FormulaData mdVal2 = VALUEWHEN(MD, Turn, 2); mdVal2.Name = "mdVal2";
            FormulaData mdDiff = mdVal1 - mdVal2; mdDiff.Name = "mdDiff";
            FormulaData DiffMD = mdDiff.Clone(); DiffMD.Name = "DiffMD";
            FormulaData DiffP = pDiff / ABS(pVal2); DiffP.Name = "DiffP";
            // DiffMD at or above 0 means MACD at the newer trough is no lower than at the older
            // one.
            FormulaData @event = Turn & ABS(DiffP) <= (PPCT / 100d) & DiffMD >= 0d; @event.Name = "event";
            return new FormulaPackage(new[] { Turn, DiffMD, DiffP, @event }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}

namespace VALLATRO.Scan
{
    /// <summary>
    /// Flags the bar where the force index, fetched with period N, turns from below zero to above
    /// zero.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Carter and Hale")]
    public class WB_ForceUp : FormulaBase
    {
        public double N;
        
        public WB_ForceUp()
        {
            AddParam("N", "2", "1", "1000", "", FormulaParamType.FSTYPE_INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData FI = FML("ForceIndex(N)[FI]"); FI.Name = "FI";
            // Both comparisons are strict, so a bar where FI or its previous value is exactly 0
            // never triggers.
            FormulaData @event = FI > 0d & REF(FI, 1) < 0d; @event.Name = "Event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Reverse of the up version: FI below zero right after a positive bar.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Carter and Hale")]
    public class WB_ForceDn : FormulaBase
    {
        public double N;
        
        public WB_ForceDn()
        {
            AddParam("N", "2", "1", "1000", "", FormulaParamType.FSTYPE_INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData FI = FML("ForceIndex(N)[FI]"); FI.Name = "FI";
            FormulaData @event = FI < 0d & REF(FI, 1) > 0d; @event.Name = "Event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Flags bars where the 8, 14 and 19 period RSIs of the close are stacked with the shortest
    /// highest and the longest lowest, and the close is above its 9-bar average.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Carter and Hale")]
    public class WB_BongoUp : FormulaBase
    {
        public WB_BongoUp()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData RSI8 = RSI(C, 8); RSI8.Name = "RSI8";
            FormulaData RSI14 = RSI(C, 14); RSI14.Name = "RSI14";
            FormulaData RSI19 = RSI(C, 19); RSI19.Name = "RSI19";
            FormulaData MA9 = MA(C, 9); MA9.Name = "MA9";
            // IF turns the combined condition into an explicit 1 or 0 for each bar.
            FormulaData @event = IF((RSI8 > RSI14 & RSI14 > RSI19 & C > MA9), 1, 0); @event.Name = "event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Down version: the RSIs are stacked in the reverse order and the close is below the 9-bar
    /// average.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Carter and Hale")]
    public class WB_BongoDn : FormulaBase
    {
        public WB_BongoDn()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData RSI8 = RSI(C, 8); RSI8.Name = "RSI8";
            FormulaData RSI14 = RSI(C, 14); RSI14.Name = "RSI14";
            FormulaData RSI19 = RSI(C, 19); RSI19.Name = "RSI19";
            FormulaData MA9 = MA(C, 9); MA9.Name = "MA9";
            FormulaData @event = IF((RSI8 < RSI14 & RSI14 < RSI19 & C < MA9), 1, 0); @event.Name = "event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Flags bars where the PercentBChg(20,2) series reads 0.4 or more.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Carter and Hale")]
    public class WB_BigKUp : FormulaBase
    {
        public WB_BigKUp()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData PBC = FML("PercentBChg(20,2)"); PBC.Name = "PBC";
            FormulaData @event = PBC >= 0.4d; @event.Name = "event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return "Big Kahuna Up"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Flags bars where the same series reads -0.4 or lower, mirroring the up scan.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Carter and Hale")]
    public class WB_BigKDn : FormulaBase
    {
        public WB_BigKDn()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData PBC = FML("PercentBChg(20,2)"); PBC.Name = "PBC";
            FormulaData @event = PBC <= -0.4d; @event.Name = "event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return "Big Kahuna Down"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Flags values in the range 0.24 to 0.4 handed to BETWEEN, the band just under the Big Kahuna
    /// Up threshold.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Carter and Hale")]
    public class WB_LittleKUp : FormulaBase
    {
        public WB_LittleKUp()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData PBC = FML("PercentBChg(20,2)"); PBC.Name = "PBC";
            FormulaData @event = BETWEEN(PBC, 0.24d, 0.4d); @event.Name = "event";
            return new FormulaPackage(new[] { @event }, "");
        }

        public override string LongName
        {
            get { return "Little Kahuna Up"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

}
