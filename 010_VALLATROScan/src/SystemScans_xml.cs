/*
 * Holds scan formulas that each turn price and indicator series into a bar-by-bar true/false event
 * series. Each class derives from FormulaBase and carries the "Indicator Scans" category. The
 * constructor registers any tunable values with AddParam. Run stores the given provider in
 * DataProvider before reading any series, combines crossings, comparisons and windowed counts with
 * & and |, names the results and wraps them in a FormulaPackage. LongName and Description only
 * supply display text, and every Run except those of BongoDailyUp and BongoDailyDn packages a
 * single series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Scan
{
 
    /// <summary>
    /// Compares C with MA(C, N) on every bar and flags the bars where C is strictly greater.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class C_ABOVE_MA : FormulaBase
    {
        /// <summary>
        /// Registers an integer parameter "N" with the strings "200", "1" and "10000". Run reads
        /// the public field N, which has the same name, when it builds the average.
        /// </summary>
        public C_ABOVE_MA()
        {
            AddParam("N", "200", "1", "10000", "", FormulaParamType.Integer);
        }
        
        /// <summary>
        /// Returns one boolean series. A bar where C equals the average is not an event, because
        /// the comparison is strict.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before C or any helper is used below, so every series in this call is built from
            // the provider passed in.
            DataProvider = DP;
            FormulaData MA = FormulaBase.MA(C, N);
            // The name is set, but MA is never added to the package, so this series is not part of
            // the output.
            MA.Name = "THRESHOLD";
            // This is a level test, not a crossing, so a run of bars above the average gives a run
            // of true bars. Example: C of 101, 99 and 102 against an average of 100 gives true,
            // false, true.
            FormulaData EVENT = (C >  MA);
            EVENT.Name = "EVENT";
            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }

        public override string LongName
        {
            get
            {
                return "Close Above Moving Average";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
        
        /// <summary>
        /// Passed straight to MA as the second argument in Run.
        /// </summary>
        public double N;
    }
    
 
    /// <summary>
    /// Mirror of C_ABOVE_MA with the comparison reversed. A bar exactly on the average is an event
    /// in neither class.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class C_BELOW_MA : FormulaBase
    {
        public C_BELOW_MA()
        {
            AddParam("N", "200", "1", "10000", "", FormulaParamType.Integer);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MA = FormulaBase.MA(C, N);
            MA.Name = "THRESHOLD";
            // Example: C of 101, 99 and 100 against an average of 100 gives false, true, false.
            FormulaData EVENT = (C < MA);
            EVENT.Name = "EVENT";
            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }
        
        public override string LongName
        {
            get
            {
                return "Close Below Moving Average";
            }
        }
        
        public override string Description
        {
            get
            {
                return "";
            }
        }
        
        /// <summary>
        /// Read by Run in the same way as N in C_ABOVE_MA.
        /// </summary>
        public double N;
    }
    
 
    /// <summary>
    /// Requires a crossing between the ADX output of "DMI(N)" and the level M, with the +DI output
    /// above -DI on the same bar.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class ADXU : FormulaBase
    {
        /// <summary>
        /// Registers two integer parameters: N with the strings "14", "1", "100" and M with "20",
        /// "1", "100".
        /// </summary>
        public ADXU()
        {
            AddParam("N", "14", "1", "100", "", FormulaParamType.Integer);
            AddParam("M", "20", "1", "100", "", FormulaParamType.Integer);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // In C#, > binds tighter than &, so this reads as CROSS(...) & (+DI > -DI). The
            // crossing series is ANDed with the DI comparison; it is not compared with -DI itself.
            // A crossing on a bar where +DI equals or trails -DI gives no event. N appears only as
            // a letter inside the expression strings, while M is passed to CROSS as the field
            // value.
            FormulaData RES = (FormulaBase.CROSS(FML(DP, "DMI(N)[ADX]"), M) & FML(DP, "DMI(N)[+DI]") > FML(DP, "DMI(N)[-DI]"));
            RES.Name = "Event";
            FormulaData[] arr = { RES };
            return (new FormulaPackage(arr));
        }
    
        public override string LongName
        {
            get
            {
                return "ADX Uptrend";
            }
        }
        
        public override string Description
        {
            get
            {
                return "JalveVel Event is generated whenever the ADX line crosses up through 'M' and +DI is greater than -DI signalling the potential start of a new uptrend.";
            }
        }
        
        /// <summary>
        /// Not read directly by Run; the letter N is written inside the expression text instead.
        /// </summary>
        public double N;
        public double M;
    }
    
 
    /// <summary>
    /// Uses the same ADX crossing through M as ADXU, with the DI test swapped so -DI must be
    /// strictly above +DI. The crossing's argument order, and so its direction, is unchanged.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class ADXD : FormulaBase
    {
        public ADXD()
        {
            AddParam("N", "14", "1", "100", "", FormulaParamType.Integer);
            AddParam("M", "20", "1", "100", "", FormulaParamType.Integer);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The grouping is the same as in ADXU: the comparison is evaluated first, then ANDed
            // with the crossing. A bar where the two DI lines are equal fails both ADXU and ADXD.
            FormulaData RES = (FormulaBase.CROSS(FML(DP, "DMI(N)[ADX]"), M) & FML(DP, "DMI(N)[-DI]") > FML(DP, "DMI(N)[+DI]"));
            RES.Name = "Event";
            FormulaData[] arr = { RES };
            return (new FormulaPackage(arr));
        }
        
        public override string LongName
        {
            get
            {
                return "ADX Downtrend";
            }
        }
        
        public override string Description
        {
            get
            {
                return "JalveVel Event is generated whenever the ADX line crosses up through 'M' and +DI is less than -DI, signalling the potential start of a new downtrend.";
            }
        }
        
        public double N;
        public double M;   
    }
    
 
    /// <summary>
    /// Flags crossings between C and the UPPER output of "BB(N,P)", with C as the first argument to
    /// CROSS.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class AUBB : FormulaBase
    {
        public AUBB()
        {
            AddParam("N", "20", "1", "100", "", FormulaParamType.Integer);
            AddParam("P", "2", "1", "100", "", FormulaParamType.Integer);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // The argument order sets the direction. BUBB passes the same two series swapped, so
            // reversing them here would turn this scan into that one.
            FormulaData EVENT = (FormulaBase.CROSS(C, FML(DP, "BB(N,P)[UPPER]")));
            EVENT.Name = "Event";
            
            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }
        
        public override string LongName
        {
            get
            {
                return "Cross Above Upper Bollinger Band";
            }
        }
        
        public override string Description
        {
            get
            {
                return "An event is generated whenever the close price of a stock is above the upper Bollinger Band and the previous bar's close price was below the band.\n";
            }
        }
        
        /// <summary>
        /// Neither N nor P is read in Run; both reach the formula only as letters inside the
        /// expression string.
        /// </summary>
        public double N;
        public double P;
    
    }
    
 
    /// <summary>
    /// Uses the same band as AUBB with CROSS's arguments reversed, so it flags the opposite
    /// crossing.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class BUBB : FormulaBase
    {
        public BUBB()
        {
            AddParam("N", "20", "1", "100", "", FormulaParamType.Integer);
            AddParam("P", "2", "1", "100", "", FormulaParamType.Integer);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // The band is the first argument here and C the second, the reverse of AUBB.
            FormulaData EVENT = (FormulaBase.CROSS(FML(DP, "BB(N,P)[UPPER]"), C));
            EVENT.Name = "Event";
            
            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }

        public override string LongName
        {
            get
            {
                return "Cross Below Upper Bollinger Band";
            }
        }

        public override string Description
        {
            get
            {
                return "An event is generated whenever the close price crosses from above to below the upper Bollinger Band.\n";
            }
        }
        
        public double N;
        public double P;
    }
    
 
    /// <summary>
    /// Mirrors AUBB on the LOWER output of the same "BB(N,P)" expression.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class ALBB : FormulaBase
    {
        public ALBB()
        {
            AddParam("N", "20", "1", "100", "", FormulaParamType.Integer);
            AddParam("P", "2", "1", "100", "", FormulaParamType.Integer);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // C comes first, matching AUBB's order, so this is the same crossing direction applied
            // to the lower band.
            FormulaData EVENT = (FormulaBase.CROSS(C, FML(DP, "BB(N,P)[LOWER]")));
            EVENT.Name = "Event";
            
            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }
        
        public override string LongName
        {
            get
            {
                return "Cross Above Lower Bollinger Band";
            }
        }
        
        public override string Description
        {
            get
            {
                return "An event is generated whenever the close price crosses from below to above the lower Bollinger Band.";
            }
        }
        
        public double N;
        public double P;
    }
    
 
    /// <summary>
    /// Mirrors BUBB on the lower band.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class BLBB : FormulaBase
    {
        public BLBB()
        {
            AddParam("N", "20", "1", "100", "", FormulaParamType.Integer);
            AddParam("P", "2", "1", "100", "", FormulaParamType.Integer);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // The band comes first and C second, matching BUBB's order.
            FormulaData EVENT = (FormulaBase.CROSS(FML(DP, "BB(N,P)[LOWER]"),C));
            EVENT.Name = "Event";
            
            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }
        
        public override string LongName
        {
            get
            {
                return "Cross Below Lower Bollinger Band";
            }
        }
        
        public override string Description
        {
            get
            {
                return "An event is generated whenever the close price crosses from above to below the lower Bollinger Band.";
            }
        }
        
        public double N;
        public double P;
    }
    
    
    /// <summary>
    /// Takes no parameters. It crosses the BongoUp output of "Bongo()" with the "#WEEK1" suffix
    /// against a fixed 0.5.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class BongoWeeklyUp : FormulaBase
    {
        public BongoWeeklyUp()
        {
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Crossing 0.5 turns a series that steps between 0 and 1 into a single event at the
            // step, instead of true on every bar it stays at 1. Example: values 0, 0, 1, 1 can
            // give an event only on the third bar.
            FormulaData EVENT = (FormulaBase.CROSS(FML(DP, "Bongo()[BongoUp]#WEEK1"), 0.5));
            EVENT.Name = "Event";

            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }
    
        public override string LongName
        {
            get
            {
                return "Bongo weekly crossing up";
            }
        }
    
        public override string Description
        {
            get
            {
                return "An event is generated when the weekly Bongo indicator goes from red (down) to green (up)";
            }
        }
    }

    /// <summary>
    /// Combines a daily crossing with the weekly level of the same output, and returns the parts as
    /// well as the result.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class BongoDailyUp : FormulaBase
    {
        public BongoDailyUp()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // This expression is written "Bongo[...]", without the parentheses used in the weekly
            // classes, and carries the "#DAY1" suffix.
            FormulaData DU = 	(FormulaBase.CROSS(FML(DP, "Bongo[BongoUp]#DAY1"), 0.5));
            DU.Name = "DailyUpCross";
            
            // Not passed through CROSS, so this stays true for as long as the weekly value holds,
            // not just at a change.
            FormulaData WU = (FML(DP, "Bongo[BongoUp]#WEEK1"));
            WU.Name = "WeeklyUp";
            
            // True only on a daily crossing bar where the weekly series is also true. A daily
            // crossing while the weekly series is false is dropped.
            FormulaData EVENT = DU & WU;
            EVENT.Name = "Event";
            
            // Unlike most classes here, both inputs are packaged with the result, so callers get
            // three series in this order: DailyUpCross, WeeklyUp, Event.
            FormulaData[] arr = { DU, WU, EVENT };
            return (new FormulaPackage(arr));
        }
        
        public override string LongName
        {
            get
            {
                return "Bongo daily up / weekly green";
            }
        }
        
        public override string Description
        {
            get
            {
                return "An event is generated whenever the daily Bongo turns green when the weekly bongo is already green.";
            }
        }
    }

    /// <summary>
    /// Identical to BongoWeeklyUp except that it reads the BongoDn output.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class BongoWeeklyDn : FormulaBase
    {
        public BongoWeeklyDn()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // The same 0.5 crossing as the up variant, applied to the down output.
            FormulaData EVENT = (FormulaBase.CROSS(FML(DP, "Bongo()[BongoDn]#WEEK1"), 0.5));
            EVENT.Name = "Event";
            
            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }
        
        public override string LongName
        {
            get
            {
                return "Bongo weekly crossing down";
            }
        }
        
        public override string Description
        {
            get
            {
                return "An event is generated when the weekly Bongo indicator goes from green (up) to red (down)";
            }
        }
    }

    /// <summary>
    /// The down counterpart of BongoDailyUp, built from the BongoDn output on both time frames.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class BongoDailyDn : FormulaBase
    {
        public BongoDailyDn()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // Uses the same parenthesis-free expression form and "#DAY1" suffix as BongoDailyUp.
            FormulaData DD = (FormulaBase.CROSS(FML(DP, "Bongo[BongoDn]#DAY1"), 0.5));
            DD.Name = "DailyDnCross";

            // A raw level, like WU in BongoDailyUp.
            FormulaData WD = (FML(DP, "Bongo[BongoDn]#WEEK1"));
            WD.Name = "WeeklyDn";
            
            // Requires a daily crossing and the weekly level on the same bar.
            FormulaData EVENT = DD & WD;
            EVENT.Name = "Event";
            
            // Packages three series in this order: DailyDnCross, WeeklyDn, Event.
            FormulaData[] arr = { DD, WD, EVENT };
            return (new FormulaPackage(arr));
        }

        public override string LongName
        {
            get
            {
                return "Bongo daily down / weekly red";
            }
        }

        public override string Description
        {
            get
            {
                return "An event is generated whenever the daily Bongo turns red when the weekly bongo is already red.";
            }
        }
    }
    
    /// <summary>
    /// Flags the change of the Up output of "ElderImpulse()" through 0.5.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class ElderImpulseUp : FormulaBase
    {
        public ElderImpulseUp()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // FML is called with only the expression here, without the DP argument the Bongo, ADX
            // and Bollinger classes pass.
            FormulaData EVENT = (FormulaBase.CROSS(FML("ElderImpulse()[Up]"), 0.5));
            EVENT.Name = "Event";

            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }
        public override string LongName
        {
            get
            {
                return "Elder Impulse Crossing Up";
            }
        }

        public override string Description
        {
            get
            {
                return "An JalveVel event is fired whenever the Elder Impulse system turns up";
            }
        }
    }

    /// <summary>
    /// The Down-output counterpart of ElderImpulseUp.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class ElderImpulseDn : FormulaBase
    {
        public ElderImpulseDn()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The same single-argument FML call and 0.5 crossing as ElderImpulseUp.
            FormulaData EVENT = (FormulaBase.CROSS(FML("ElderImpulse()[Down]"), 0.5));
            EVENT.Name = "Event";

            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }
        public override string LongName
        {
            get
            {
                return "Elder Impulse Crossing Down";
            }
        }

        public override string Description
        {
            get
            {
                return "An JalveVel event is fired whenever the Elder Impulse system turns down";
            }
        }
    }
    
    /// <summary>
    /// Has no parameters, so the period 22 is fixed in code.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class EMA22CD : FormulaBase
    {
        public EMA22CD()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // EMA(C, 22) comes first and C second, the same order BUBB and BLBB use for their
            // crossings down through a band.
            FormulaData EVENT = (FormulaBase.CROSS(FormulaBase.EMA(C, 22), C));
            EVENT.Name = "Event";
            
            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }
        public override string LongName
        {
            get
            {
                return "Close cross down through EMA(22)";
            }
        }
        
        public override string Description
        {
            get
            {
                return "An event is generated whenever the Close price crosses down through the 22 period EMA";
            }
        }
    }
    /// <summary>
    /// Crosses two averages of C against each other rather than against C itself.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class EMA22CDEMA50 : FormulaBase
    {
        public EMA22CDEMA50()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // The 50-period EMA is the first argument and the 22-period the second. Reversing them
            // would flip the direction, following the argument-order pattern used in the Bollinger
            // classes.
            FormulaData EVENT = (FormulaBase.CROSS(FormulaBase.EMA(C, 50), FormulaBase.EMA(C, 22)));
            EVENT.Name = "Event";
            
            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }
        public override string LongName
        {
            get
            {
                return "22 period EMA Cross Down through 50 EMA";
            }
        }
        
        public override string Description
        {
            get
            {
                return "An event is generated whenever the 22 period EMA crosses down through the 50 period EMA";
            }
        }
    }
    
    /// <summary>
    /// Same shape as EMA22CD, with the period fixed at 50.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class EMA50CD : FormulaBase
    {
        public EMA50CD()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // EMA(C, 50) comes first and C second.
            FormulaData EVENT = (FormulaBase.CROSS(FormulaBase.EMA(C, 50), C));
            EVENT.Name = "Event";
            
            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }
        public override string LongName
        {
            get
            {
                return "Close cross down through EMA(50)";
            }
        }
        
        public override string Description
        {
            get
            {
                return "An event is generated whenever the Close price crosses down through the 22 period EMA";
            }
        }
    }

    /// <summary>
    /// Flags the bar on which the 2- and 13-period Force Index series become positive together
    /// after at least one of them was negative.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class Force2And13P : FormulaBase
    {
        public Force2And13P()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            FormulaData F2 = FML("ForceIndex(2)[FI]");
            F2.Name = "F2";
            FormulaData F13 = FML("ForceIndex(13)[FI]");
            F13.Name = "F13";
            
            // Both must be strictly positive on the current bar; a value of exactly zero on either
            // fails.
            FormulaData COND1 = ((F2 > 0) & (F13 > 0));
            COND1.Name = "Cond1";
            // At least one must have been strictly negative on the previous bar. Example: previous
            // F2 = -4 and F13 = 6, current F2 = 3 and F13 = 2 gives an event. If the previous
            // values had been F2 = 0 and F13 = 5, there is no event, because zero is not negative.
            FormulaData COND2 = ((FormulaBase.REF(F2, 1) < 0) | (FormulaBase.REF(F13, 1) < 0));
            COND2.Name = "Cond2";
            
            FormulaData EVENT = COND1 & COND2;
            EVENT.Name = "Event";
            
            // Only EVENT is packaged; the names given to F2, F13, Cond1 and Cond2 do not reach the
            // output.
            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }     
        public override string LongName
        {
            get
            {
                return "Force Index 2 and 13 Positive";
            }
        }

        public override string Description
        {
            get
            {
                return "An JalveVel event is fired whenever the 2 and 13 period force index indicators are both positive having not both been in the positive state on the previous bar. This can indicate the start of an uptrend.";
            }
        }
    }    
    
    /// <summary>
    /// Flags a move of the 13-period Force Index from strictly positive on the previous bar to
    /// strictly negative on this one.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class Force13CN : FormulaBase
    {
        public Force13CN()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            FormulaData F13 = FML("ForceIndex(13)[FI]");
            F13.Name = "F13";
            
            FormulaData COND1 = (F13 < 0);
            COND1.Name = "Cond1";
            // Both tests are strict, so a pass through exactly zero is never reported. Example:
            // the sequence 5, 0, -3 gives no event on the 0 bar, since it is not below 0, and none
            // on the -3 bar, since the previous value 0 is not above 0.
            FormulaData COND2 = (FormulaBase.REF(F13, 1) > 0);
            COND2.Name = "Cond2";
            
            FormulaData EVENT = COND1 & COND2;
            EVENT.Name = "Event";
            
            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }     
        public override string LongName
        {
            get
            {
                return "Force 13 crossing negative";
            }
        }

        public override string Description
        {
            get
            {
                return "An JalveVel event is fired whenever the Force Index 13 period indicator crosses below 0 and can be used as a sign that an uptrend is ending.";
            }
        }
    }
    
    /// <summary>
    /// Requires both Force Index series to be positive, each to have crossed 0 recently, and C to
    /// be above its 50- and 200-period SMAs.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class Force2And13CPW5 : FormulaBase
    {
        public Force2And13CPW5()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            FormulaData F2 = FML("ForceIndex(2)[FI]");
            F2.Name = "F2";
            FormulaData F13 = FML("ForceIndex(13)[FI]");
            F13.Name = "F13";
            
            FormulaData FASTCOND = (F2 > 0);
            FASTCOND.Name = "FastCond";
            FormulaData SLOWCOND = (F13 > 0);
            SLOWCOND.Name = "SlowCond";
            
            // COUNT over a window of 4 compared with > 0 means at least one crossing bar falls in
            // that window. Example: a crossing two bars back gives a count of 1, so the test is
            // true; a crossing six bars back gives 0, so it is false.
            FormulaData DAYSFAST = FormulaBase.COUNT(FormulaBase.CROSS(F2, 0),4) > 0;
            DAYSFAST.Name = "DaysSinceFast";
            // The same window of 4 as above, so the 13-period cross may also have happened on an
            // earlier bar within that window, like the 2-period cross.
            FormulaData DAYSSLOW = FormulaBase.COUNT(FormulaBase.CROSS(F13, 0),4) > 0;
            DAYSSLOW.Name = "DaysSinceSlow";
            
            // A strict comparison: a close equal to its average fails.
            FormulaData ABOVE50 = (C > FormulaBase.SMA(C, 50));
            ABOVE50.Name = "Above50";
            
            FormulaData ABOVE200 = (C > FormulaBase.SMA(C, 200));
            ABOVE200.Name = "Above200";
            
            // All six conditions must hold on the same bar. A recent crossing alone is not enough
            // if either series has since dropped to 0 or below.
            FormulaData EVENT = FASTCOND & SLOWCOND & DAYSFAST & DAYSSLOW & ABOVE50 & ABOVE200;
            EVENT.Name = "Event";
            
            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }     
        public override string LongName
        {
            get
            {
                return "Force 2 and 13 Cross positve within 5 bars, Close above 2 MAs";
            }
        }

        public override string Description
        {
            get
            {
                return "An event is generated wheneverthe 2 and 13 period Force Index values are positive and turned positive within the last 5 bars and the security price is above the 50 and 200 day moving averages";
            }
        }
    }
    
    /// <summary>
    /// The 13-period-only version of Force2And13CPW5, with the same window of 4 and the same two
    /// SMA filters.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class Force13PW5CAMA2 : FormulaBase
    {
        public Force13PW5CAMA2()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
                        
            FormulaData F13 = FML("ForceIndex(13)[FI]");
            F13.Name = "F13";
            
            FormulaData SLOWCOND = (F13 > 0);
            SLOWCOND.Name = "SlowCond";
            
            // At least one 13-period crossing of 0 within the last 4 bars.
            FormulaData DAYSSLOW = FormulaBase.COUNT(FormulaBase.CROSS(F13, 0),4) > 0;
            DAYSSLOW.Name = "DaysSinceSlow";
            
            FormulaData ABOVE50 = (C > FormulaBase.SMA(C, 50));
            ABOVE50.Name = "Above50";
            
            FormulaData ABOVE200 = (C > FormulaBase.SMA(C, 200));
            ABOVE200.Name = "Above200";
            
            // All four conditions must hold on the same bar.
            FormulaData EVENT = SLOWCOND & DAYSSLOW & ABOVE50 & ABOVE200;
            EVENT.Name = "Event";
            
            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }     
        public override string LongName
        {
            get
            {
                return "Force 13 Postive Within 5 Bars Close above 2 MAs";
            }
        }

        public override string Description
        {
            get
            {
                return "An JalveVel event is generated whenever the 13 period Force Index has turned positive within the last 5 bars and the security close price is above the 50 and 200 day moving averages.";
            }
        }
    }
    
    /// <summary>
    /// Narrows the crossing window to a single bar and adds an SMA(C, 22) filter to the 50 and 200
    /// ones.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class Force13PW1CAMA3 : FormulaBase
    {
        public Force13PW1CAMA3()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
                        
            FormulaData F13 = FML("ForceIndex(13)[FI]");
            F13.Name = "F13";
            
            FormulaData SLOWCOND = (F13 > 0);
            SLOWCOND.Name = "SlowCond";
            
            // With a window of 1, only the current bar is counted, so this is true exactly on bars
            // where the crossing itself occurs.
            FormulaData DAYSSLOW = FormulaBase.COUNT(FormulaBase.CROSS(F13, 0),1) > 0;
            DAYSSLOW.Name = "DaysSinceSlow";

            // A strict comparison against the 22-period SMA, like the 50- and 200-period tests
            // below.
            FormulaData ABOVE22 = (C > FormulaBase.SMA(C, 22));
            ABOVE22.Name = "Above22";
            
            FormulaData ABOVE50 = (C > FormulaBase.SMA(C, 50));
            ABOVE50.Name = "Above50";
            
            FormulaData ABOVE200 = (C > FormulaBase.SMA(C, 200));
            ABOVE200.Name = "Above200";
            
            // All five conditions must be true on the same bar, so a crossing bar that closes at
            // or below any of the three averages is dropped.
            FormulaData EVENT = SLOWCOND & DAYSSLOW & ABOVE22 & ABOVE50 & ABOVE200;
            EVENT.Name = "Event";
            
            FormulaData[] arr = { EVENT };
            return (new FormulaPackage(arr));
        }     
        public override string LongName
        {
            get
            {
                return "Force 13 Postive Within 1 Bar Close Above 3 MAs";
            }
        }

        public override string Description
        {
            get
            {
                return "An JalveVel event is generated whenever the 13 period Force Index has turned positive within the last 1 bar and the security close price is above the 22, 50 and 200 day moving averages.";
            }
        }
    }
}
