using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_7_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Close_Breakout_7_XB50():base() { }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // C, L, H and ATR below are read from this provider, so it must be assigned before any
            // series is built.
            DataProvider = DP;
            #region 公式内容写在下面

            // Upside break: the close clears the lowest low of the last 7 bars by more than two
            // ATR(10). The ATR length stays 10 for every vote; only the lookback grows, by 7 bars
            // per vote.
            FormulaData A5 = C > LLV(L, 7) + 2 * ATR(10); //A5 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 7) + 2 * ATR(10)
            A5.Name = "A5";
            // Downside break, mirrored: the close sits more than two ATR(10) under the highest
            // high of the same 7 bars.
            FormulaData B5 = C < HHV(H, 7) - 2 * ATR(10); //B5 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 7) - 2 * ATR(10)
            B5.Name = "B5";
            // Votes 1 while the latest upside break is more recent than the latest downside break.
            // If a wide range makes both true on one bar, both counts are equal and the strict '<'
            // votes 0.
            FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0); //AB5: IF(BARSSINCE(A5) < BARSSINCE(B5),1,0), COLORSTICK;
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");

            // Same vote as above with a 14-bar window. Each later block repeats it with the window
            // growing by 7, up to 70.
            FormulaData A10 = C > LLV(L, 14) + 2 * ATR(10); //A10 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 14) + 2 * ATR(10)
            A10.Name = "A10";
            FormulaData B10 = C < HHV(H, 14) - 2 * ATR(10); //B10 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 14) - 2 * ATR(10)
            B10.Name = "B10";
            FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0); //AB10: IF(BARSSINCE(A10) < BARSSINCE(B10),1,0), COLORSTICK;
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");

            FormulaData A15 = C > LLV(L, 21) + 2 * ATR(10); //A15 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 21) + 2 * ATR(10)
            A15.Name = "A15";
            FormulaData B15 = C < HHV(H, 21) - 2 * ATR(10); //B15 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 21) - 2 * ATR(10)
            B15.Name = "B15";
            FormulaData AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0); //AB15: IF(BARSSINCE(A15) < BARSSINCE(B15),1,0), COLORSTICK;
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");

            FormulaData A20 = C > LLV(L, 28) + 2 * ATR(10); //A20 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 28) + 2 * ATR(10)
            A20.Name = "A20";
            FormulaData B20 = C < HHV(H, 28) - 2 * ATR(10); //B20 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 28) - 2 * ATR(10)
            B20.Name = "B20";
            FormulaData AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0); //AB20: IF(BARSSINCE(A20) < BARSSINCE(B20),1,0), COLORSTICK;
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");

            FormulaData A25 = C > LLV(L, 35) + 2 * ATR(10); //A25 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 35) + 2 * ATR(10)
            A25.Name = "A25";
            FormulaData B25 = C < HHV(H, 35) - 2 * ATR(10); //B25 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 35) - 2 * ATR(10)
            B25.Name = "B25";
            FormulaData AB25 = IF(BARSSINCE(A25) < BARSSINCE(B25), 1, 0); //AB25: IF(BARSSINCE(A25) < BARSSINCE(B25),1,0), COLORSTICK;
            AB25.Name = "AB25";
            AB25.SetAttrs("Colorstick");

            FormulaData A30 = C > LLV(L, 42) + 2 * ATR(10); //A30 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 42) + 2 * ATR(10)
            A30.Name = "A30";
            FormulaData B30 = C < HHV(H, 42) - 2 * ATR(10); //B30 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 42) - 2 * ATR(10)
            B30.Name = "B30";
            FormulaData AB30 = IF(BARSSINCE(A30) < BARSSINCE(B30), 1, 0); //AB30: IF(BARSSINCE(A30) < BARSSINCE(B30),1,0), COLORSTICK;
            AB30.Name = "AB30";
            AB30.SetAttrs("Colorstick");

            FormulaData A35 = C > LLV(L, 49) + 2 * ATR(10); //A35 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 49) + 2 * ATR(10)
            A35.Name = "A35";
            FormulaData B35 = C < HHV(H, 49) - 2 * ATR(10); //B35 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 49) - 2 * ATR(10)
            B35.Name = "B35";
            FormulaData AB35 = IF(BARSSINCE(A35) < BARSSINCE(B35), 1, 0); //AB35: IF(BARSSINCE(A35) < BARSSINCE(B35),1,0), COLORSTICK;
            AB35.Name = "AB35";
            AB35.SetAttrs("Colorstick");

            FormulaData A40 = C > LLV(L, 56) + 2 * ATR(10); //A40 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 56) + 2 * ATR(10)
            A40.Name = "A40";
            FormulaData B40 = C < HHV(H, 56) - 2 * ATR(10); //B40 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 56) - 2 * ATR(10)
            B40.Name = "B40";
            FormulaData AB40 = IF(BARSSINCE(A40) < BARSSINCE(B40), 1, 0); //AB40: IF(BARSSINCE(A40) < BARSSINCE(B40),1,0), COLORSTICK;
            AB40.Name = "AB40";
            AB40.SetAttrs("Colorstick");

            FormulaData A45 = C > LLV(L, 63) + 2 * ATR(10); //A45 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 63) + 2 * ATR(10)
            A45.Name = "A45";
            FormulaData B45 = C < HHV(H, 63) - 2 * ATR(10); //B45 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 63) - 2 * ATR(10)
            B45.Name = "B45";
            FormulaData AB45 = IF(BARSSINCE(A45) < BARSSINCE(B45), 1, 0); //AB45: IF(BARSSINCE(A45) < BARSSINCE(B45),1,0), COLORSTICK;
            AB45.Name = "AB45";
            AB45.SetAttrs("Colorstick");

            FormulaData A50 = C > LLV(L, 70) + 2 * ATR(10); //A50 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 70) + 2 * ATR(10)
            A50.Name = "A50";
            FormulaData B50 = C < HHV(H, 70) - 2 * ATR(10); //B50 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 70) - 2 * ATR(10)
            B50.Name = "B50";
            FormulaData AB50 = IF(BARSSINCE(A50) < BARSSINCE(B50), 1, 0); //AB50: IF(BARSSINCE(A50) < BARSSINCE(B50),1,0), COLORSTICK;
            AB50.Name = "AB50";
            AB50.SetAttrs("Colorstick");

            // Each vote is 0 or 1, so Total is a multiple of 10 from 0 to 100. For example, six
            // upside votes give 60.
            FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");
            // Three-bar simple average of Total. For example, 60, 70 and 80 give 70.
            FormulaData TotalA = MA(Total, 3d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Because Total moves in steps of 10, crossing below 50 means landing on 40 or less
            // from a bar at or above 50.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // Only Event is returned, so the platform receives the crossing signal and not the
            // score or its average.
            return new FormulaPackage(new FormulaData[] { Event }, "");
            #endregion
        }
        public override string LongName
        {
            // Both formulas report under this same name, so the class name is what tells them
            // apart.
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }

    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_7_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Close_Breakout_7_XBS() : base() { }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Must come first for the same reason: every series below reads from this provider.
            DataProvider = DP;
            #region 公式内容写在下面

            // Upside break over 7 bars; the thresholds must stay in step with the class above for
            // the two signals to share one score.
            FormulaData A5 = C > LLV(L, 7) + 2 * ATR(10); //A5 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 7) + 2 * ATR(10)
            A5.Name = "A5";
            FormulaData B5 = C < HHV(H, 7) - 2 * ATR(10); //B5 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 7) - 2 * ATR(10)
            B5.Name = "B5";
            // Ties, including bars where both breaks fire at once, vote 0.
            FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0); //AB5: IF(BARSSINCE(A5) < BARSSINCE(B5),1,0), COLORSTICK;
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");

            FormulaData A10 = C > LLV(L, 14) + 2 * ATR(10); //A10 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 14) + 2 * ATR(10)
            A10.Name = "A10";
            FormulaData B10 = C < HHV(H, 14) - 2 * ATR(10); //B10 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 14) - 2 * ATR(10)
            B10.Name = "B10";
            FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0); //AB10: IF(BARSSINCE(A10) < BARSSINCE(B10),1,0), COLORSTICK;
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");

            FormulaData A15 = C > LLV(L, 21) + 2 * ATR(10); //A15 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 21) + 2 * ATR(10)
            A15.Name = "A15";
            FormulaData B15 = C < HHV(H, 21) - 2 * ATR(10); //B15 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 21) - 2 * ATR(10)
            B15.Name = "B15";
            FormulaData AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0); //AB15: IF(BARSSINCE(A15) < BARSSINCE(B15),1,0), COLORSTICK;
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");

            FormulaData A20 = C > LLV(L, 28) + 2 * ATR(10); //A20 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 28) + 2 * ATR(10)
            A20.Name = "A20";
            FormulaData B20 = C < HHV(H, 28) - 2 * ATR(10); //B20 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 28) - 2 * ATR(10)
            B20.Name = "B20";
            FormulaData AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0); //AB20: IF(BARSSINCE(A20) < BARSSINCE(B20),1,0), COLORSTICK;
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");

            FormulaData A25 = C > LLV(L, 35) + 2 * ATR(10); //A25 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 35) + 2 * ATR(10)
            A25.Name = "A25";
            FormulaData B25 = C < HHV(H, 35) - 2 * ATR(10); //B25 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 35) - 2 * ATR(10)
            B25.Name = "B25";
            FormulaData AB25 = IF(BARSSINCE(A25) < BARSSINCE(B25), 1, 0); //AB25: IF(BARSSINCE(A25) < BARSSINCE(B25),1,0), COLORSTICK;
            AB25.Name = "AB25";
            AB25.SetAttrs("Colorstick");

            FormulaData A30 = C > LLV(L, 42) + 2 * ATR(10); //A30 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 42) + 2 * ATR(10)
            A30.Name = "A30";
            FormulaData B30 = C < HHV(H, 42) - 2 * ATR(10); //B30 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 42) - 2 * ATR(10)
            B30.Name = "B30";
            FormulaData AB30 = IF(BARSSINCE(A30) < BARSSINCE(B30), 1, 0); //AB30: IF(BARSSINCE(A30) < BARSSINCE(B30),1,0), COLORSTICK;
            AB30.Name = "AB30";
            AB30.SetAttrs("Colorstick");

            FormulaData A35 = C > LLV(L, 49) + 2 * ATR(10); //A35 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 49) + 2 * ATR(10)
            A35.Name = "A35";
            FormulaData B35 = C < HHV(H, 49) - 2 * ATR(10); //B35 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 49) - 2 * ATR(10)
            B35.Name = "B35";
            FormulaData AB35 = IF(BARSSINCE(A35) < BARSSINCE(B35), 1, 0); //AB35: IF(BARSSINCE(A35) < BARSSINCE(B35),1,0), COLORSTICK;
            AB35.Name = "AB35";
            AB35.SetAttrs("Colorstick");

            FormulaData A40 = C > LLV(L, 56) + 2 * ATR(10); //A40 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 56) + 2 * ATR(10)
            A40.Name = "A40";
            FormulaData B40 = C < HHV(H, 56) - 2 * ATR(10); //B40 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 56) - 2 * ATR(10)
            B40.Name = "B40";
            FormulaData AB40 = IF(BARSSINCE(A40) < BARSSINCE(B40), 1, 0); //AB40: IF(BARSSINCE(A40) < BARSSINCE(B40),1,0), COLORSTICK;
            AB40.Name = "AB40";
            AB40.SetAttrs("Colorstick");

            FormulaData A45 = C > LLV(L, 63) + 2 * ATR(10); //A45 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 63) + 2 * ATR(10)
            A45.Name = "A45";
            FormulaData B45 = C < HHV(H, 63) - 2 * ATR(10); //B45 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 63) - 2 * ATR(10)
            B45.Name = "B45";
            FormulaData AB45 = IF(BARSSINCE(A45) < BARSSINCE(B45), 1, 0); //AB45: IF(BARSSINCE(A45) < BARSSINCE(B45),1,0), COLORSTICK;
            AB45.Name = "AB45";
            AB45.SetAttrs("Colorstick");

            FormulaData A50 = C > LLV(L, 70) + 2 * ATR(10); //A50 := {IF ONCLOSE THEN C ELSE REF(C,-1)} > RLLV({$LOW}, 70) + 2 * ATR(10)
            A50.Name = "A50";
            FormulaData B50 = C < HHV(H, 70) - 2 * ATR(10); //B50 := {IF ONCLOSE THEN C ELSE REF(C,-1)} < RHHV({$HIGH}, 70) - 2 * ATR(10)
            B50.Name = "B50";
            FormulaData AB50 = IF(BARSSINCE(A50) < BARSSINCE(B50), 1, 0); //AB50: IF(BARSSINCE(A50) < BARSSINCE(B50),1,0), COLORSTICK;
            AB50.Name = "AB50";
            AB50.SetAttrs("Colorstick");

            // Same 0–100 score as above, in steps of 10.
            FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");
            // The trigger line here. With three bars of history needed, Event cannot fire until
            // the average exists.
            FormulaData TotalA = MA(Total, 3d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // For example, Total 60, 70, 80 gives an average of 70 with the score above it. A next
            // bar at 50 gives an average of about 66.7 with the score under it, so the signal
            // fires. A flat score never crosses its own average.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // As above, only the crossing series leaves the formula.
            return new FormulaPackage(new FormulaData[] { Event }, "");
            #endregion
        }
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
