/*
 * Defines chart indicators for several ConnorsRSI-based trading systems, each a FormulaBase whose
 * Run builds bar-by-bar series from the supplied data provider. The _System classes combine an
 * entry test and an exit test into one position series through SCALEINLT, and most of them take
 * their setup condition from a Scan script evaluated from formula text by FML. The _State classes
 * either rebuild that position series or load a system indicator through FML. They then split it
 * into named signal series such as buys, hold and exit, plus a next-bar limit price where one
 * applies. Each Run assigns DataProvider before building any series, so the series built
 * afterwards read the supplied data.
 */
namespace VALLATRO
{

    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// Leveraged ETF system: a volume filter plus a low ConnorsRSI reading gives repeated entries,
    /// and a configurable exit script ends the sequence.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Connors")]

    public class CRSILeveragedETFs_System : FormulaBase
    {
        public double X;
        public string EXITSCRIPT = "";
        public double MAXENTRIES;

        public CRSILeveragedETFs_System()
        {
            // X is the ConnorsRSI ceiling for entry, default 10 within 0 to 100; a bar qualifies
            // only when the indicator is strictly below it.
            AddParam("X", "10", "0", "100");
            // EXITSCRIPT holds formula text, not a number; Run evaluates it with FML and uses the
            // result as the exit series.
            AddParam("EXITSCRIPT", "Scan.CRSIGTX(80)", "", "", "", FormulaParamType.String);
            AddParam("MaxEntries", "3", "1", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var CRSI = FML("CONNORSRSI(3,2,100)");
            CRSI.Name = "CRSI";
            // Liquidity filters over the last 21 bars: average volume of at least 125000, and no
            // single bar below 50000 (LLV is the lowest value). Example: a stock averaging 200000
            // with one 40000 day passes cond1 but fails cond2.
            var cond1 = MA(V, 21) >= 125000;
            cond1.Name = "cond1";
            var cond2 = LLV(V, 21) >= 50000;
            cond2.Name = "cond2";
            var cond3 = CRSI < X;
            cond3.Name = "cond3";
            // The & operator combines series bar by bar, so entry is true only on bars where all
            // three conditions hold at once.
            var entry = cond1 & cond2 & cond3;
            entry.Name = "entry";
            var exit = FML(EXITSCRIPT);
            exit.Name = "exit";
            // SCALEINLT merges the entry and exit series into the position series, with MAXENTRIES
            // as its third argument; the Description states the value is the number of scale-ins
            // held.
            var system = SCALEINLT(entry, exit, MAXENTRIES);
            system.Name = "system";

            return new FormulaPackage(new FormulaData[] { system }, "");

        }

        public override string LongName
        {
            get
            {
                return "";
            }
        }
        public override string Description
        {
            get
            {
                return @"An indicator that shows the ConnorsRSI Leveraged ETFs trading system in a chart sub area. The value of the indicator identifies how many scale-ins are being held at any time. The EXITSCRIPT parameter is necessary to provide a cut-off for scale-in signals and return to detection of main setup signal.";
            }
        }

    }

    [JalveVel.Edge.UserCategoryAttribute("Connors")]

    public class CRSILeveragedETFs_State : FormulaBase
    {
        public double X;
        public string EXITSCRIPT = "";
        public double MAXENTRIES;

