/*
 * Two chart formulas score how many of ten price bands currently favor the upside, and each emits
 * a signal series when that score weakens. Each Run stores the data provider, then for lookbacks
 * of 8, 16 and so on up to 80 bars builds an A series (close above the lowest low plus two
 * ATR(10)), a B series (close below the highest high minus two ATR(10)) and an AB flag that is 1
 * while A fired more recently than B. The ten flags are summed and scaled to a Total from 0 to
 * 100, and a three-bar average of Total becomes TotalA. A crossing test on Total becomes Event,
 * the only series handed back in the FormulaPackage. The two classes differ only in that test:
 * HK_Oracle_Bands_Close_Breakout_8_XB50 compares Total with the fixed level 50, and
 * HK_Oracle_Bands_Close_Breakout_8_XBS compares it with TotalA.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Runtime.CompilerServices;
using JalveVel.Edge;

#region User code Namespaces
#endregion
namespace VALLATRO.HK
{
    // Title      : HK Oracle Bands Close Breakout 8 XB50
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_8_XB50 : FormulaBase
    {
        /// <summary>
        /// Does no setup, and the class declares no fields of its own; every series is a local of
        /// Run and is rebuilt on each call.
        /// </summary>
        public HK_Oracle_Bands_Close_Breakout_8_XB50()
        {
        }
        /// <summary>
        /// Builds every series from scratch on each call: the thirty band series, then Total and
        /// TotalA from the ten AB flags, then Event from Total. The blocks must stay in this order
        /// because each later expression reads locals assigned by earlier blocks, and C#
        /// definite-assignment rules reject reading AB5 or Total before the block that sets it.
        /// Only Event leaves the method; the other named series exist to build it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned ahead of every price expression below, so the band formulas never run
            // before DataProvider refers to this call's DP; keep it as the first step.
            DataProvider = DP ;
            #region Handler Code

            #region User Variables
            // Each group of three covers one lookback: A is the upside trigger, B is the downside
            // trigger, and AB is the 0/1 state derived from both. The group ending in 5 uses an
            // 8-bar window for LLV and HHV, each following group adds 8 bars, and the group ending
            // in 50 uses 80.
            FormulaData A5, B5, AB5;
            FormulaData A10, B10, AB10;
            FormulaData A15, B15, AB15;
            FormulaData A20, B20, AB20;
            FormulaData A25, B25, AB25;
            FormulaData A30, B30, AB30;
            FormulaData A35, B35, AB35;
            FormulaData A40, B40, AB40;
            FormulaData A45, B45, AB45;
            FormulaData A50, B50, AB50;
            // Total is the scaled count of AB flags that are 1, and TotalA is its three-bar
            // average; in this class Event reads only Total.
            FormulaData Total, TotalA;
            // Event is the single series returned from Run.
            FormulaData Event;
            #endregion


            #region compute script outputs
            #region A5 B5 AB5
            {

                // Temporaries are declared inside each region's braces, so all ten groups can
                // reuse the names tmp0 to tmp2 without clashing.
                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 8.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 8.0) + 2.0 * ATR(10.0));
                    // A5 = {C > LLV(L, 8.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A5";
                    // Worked example: if the lowest low of the last 8 bars is 100 and ATR(10) is
                    // 2.5, the threshold is 100 + 5 = 105, so a close of 106 sets A5 on that bar
                    // and a close of 104 does not. Each bar is compared with its own window, so A5
                    // is a per-bar condition series rather than a single flag.
                    A5 = tmp0;
                }
                {
                    // C < HHV(H, 8.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 8.0) - 2.0 * ATR(10.0));
                    // B5 = {C < HHV(H, 8.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B5";
                    // This mirrors A5 on the other side: with a highest high of 110 over 8 bars
                    // and ATR(10) of 2.5, the threshold is 105, so a close of 104 sets B5. A and B
                    // can both hold on one bar when the range is wide: with a low of 100, a high
                    // of 112 and a close of 106, the close is above 105 and below 107.
                    B5 = tmp1;
                }
                {
                    // IF(BARSSINCE(A5) < BARSSINCE(B5), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A5) < BARSSINCE(B5), 1.0, 0.0));
                    // AB5 = {IF(BARSSINCE(A5) < BARSSINCE(B5), 1.0, 0.0)};
                    tmp2.Name = "AB5";
                    // This only attaches the display attribute string shared by all AB flags; the
                    // values stay 0 or 1.
                    tmp2.SetAttrs("Colorstick");
                    // AB5 is 1 when the last bar where A5 held is more recent than the last bar
                    // where B5 held, so it follows whichever trigger fired last. For example, A5
                    // three bars ago and B5 seven bars ago gives 3 < 7, so AB5 is 1. If both fire
                    // on the same bar the counts are equal, the strict comparison fails, and AB5
                    // is 0.
                    AB5 = tmp2;
                }
            }
            
            #endregion

            #region A10 B10 AB10
            {

                // This repeats the 8-bar group with a 16-bar window. ATR stays at 10 bars and the
                // offset stays at two ATRs in every group, so only the window length changes from
                // group to group.
                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 16.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 16.0) + 2.0 * ATR(10.0));
                    // A10 = {C > LLV(L, 16.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A10";
                    // On the same bar, a longer window makes both triggers at least as easy to
                    // meet: LLV over 16 bars is never above LLV over 8 bars, and HHV over 16 bars
                    // is never below HHV over 8 bars.
                    A10 = tmp0;
                }
                {
                    // C < HHV(H, 16.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 16.0) - 2.0 * ATR(10.0));
                    // B10 = {C < HHV(H, 16.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B10";
                    B10 = tmp1;
                }
                {
                    // IF(BARSSINCE(A10) < BARSSINCE(B10), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A10) < BARSSINCE(B10), 1.0, 0.0));
                    // AB10 = {IF(BARSSINCE(A10) < BARSSINCE(B10), 1.0, 0.0)};
                    tmp2.Name = "AB10";
                    tmp2.SetAttrs("Colorstick");
                    AB10 = tmp2;
                }
            }
            
            #endregion

            #region A15 B15 AB15
            {

                // This group uses a 24-bar window for both LLV and HHV.
                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 24.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 24.0) + 2.0 * ATR(10.0));
                    // A15 = {C > LLV(L, 24.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A15";
                    A15 = tmp0;
                }
                {
                    // C < HHV(H, 24.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 24.0) - 2.0 * ATR(10.0));
                    // B15 = {C < HHV(H, 24.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B15";
                    B15 = tmp1;
                }
                {
                    // IF(BARSSINCE(A15) < BARSSINCE(B15), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A15) < BARSSINCE(B15), 1.0, 0.0));
                    // AB15 = {IF(BARSSINCE(A15) < BARSSINCE(B15), 1.0, 0.0)};
                    tmp2.Name = "AB15";
                    tmp2.SetAttrs("Colorstick");
                    // AB15 keeps its value on bars where neither A15 nor B15 fires, because both
                    // BARSSINCE counts grow by one and their order does not change.
                    AB15 = tmp2;
                }
            }
            
            #endregion

            #region A20 B20 AB20
            {

                // This group uses a 32-bar window for both LLV and HHV.
                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 32.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 32.0) + 2.0 * ATR(10.0));
                    // A20 = {C > LLV(L, 32.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A20";
                    A20 = tmp0;
                }
                {
                    // C < HHV(H, 32.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 32.0) - 2.0 * ATR(10.0));
                    // B20 = {C < HHV(H, 32.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B20";
                    B20 = tmp1;
                }
                {
                    // IF(BARSSINCE(A20) < BARSSINCE(B20), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A20) < BARSSINCE(B20), 1.0, 0.0));
                    // AB20 = {IF(BARSSINCE(A20) < BARSSINCE(B20), 1.0, 0.0)};
                    tmp2.Name = "AB20";
                    tmp2.SetAttrs("Colorstick");
                    AB20 = tmp2;
                }
            }
            
            #endregion

            #region A25 B25 AB25
            {

                // This group uses a 40-bar window for both LLV and HHV.
                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 40.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 40.0) + 2.0 * ATR(10.0));
                    // A25 = {C > LLV(L, 40.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A25";
                    A25 = tmp0;
                }
                {
                    // C < HHV(H, 40.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 40.0) - 2.0 * ATR(10.0));
                    // B25 = {C < HHV(H, 40.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B25";
                    B25 = tmp1;
                }
                {
                    // IF(BARSSINCE(A25) < BARSSINCE(B25), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A25) < BARSSINCE(B25), 1.0, 0.0));
                    // AB25 = {IF(BARSSINCE(A25) < BARSSINCE(B25), 1.0, 0.0)};
                    tmp2.Name = "AB25";
                    tmp2.SetAttrs("Colorstick");
                    AB25 = tmp2;
                }
            }
            
            #endregion

            #region A30 B30 AB30
            {

                // This group uses a 48-bar window for both LLV and HHV.
                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 48.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 48.0) + 2.0 * ATR(10.0));
                    // A30 = {C > LLV(L, 48.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A30";
                    A30 = tmp0;
                }
                {
                    // C < HHV(H, 48.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 48.0) - 2.0 * ATR(10.0));
                    // B30 = {C < HHV(H, 48.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B30";
                    B30 = tmp1;
                }
                {
                    // IF(BARSSINCE(A30) < BARSSINCE(B30), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A30) < BARSSINCE(B30), 1.0, 0.0));
                    // AB30 = {IF(BARSSINCE(A30) < BARSSINCE(B30), 1.0, 0.0)};
                    tmp2.Name = "AB30";
                    tmp2.SetAttrs("Colorstick");
                    AB30 = tmp2;
                }
            }
            
            #endregion

            #region A35 B35 AB35
            {

                // This group uses a 56-bar window for both LLV and HHV.
                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 56.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 56.0) + 2.0 * ATR(10.0));
                    // A35 = {C > LLV(L, 56.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A35";
                    A35 = tmp0;
                }
                {
                    // C < HHV(H, 56.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 56.0) - 2.0 * ATR(10.0));
                    // B35 = {C < HHV(H, 56.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B35";
                    B35 = tmp1;
                }
                {
                    // IF(BARSSINCE(A35) < BARSSINCE(B35), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A35) < BARSSINCE(B35), 1.0, 0.0));
                    // AB35 = {IF(BARSSINCE(A35) < BARSSINCE(B35), 1.0, 0.0)};
                    tmp2.Name = "AB35";
                    tmp2.SetAttrs("Colorstick");
                    AB35 = tmp2;
                }
            }
            
            #endregion

            #region A40 B40 AB40
            {

                // This group uses a 64-bar window for both LLV and HHV.
                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 64.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 64.0) + 2.0 * ATR(10.0));
                    // A40 = {C > LLV(L, 64.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A40";
                    A40 = tmp0;
                }
                {
                    // C < HHV(H, 64.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 64.0) - 2.0 * ATR(10.0));
                    // B40 = {C < HHV(H, 64.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B40";
                    B40 = tmp1;
                }
                {
                    // IF(BARSSINCE(A40) < BARSSINCE(B40), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A40) < BARSSINCE(B40), 1.0, 0.0));
                    // AB40 = {IF(BARSSINCE(A40) < BARSSINCE(B40), 1.0, 0.0)};
                    tmp2.Name = "AB40";
                    tmp2.SetAttrs("Colorstick");
                    AB40 = tmp2;
                }
            }
            
            #endregion

            #region A45 B45 AB45
            {

                // This group uses a 72-bar window for both LLV and HHV.
                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 72.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 72.0) + 2.0 * ATR(10.0));
                    // A45 = {C > LLV(L, 72.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A45";
                    A45 = tmp0;
                }
                {
                    // C < HHV(H, 72.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 72.0) - 2.0 * ATR(10.0));
                    // B45 = {C < HHV(H, 72.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B45";
                    B45 = tmp1;
                }
                {
                    // IF(BARSSINCE(A45) < BARSSINCE(B45), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A45) < BARSSINCE(B45), 1.0, 0.0));
                    // AB45 = {IF(BARSSINCE(A45) < BARSSINCE(B45), 1.0, 0.0)};
                    tmp2.Name = "AB45";
                    tmp2.SetAttrs("Colorstick");
                    AB45 = tmp2;
                }
            }
            
            #endregion

            #region A50 B50 AB50
            {

                // This is the widest group at 80 bars, ten times the 8-bar lookback, and it feeds
                // the same Total with equal weight.
                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 80.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 80.0) + 2.0 * ATR(10.0));
                    // A50 = {C > LLV(L, 80.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A50";
                    A50 = tmp0;
                }
                {
                    // C < HHV(H, 80.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 80.0) - 2.0 * ATR(10.0));
                    // B50 = {C < HHV(H, 80.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B50";
                    B50 = tmp1;
                }
                {
                    // IF(BARSSINCE(A50) < BARSSINCE(B50), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A50) < BARSSINCE(B50), 1.0, 0.0));
                    // AB50 = {IF(BARSSINCE(A50) < BARSSINCE(B50), 1.0, 0.0)};
                    tmp2.Name = "AB50";
                    tmp2.SetAttrs("Colorstick");
                    AB50 = tmp2;
                }
            }
            
            #endregion

            #region Total TotalA
            {

                // This region runs after all ten groups because it reads every AB flag.
                FormulaData tmp0;
                FormulaData tmp1;

                {
                    // (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10.0;
                    tmp0 = ((AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10.0);
                    // Total = {(AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10.0};
                    tmp0.Name = "Total";
                    tmp0.SetAttrs("width2,ColorBlack");
                    // Each AB is 0 or 1, so the sum runs from 0 to 10 and Total from 0 to 100 in
                    // steps of 10. Seven flags at 1 give 70; all ten give 100.
                    Total = tmp0;
                }
                {
                    // MA(Total, 3.0);
                    tmp1 = (MA(Total, 3.0));
                    // TotalA = {MA(Total, 3.0)};
                    tmp1.Name = "TotalA";
                    tmp1.SetAttrs("Width2,ColorRed");
                    // This is the average of the current and two previous Total values: 70, 80 and
                    // 60 give 70. It can fall between the 10-point steps, for example 70, 80 and
                    // 80 give about 76.7.
                    TotalA = tmp1;
                }
            }
            
            #endregion
            #endregion

            #region    Event
            {
                // Event fires where Total moves from above 50 to below it, for example from 60 on
                // one bar to 40 on the next, when the count of AB flags at 1 drops from six to
                // four.
                FormulaData tmp0 = (CROSSBELOW(Total, 50.0));
                tmp0.Name = "Event";
                // The display attribute is set on the returned series alone, so it governs how
                // Event is drawn.
                tmp0.SetAttrs("ColorRed");
                Event = tmp0;

            }
            #endregion
            #endregion

            #region ReturnValue

	        // The package carries only Event, so a caller of Run receives just this one series,
	        // even though the others are named and given attributes.
	        return new FormulaPackage(new FormulaData[] { Event }, "");

	        #endregion
        }

        /// <summary>
        /// Both are fixed strings, and LongName matches the name given to the returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    // Title      : HK Oracle Bands Close Breakout 8 XBS
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_8_XBS : FormulaBase
    {

        /// <summary>
        /// As in HK_Oracle_Bands_Close_Breakout_8_XB50, no setup is done here; all series are
        /// locals rebuilt in Run.
        /// </summary>
        public HK_Oracle_Bands_Close_Breakout_8_XBS()
        {
        }
        /// <summary>
        /// This repeats HK_Oracle_Bands_Close_Breakout_8_XB50.Run through TotalA; only the Event
        /// test differs. Any change to the bands, the ATR offset or the scaling has to be made in
        /// both Run methods to keep the two in agreement.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, before any price expression reads the provider, for the same reason
            // as in HK_Oracle_Bands_Close_Breakout_8_XB50.
            DataProvider = DP;
            #region Handler Code

            #region User Variables
            // These are the same ten groups of three, covering 8 to 80 bars in steps of 8.
            FormulaData A5, B5, AB5;
            FormulaData A10, B10, AB10;
            FormulaData A15, B15, AB15;
            FormulaData A20, B20, AB20;
            FormulaData A25, B25, AB25;
            FormulaData A30, B30, AB30;
            FormulaData A35, B35, AB35;
            FormulaData A40, B40, AB40;
            FormulaData A45, B45, AB45;
            FormulaData A50, B50, AB50;
            FormulaData Total, TotalA;
            // In this class Event depends on both Total and TotalA.
            FormulaData Event;
            #endregion


            #region compute script outputs
            #region A5 B5 AB5
            {

                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 8.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 8.0) + 2.0 * ATR(10.0));
                    // A5 = {C > LLV(L, 8.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A5";
                    // This is the same per-bar test as A5 in
                    // HK_Oracle_Bands_Close_Breakout_8_XB50, built independently on this call's
                    // provider.
                    A5 = tmp0;
                }
                {
                    // C < HHV(H, 8.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 8.0) - 2.0 * ATR(10.0));
                    // B5 = {C < HHV(H, 8.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B5";
                    B5 = tmp1;
                }
                {
                    // IF(BARSSINCE(A5) < BARSSINCE(B5), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A5) < BARSSINCE(B5), 1.0, 0.0));
                    // AB5 = {IF(BARSSINCE(A5) < BARSSINCE(B5), 1.0, 0.0)};
                    tmp2.Name = "AB5";
                    tmp2.SetAttrs("Colorstick");
                    // AB5 is 1 only while the latest A5 is strictly more recent than the latest
                    // B5.
                    AB5 = tmp2;
                }
            }
            
            #endregion

            #region A10 B10 AB10
            {

                // The 16-bar group follows the same three-step pattern.
                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 16.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 16.0) + 2.0 * ATR(10.0));
                    // A10 = {C > LLV(L, 16.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A10";
                    A10 = tmp0;
                }
                {
                    // C < HHV(H, 16.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 16.0) - 2.0 * ATR(10.0));
                    // B10 = {C < HHV(H, 16.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B10";
                    B10 = tmp1;
                }
                {
                    // IF(BARSSINCE(A10) < BARSSINCE(B10), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A10) < BARSSINCE(B10), 1.0, 0.0));
                    // AB10 = {IF(BARSSINCE(A10) < BARSSINCE(B10), 1.0, 0.0)};
                    tmp2.Name = "AB10";
                    tmp2.SetAttrs("Colorstick");
                    AB10 = tmp2;
                }
            }
            
            #endregion

            #region A15 B15 AB15
            {

                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 24.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 24.0) + 2.0 * ATR(10.0));
                    // A15 = {C > LLV(L, 24.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A15";
                    A15 = tmp0;
                }
                {
                    // C < HHV(H, 24.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 24.0) - 2.0 * ATR(10.0));
                    // B15 = {C < HHV(H, 24.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B15";
                    B15 = tmp1;
                }
                {
                    // IF(BARSSINCE(A15) < BARSSINCE(B15), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A15) < BARSSINCE(B15), 1.0, 0.0));
                    // AB15 = {IF(BARSSINCE(A15) < BARSSINCE(B15), 1.0, 0.0)};
                    tmp2.Name = "AB15";
                    tmp2.SetAttrs("Colorstick");
                    AB15 = tmp2;
                }
            }
            
            #endregion

            #region A20 B20 AB20
            {

                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 32.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 32.0) + 2.0 * ATR(10.0));
                    // A20 = {C > LLV(L, 32.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A20";
                    A20 = tmp0;
                }
                {
                    // C < HHV(H, 32.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 32.0) - 2.0 * ATR(10.0));
                    // B20 = {C < HHV(H, 32.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B20";
                    B20 = tmp1;
                }
                {
                    // IF(BARSSINCE(A20) < BARSSINCE(B20), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A20) < BARSSINCE(B20), 1.0, 0.0));
                    // AB20 = {IF(BARSSINCE(A20) < BARSSINCE(B20), 1.0, 0.0)};
                    tmp2.Name = "AB20";
                    tmp2.SetAttrs("Colorstick");
                    AB20 = tmp2;
                }
            }
            
            #endregion

            #region A25 B25 AB25
            {

                // The 40-bar group sits in the middle of the ten lookbacks.
                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 40.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 40.0) + 2.0 * ATR(10.0));
                    // A25 = {C > LLV(L, 40.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A25";
                    A25 = tmp0;
                }
                {
                    // C < HHV(H, 40.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 40.0) - 2.0 * ATR(10.0));
                    // B25 = {C < HHV(H, 40.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B25";
                    B25 = tmp1;
                }
                {
                    // IF(BARSSINCE(A25) < BARSSINCE(B25), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A25) < BARSSINCE(B25), 1.0, 0.0));
                    // AB25 = {IF(BARSSINCE(A25) < BARSSINCE(B25), 1.0, 0.0)};
                    tmp2.Name = "AB25";
                    tmp2.SetAttrs("Colorstick");
                    AB25 = tmp2;
                }
            }
            
            #endregion

            #region A30 B30 AB30
            {

                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 48.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 48.0) + 2.0 * ATR(10.0));
                    // A30 = {C > LLV(L, 48.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A30";
                    A30 = tmp0;
                }
                {
                    // C < HHV(H, 48.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 48.0) - 2.0 * ATR(10.0));
                    // B30 = {C < HHV(H, 48.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B30";
                    B30 = tmp1;
                }
                {
                    // IF(BARSSINCE(A30) < BARSSINCE(B30), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A30) < BARSSINCE(B30), 1.0, 0.0));
                    // AB30 = {IF(BARSSINCE(A30) < BARSSINCE(B30), 1.0, 0.0)};
                    tmp2.Name = "AB30";
                    tmp2.SetAttrs("Colorstick");
                    AB30 = tmp2;
                }
            }
            
            #endregion

            #region A35 B35 AB35
            {

                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 56.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 56.0) + 2.0 * ATR(10.0));
                    // A35 = {C > LLV(L, 56.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A35";
                    A35 = tmp0;
                }
                {
                    // C < HHV(H, 56.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 56.0) - 2.0 * ATR(10.0));
                    // B35 = {C < HHV(H, 56.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B35";
                    B35 = tmp1;
                }
                {
                    // IF(BARSSINCE(A35) < BARSSINCE(B35), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A35) < BARSSINCE(B35), 1.0, 0.0));
                    // AB35 = {IF(BARSSINCE(A35) < BARSSINCE(B35), 1.0, 0.0)};
                    tmp2.Name = "AB35";
                    tmp2.SetAttrs("Colorstick");
                    AB35 = tmp2;
                }
            }
            
            #endregion

            #region A40 B40 AB40
            {

                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 64.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 64.0) + 2.0 * ATR(10.0));
                    // A40 = {C > LLV(L, 64.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A40";
                    A40 = tmp0;
                }
                {
                    // C < HHV(H, 64.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 64.0) - 2.0 * ATR(10.0));
                    // B40 = {C < HHV(H, 64.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B40";
                    B40 = tmp1;
                }
                {
                    // IF(BARSSINCE(A40) < BARSSINCE(B40), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A40) < BARSSINCE(B40), 1.0, 0.0));
                    // AB40 = {IF(BARSSINCE(A40) < BARSSINCE(B40), 1.0, 0.0)};
                    tmp2.Name = "AB40";
                    tmp2.SetAttrs("Colorstick");
                    AB40 = tmp2;
                }
            }
            
            #endregion

            #region A45 B45 AB45
            {

                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 72.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 72.0) + 2.0 * ATR(10.0));
                    // A45 = {C > LLV(L, 72.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A45";
                    A45 = tmp0;
                }
                {
                    // C < HHV(H, 72.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 72.0) - 2.0 * ATR(10.0));
                    // B45 = {C < HHV(H, 72.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B45";
                    B45 = tmp1;
                }
                {
                    // IF(BARSSINCE(A45) < BARSSINCE(B45), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A45) < BARSSINCE(B45), 1.0, 0.0));
                    // AB45 = {IF(BARSSINCE(A45) < BARSSINCE(B45), 1.0, 0.0)};
                    tmp2.Name = "AB45";
                    tmp2.SetAttrs("Colorstick");
                    AB45 = tmp2;
                }
            }
            
            #endregion

            #region A50 B50 AB50
            {

                // The 80-bar group is the last one added into Total.
                FormulaData tmp0;
                FormulaData tmp1;
                FormulaData tmp2;

                {
                    // C > LLV(L, 80.0) + 2.0 * ATR(10.0);
                    tmp0 = (C > LLV(L, 80.0) + 2.0 * ATR(10.0));
                    // A50 = {C > LLV(L, 80.0) + 2.0 * ATR(10.0)};
                    tmp0.Name = "A50";
                    A50 = tmp0;
                }
                {
                    // C < HHV(H, 80.0) - 2.0 * ATR(10.0);
                    tmp1 = (C < HHV(H, 80.0) - 2.0 * ATR(10.0));
                    // B50 = {C < HHV(H, 80.0) - 2.0 * ATR(10.0)};
                    tmp1.Name = "B50";
                    B50 = tmp1;
                }
                {
                    // IF(BARSSINCE(A50) < BARSSINCE(B50), 1.0, 0.0);
                    tmp2 = (IF(BARSSINCE(A50) < BARSSINCE(B50), 1.0, 0.0));
                    // AB50 = {IF(BARSSINCE(A50) < BARSSINCE(B50), 1.0, 0.0)};
                    tmp2.Name = "AB50";
                    tmp2.SetAttrs("Colorstick");
                    AB50 = tmp2;
                }
            }
            
            #endregion

            #region Total TotalA
            {

                // This runs after all ten groups, because both series depend on the AB flags.
                FormulaData tmp0;
                FormulaData tmp1;

                {
                    // (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10.0;
                    tmp0 = ((AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10.0);
                    // Total = {(AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10.0};
                    tmp0.Name = "Total";
                    tmp0.SetAttrs("width2,ColorBlack");
                    // Total ranges from 0 to 100 in steps of 10; for example, four flags at 1 give
                    // 40.
                    Total = tmp0;
                }
                {
                    // MA(Total, 3.0);
                    tmp1 = (MA(Total, 3.0));
                    // TotalA = {MA(Total, 3.0)};
                    tmp1.Name = "TotalA";
                    tmp1.SetAttrs("Width2,ColorRed");
                    // Here TotalA is the reference line for Event, so changing its period changes
                    // how fast the signal reacts.
                    TotalA = tmp1;
                }
            }
            
            #endregion
            #endregion

            #region    Event
            {
                // Event fires where Total drops from above its own three-bar average to below it.
                // Example: Totals of 60, 80 and 90 give TotalA of about 76.7 with Total above it;
                // if the next Total is 70, TotalA becomes (80 + 90 + 70) / 3 = 80, Total is now
                // below it, and the cross is reported on that bar.
                FormulaData tmp0 = (CROSSBELOW(Total, TotalA));
                tmp0.Name = "Event";
                tmp0.SetAttrs("ColorRed");
                Event = tmp0;

            }
            #endregion
            #endregion

            #region ReturnValue

	        // As in HK_Oracle_Bands_Close_Breakout_8_XB50, Event is the only series placed in the
	        // returned package.
	        return new FormulaPackage(new FormulaData[] { Event }, "");

	        #endregion
        }

        /// <summary>
        /// This returns the same fixed name as the returned series; Description is empty.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