        public CRSILeveragedETFs_State()
        {
            AddParam("X", "10", "0", "100");
            AddParam("EXITSCRIPT", "Scan.CRSIGTX(80)", "", "", "", FormulaParamType.String);
            AddParam("MaxEntries", "3", "1", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Loads the System indicator from formula text, passing this class's parameters by
            // name so both use the same settings.
            var system = FML("CRSILeveragedETFs_System(X,EXITSCRIPT,MaxEntries)");
            system.Name = "system";
            
            // Each BuyN flags the bar where the count steps up by exactly one, from N-1 to N. Only
            // five steps are tested, so with MaxEntries above 5 any later increase raises no Buy
            // signal, although Hold still applies.
            var Buy1 = system == 1 & REF(system, 1) == 0;
            Buy1.Name = "Buy1";
            var Buy2 = system == 2 & REF(system, 1) == 1;
            Buy2.Name = "Buy2";
            var Buy3 = system == 3 & REF(system, 1) == 2;
            Buy3.Name = "Buy3";
            var Buy4 = system == 4 & REF(system, 1) == 3;
            Buy4.Name = "Buy4";
            var Buy5 = system == 5 & REF(system, 1) == 4;
            Buy5.Name = "Buy5";
            // Hold is true while the count is positive and unchanged from the previous bar; the
            // bar of a step-up counts as a Buy, not a Hold.
            var Hold = system > 0 & REF(system, 1) == system;
            Hold.Name = "Hold";
            // Exit marks the first bar back at zero after any positive count, whatever the size of
            // that count.
            var Exit = system == 0 & REF(system, 1) > 0;
            Exit.Name = "Exit";

            // Output order here fixes the order of the named lines: five buys, then Hold, then
            // Exit.
            return new FormulaPackage(new FormulaData[] { Buy1, Buy2, Buy3, Buy4, Buy5, Hold, Exit }, "");

        }

        public override string LongName
        {
            get
            {
                return "";
            }
        }
        public override string Description
        {
            get
            {
                return @"An indicator that shows the ConnorsRSI Leveraged ETFs trading system state.Each value of the indicator identifies a state of the system as follows: 0 = no position, 1 = Buy First Unit, 2 = Buy 2nd Unit, 3 = Buy 3rd Unit, 4 = Buy 4th Unit, 5 = Buy 5th Unit, -1 = Hold, -2 = Exit Long. This indicator is designed for use by the EdgeClub templates.";
            }
        }

    }

    /// <summary>
    /// Long pullback system: after a setup bar, enter on a dip of Z percent below the prior close,
    /// and exit once ConnorsRSI rises above N.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Connors")]

    public class CRSIPullback_System : FormulaBase
    {
        public double W;
        public double X;
        public double Y;
        public double Z;
        public double N;

        public CRSIPullback_System()
        {
            // W, X and Y are passed only to the setup scan, Z is the limit discount in percent and
            // N is the ConnorsRSI exit level.
            AddParam("W", "2", "0", "100");
            AddParam("X", "25", "0", "100");
            AddParam("Y", "15", "0", "100");
            AddParam("Z", "4", "0", "100");
            AddParam("N", "70", "0", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var setup = FML("Scan.CRSIPullback_Setups(W,X,Y)");
            setup.Name = "setup";
            // Limit price for the current bar, taken from the previous close. Example: Z=4 and a
            // prior close of 50 give 0.96 * 50 = 48.
            var limit = ((100d - Z) / 100) * REF(C, 1);
            limit.Name = "limit";
            // The setup is read one bar back and the low on the current bar, so a setup allows
            // entry only on the following bar, and only if its low reaches the limit.
            var entry = REF(setup, 1) == 1 & L <= limit;
            entry.Name = "entry";
            var exit = FML("ConnorsRSI(3,2,100)") > N;
            exit.Name = "exit";
            // A third argument of 1 passes a single unit, unlike the leveraged ETF system, which
            // passes MAXENTRIES.
            var system = SCALEINLT(entry, exit, 1);
            system.Name = "system"; 

            return new FormulaPackage(new FormulaData[] { system }, "");

        }

        public override string LongName
        {
            get
            {
                return "ConnorsRSI Pullback System";
            }
        }
        public override string Description
        {
            get
            {
                return @"Indicator that shows the ConnorsRSI Pullback trading system. Add this indicator to a chart sub area to see all times the stock was traded by the system.";
            }
        }

    }

    [JalveVel.Edge.UserCategoryAttribute("Connors")]

    public class CRSIPullback_State : FormulaBase
    {
        public double W;
        public double X;
        public double Y;
        public double Z;
        public double N;

        public CRSIPullback_State()
        {
            AddParam("W", "2", "0", "100");
            AddParam("X", "25", "0", "100");
            AddParam("Y", "15", "1", "100");
            AddParam("Z", "4", "0", "100");
            AddParam("N", "70", "0", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Rebuilds the same entry, exit and position series as CRSIPullback_System instead of
            // loading that indicator.
            var setup = FML("Scan.CRSIPullback_Setups(W,X,Y)");
            setup.Name = "setup";
            var limit = ((100d - Z) / 100) * REF(C, 1);
            limit.Name = "limit";
            var entrysig = REF(setup, 1) == 1 & L <= limit;
            entrysig.Name = "entrysig";
            var exitsig = FML("ConnorsRSI(3,2,100)") > N;
            exitsig.Name = "exitsig";
            var system = SCALEINLT(entrysig, exitsig, 1);
            system.Name = "system"; 
            // The limit for the next bar, computed from today's close. Example: Z=4 and a close of
            // 50 give 48, which is the value the entry test will compare against tomorrow's low.
            var nextBarLimit = ((100d - Z) / 100) * C;
            nextBarLimit.Name = "nextBarLimit";
            // Shows a limit price only on setup bars that are not already in a position;
            // everywhere else the line is 0, meaning no order.
            var LimitOrder = IF( setup & system != 1 , nextBarLimit , 0);
            LimitOrder.Name = "LimitOrder"; 
            var Buy1 = system == 1 & REF(system, 1) == 0;
            Buy1.Name = "Buy1";
            var Hold = system > 0 & REF(system, 1) == system;
            Hold.Name = "Hold";
            var Exit = system == 0 & REF(system, 1) > 0;
            Exit.Name = "Exit";

            // Only these four lines are published; setup, entrysig, exitsig and system are
            // intermediate values.
            return new FormulaPackage(new FormulaData[] { LimitOrder , Buy1 , Hold , Exit }, "");

        }

        public override string LongName
        {
            get
            {
                return "ConnorsRSI Pullback System State";
            }
        }
        public override string Description
        {
            get
            {
                return @"Indicator that shows the state of the ConnorsRSI Pullback trading system. Add this indicator to a chart sub area to see all times the stock was traded by the system. An indication is show for the limit order price, the entry, hold and exit signals. This script is also used by JalveVel trading templates to show current signals for this system.";
            }
        }

    }

    /// <summary>
    /// S&amp;P 500 variant: same structure as the pullback system, with a two-parameter setup scan
    /// and a Y-percent limit.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Connors")]

    public class SP500CRSI_System : FormulaBase
    {
        public double W;
        public double X;
        public double Y;
        public double Z;

        public SP500CRSI_System()
        {
            // W and X go to the setup scan, Y is the limit discount in percent and Z is the
            // ConnorsRSI exit level.
            AddParam("W", "5", "0", "100");
            AddParam("X", "25", "0", "100");
            AddParam("Y", "2", "0", "100");
            AddParam("Z", "70", "0", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var setup = FML("Scan.SP500CRSI_Setups(W,X)");
            setup.Name = "setup";
            // Example: Y=2 and a prior close of 200 give a limit of 0.98 * 200 = 196.
            var limit = ((100d - Y) / 100) * REF(C, 1);
            limit.Name = "limit";
            var entry = REF(setup, 1) == 1 & L <= limit;
            entry.Name = "entry";
            var exit = FML("ConnorsRSI(3,2,100)") > Z;
            exit.Name = "exit";
            var system = SCALEINLT(entry, exit, 1);
            system.Name = "system"; 

            return new FormulaPackage(new FormulaData[] { system }, "");
        }

        public override string LongName
        {
            get
            {
                return "S&P 500 ConnorsRSI System";
            }
        }
        public override string Description
        {
            get
            {
                return @"Indicator that implements the S&P 500 ConnorsRSI trading system. This indicator can be dropped into a chart sub area and will show the limit order price and buy/sell/hold signals. Accesses the SP500CRSI_Setups script and provides limit, entry , exit and system outputs.";
            }
        }

    }

    [JalveVel.Edge.UserCategoryAttribute("Connors")]

    public class SP500CRSI_State : FormulaBase
    {
        public double W;
        public double X;
        public double Y;
        public double Z;

        public SP500CRSI_State()
        {
            AddParam("W", "5", "0", "100");
            AddParam("X", "25", "0", "100");
            AddParam("Y", "2", "1", "100");
            AddParam("Z", "70", "0", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var setup = FML("Scan.SP500CRSI_Setups(W,X)");
            setup.Name = "setup";
            // The limit is computed from the current close, so the same series serves as the
            // displayed order price and, one bar later, as the entry threshold.
            var limit = ((100d - Y) / 100) * C;
            limit.Name = "limit";
            // REF(limit, 1) equals ((100 - Y) / 100) * REF(C, 1) because Y is constant, so entries
            // match SP500CRSI_System.
            var entrysig = REF(setup, 1) == 1 & L <= REF(limit, 1);
            entrysig.Name = "entrysig";
            var exitsig = FML("ConnorsRSI(3,2,100)") > Z;
            exitsig.Name = "exitsig";
            var system = SCALEINLT(entrysig, exitsig, 1);
            system.Name = "system"; 
            // The limit is displayed on setup bars that are not already in a position, and 0
            // otherwise.
            var LimitOrder = IF( setup & system != 1 , limit , 0);
            LimitOrder.Name = "LimitOrder"; 
            var Buy1 = system == 1 & REF(system, 1) == 0;
            Buy1.Name = "Buy1";
            var Hold = system > 0 & REF(system, 1) == system;
            Hold.Name = "Hold";
            var Exit = system == 0 & REF(system, 1) > 0;
            Exit.Name = "Exit";

            return new FormulaPackage(new FormulaData[] { LimitOrder , Buy1 , Hold , Exit }, "");
        }

        public override string LongName
        {
            get
            {
                return "S&P 500 ConnorsRSI System State";
            }
        }
        public override string Description
        {
            get
            {
                return @"An indicator that shows the state of the S&P 500 ConnorsRSI trading system. This indicator accesses the SP500CRSI_System script and provides named output lines that show the state of the system (Limit Order, Buy1, Hold, Exit). This script is used by the EdgeClub Signals template";
            }
        }

    }

    /// <summary>
    /// Short system: after a setup bar, enter when price rallies Y1 percent above the prior close;
    /// the exit comes from a configurable script.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("Connors")]

    public class CRSIShort_System : FormulaBase
    {
        public double X;
        public double N;
        public double Y;
        public double YV;
        public string EXITSCRIPT = "";

        public CRSIShort_System()
        {
            AddParam("X", "75", "0", "100" , "ConnorsRSI(3,2,100) > X");
            AddParam("N", "7", "1", "1000" , "Number of days highs to beat");
            AddParam("Y", "2", "0", "100" , "Limit %");
            // YV works as a switch (range 0 to 1); at 0 the limit percent is always Y.
            AddParam("YV", "0", "0", "1" , "Use Variable Limits. Strategy variations that use Variable Limit Entries use a limit percentage that is 1.5 times the standard limit when the stock is above the MA(200)");
            AddParam("EXITSCRIPT", "Scan.CRSILTX(40)", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var setup = FML("Scan.CRSIShort_Setups(X,N)");
            setup.Name = "setup";
            var MA200 = MA(C, 200);
            MA200.Name = "MA200";
            // Example: Y=2 and YV=1 give Y1 = 3 on bars closing above the 200-bar average and 2 on
            // other bars. With YV=0, Y1 equals Y on every bar.
            var Y1 = IF(YV , IF(C > MA200,Y * 1.5,  Y) , Y);
            Y1.Name = "Y1";
            // Short limits sit above the prior close. Example: Y1=3 and a prior close of 100 give
            // 1.03 * 100 = 103.
            var limit = ((100 + Y1) / 100) * REF(C, 1);
            limit.Name = "limit";
            // Entry requires the previous bar to be a setup and the current high to reach the
            // limit, the mirror image of the long systems' low test.
            var entry = REF(setup, 1) == 1 & H >= limit;
            entry.Name = "entry";
            var exit = FML(EXITSCRIPT);
            exit.Name = "exit";
            var system = SCALEINLT(entry, exit, 1);
            system.Name = "system"; 

            return new FormulaPackage(new FormulaData[] { system }, "");
        }

        public override string LongName
        {
            get
            {
                return "ConnorsRSI Short System";
            }
        }
        public override string Description
        {
            get
            {
                return @"Indicator that shows the ConnorsRSI Short trading system. Add this indicator to a chart sub area to see all times the stock was traded by the system.";
            }
        }

    }

    [UserCategoryAttribute("Connors")]

    public class CRSIShort_State : FormulaBase
    {
        public double X;
        public double N;
        public double Y;
        public double YV;
        public string EXITSCRIPT = "";

        public CRSIShort_State()
        {
            AddParam("X", "75", "0", "100" , "ConnorsRSI(3,2,100) > X");
            AddParam("N", "7", "1", "1000" , "Number of days highs to beat");
            AddParam("Y", "2", "0", "100" , "Limit %");
            AddParam("YV", "0", "0", "1" , "Use Variable Limits. Strategy variations that use Variable Limit Entries use a limit percentage that is 1.5 times the standard limit when the stock is above the MA(200)");
            AddParam("EXITSCRIPT", "Scan.CRSILTX(40)", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Rebuilds the CRSIShort_System series here, with the same parameters and the same
            // exit script text.
            var setup = FML("Scan.CRSIShort_Setups(X,N)");
            setup.Name = "setup";
            var MA200 = MA(C, 200);
            MA200.Name = "MA200";
            var Y1 = IF(YV, IF(C > MA200 , Y * 1.5 ,  Y) , Y);
            Y1.Name = "Y1";
            var limit = ((100 + Y1) / 100) * REF(C, 1);
            limit.Name = "limit";
            var entrysig = REF(setup, 1) == 1 & H >= limit;
            entrysig.Name = "entrysig";
            var exitsig = FML(EXITSCRIPT);
            exitsig.Name = "exitsig";
            var system = SCALEINLT(entrysig, exitsig, 1);
            system.Name = "system"; 
            // The next bar's short limit, from today's close and today's Y1. Example: Y1=2 and a
            // close of 100 give 102.
            var nextBarLimit = ((100 + Y1) / 100) * C;
            nextBarLimit.Name = "nextBarLimit";
            var LimitOrder = IF( setup & system != 1 , nextBarLimit , 0);
            LimitOrder.Name = "LimitOrder"; 
            // Short1 marks the bar where the position count goes from 0 to 1; Hold and Exit follow
            // the same rules as the long systems.
            var Short1 = system == 1 & REF(system, 1) == 0;
            Short1.Name = "Short1";
            var Hold = system > 0 & REF(system, 1) == system;
            Hold.Name = "Hold";
            var Exit = system == 0 & REF(system, 1) > 0;
            Exit.Name = "Exit";

            return new FormulaPackage(new FormulaData[] { LimitOrder , Short1 , Hold , Exit }, "");

        }

        public override string LongName
        {
            get
            {
                return "Connors RSI Short State";
            }
        }

        public override string Description
        {
            get
            {
                return @"Indicator that shows the state of the ConnorsRSI Short trading system. Add this indicator to a chart sub area to see all times the stock was traded by the system. An indication is show for the limit order price, the entry, hold and exit signals. This script is also used by JalveVel trading templates to show current signals for this system.";
            }
        }

    }

    /// <summary>
    /// State view of the Bollinger Band ETF system: it loads the system and setup scripts and
    /// derives the order and signal lines from them.
    /// </summary>
    [UserCategoryAttribute("Connors")]

    public class ETFBB_State : FormulaBase
    {
        public double X;
        public double Y;
        public double Z;
        public string EXITSCRIPT = "";

        public ETFBB_State()
        {
            // X and Y define the %B setup and are passed to both scripts; Z is the limit percent,
            // where 0 turns off limit orders.
            AddParam("X", "0.1", "-1000", "1000" , "%B value must be under X for Y days in a row");
            AddParam("Y", "2", "0", "100" , "%B value must be under X for Y days in a row");
            AddParam("Z", "1", "0", "100" , "The limit % for next day limit orders. A zero value means do not use limit orders and always signal a buy if there is a setup condition.");
            AddParam("EXITSCRIPT", "Scan.PBGTX(5,1,0.75)", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var setup = FML("Scan.ETFBB_Setups(X,Y)");
            setup.Name = "setup";
            // The system comes from ETFBB_System, while the setup is loaded separately because
            // LimitOrder needs it on the current bar.
            var system = FML("ETFBB_System(X,Y,Z,EXITSCRIPT)");
            system.Name = "system";
            // Example: Z=1 and a close of 80 give 0.99 * 80 = 79.2 as the next bar's limit.
            var nextBarLimit = ((100 - Z) / 100) * C;
            nextBarLimit.Name = "nextBarLimit";
            // Z != 0 is a plain boolean, so it is cast to FormulaData before being combined with
            // the series. With Z=0 the LimitOrder line stays 0 on every bar.
            var LimitOrder = IF((FormulaData)(Z != 0) & setup & system != 1, nextBarLimit, 0);
            LimitOrder.Name = "LimitOrder"; 
            var Buy1 = system == 1 & REF(system, 1) == 0;
            Buy1.Name = "Buy1";
            var Hold = system > 0 & REF(system, 1) == system;
            Hold.Name = "Hold";
            var Exit = system == 0 & REF(system, 1) > 0;
            Exit.Name = "Exit";

            return new FormulaPackage(new FormulaData[] { LimitOrder , Buy1 , Hold , Exit }, "");
        }

        public override string LongName
        {
            get
            {
                return "ETF Trading with Bollinger Bands State";
            }
        }
        public override string Description
        {
            get
            {
                return @"Indicator that shows the state of the ETF Trading with Bollinger Bands system state. Add this indicator to a chart sub area to see the state of the system. An indication is show for the limit order price, the entry, hold and exit signals. This script is also used by JalveVel trading templates to show current signals for this system.";
            }
        }

    }

}
