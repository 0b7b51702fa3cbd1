/*
 * Defines a set of chart scans, each a class deriving from FormulaBase that overrides Run,
 * LongName and Description. Run stores the supplied data provider. It then builds per-bar series
 * from price fields, moving averages and named indicator formulas, and combines comparisons with &
 * and | into a condition series. That series is returned in a FormulaPackage. Several scans expose
 * tunable periods as public double fields registered with AddParam in their constructors, and
 * Breadth returns four flag series besides its event; the classes share no state with one another.
 */
namespace VALLATRO.Scan
{
/// <summary>
/// Flags bars where the 2-period force index dips below zero inside an uptrend. On the same bar,
/// the 13-period force index must be positive and the close above its 22-, 50- and 200-bar simple
/// averages.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class Force2N13PCAMA3 :  JalveVel.Edge.Scripting.FormulaBase
{
    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        // Set before any series is built, so that FML, C and SMA below work against this provider.
        DataProvider  = DP;
        // FML evaluates a named formula and selects its FI output by the bracketed name.
        JalveVel.Edge.Scripting.FormulaData F2 = FML("ForceIndex(2)[FI]" ); F2.Name = "F2";
        JalveVel.Edge.Scripting.FormulaData F13 = FML("ForceIndex(13)[FI]" ); F13.Name = "F13";
        JalveVel.Edge.Scripting.FormulaData FastCond = F2 < 0; FastCond.Name = "FastCond";
        JalveVel.Edge.Scripting.FormulaData SlowCond = F13 > 0; SlowCond.Name = "SlowCond";
        JalveVel.Edge.Scripting.FormulaData Above22 = C > SMA(C, 22); Above22.Name = "Above22";
        JalveVel.Edge.Scripting.FormulaData Above50 = C > SMA(C, 50); Above50.Name = "Above50";
        JalveVel.Edge.Scripting.FormulaData Above200 = C > SMA(C, 200); Above200.Name = "Above200";
        // The & operator joins the five conditions bar by bar, so one failing test suppresses the
        // event, such as a close of 99 against a 50-bar average of 100. Only Event goes into the
        // package, with an empty string as the second argument.
        JalveVel.Edge.Scripting.FormulaData Event=  FastCond & SlowCond & Above22 & Above50 & Above200; Event.Name = "Event";  return new  JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] { Event},"");
    }

    public override string LongName
    {
        get { return "Force 2 Negative, 13 positive close above 3 MAs";}
    }
    public override string Description
    {
        get { return "An JalveVel event is generated whenever the 2 period force index is negative while the 13 period Force index is positve and the security Close price is above its 22, 50 and 200 period moving averages";}
    }
}

/// <summary>
/// Extends the three-average dip scan with an alternative branch for bars where both force indexes
/// turn from below zero to above zero.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class Force2N13PCAMA3ORBCP :  JalveVel.Edge.Scripting.FormulaBase
{
    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        DataProvider  = DP;
        JalveVel.Edge.Scripting.FormulaData F2 = FML("ForceIndex(2)[FI]" ); F2.Name = "F2";
        JalveVel.Edge.Scripting.FormulaData F13 = FML("ForceIndex(13)[FI]" ); F13.Name = "F13";
        JalveVel.Edge.Scripting.FormulaData FastCond = F2 < 0; FastCond.Name = "FastCond";
        JalveVel.Edge.Scripting.FormulaData SlowCond = F13 > 0; SlowCond.Name = "SlowCond";
        JalveVel.Edge.Scripting.FormulaData Above22 = C > SMA(C, 22); Above22.Name = "Above22";
        JalveVel.Edge.Scripting.FormulaData Above50 = C > SMA(C, 50); Above50.Name = "Above50";
        JalveVel.Edge.Scripting.FormulaData Above200 = C > SMA(C, 200); Above200.Name = "Above200";
        // REF(F2, 1) is the previous bar's value, so the pair is true only on the turn. For
        // example, -5 then 3 passes, while 2 then 3 fails because the earlier bar was not
        // negative.
        JalveVel.Edge.Scripting.FormulaData FastCond1 = REF(F2, 1) < 0 & F2 > 0; FastCond1.Name = "FastCond1";
        JalveVel.Edge.Scripting.FormulaData SlowCond1 = REF(F13, 1) < 0 & F13 > 0; SlowCond1.Name = "SlowCond1";
        // Both turns must land on the same bar; if F13 turns one bar after F2, neither bar
        // satisfies Comb.
        JalveVel.Edge.Scripting.FormulaData Comb = FastCond1 & SlowCond1; Comb.Name = "Comb";
        // Branch one needs the 13-period force index positive, all three SMAs below the close, and
        // the 2-period negative. Branch two needs both force indexes crossing up on the same
        // bar, and it checks only the 22-period SMA.
        JalveVel.Edge.Scripting.FormulaData Event=  ((SlowCond & Above22 & Above50 & Above200 & FastCond) | (Comb & Above22)); Event.Name = "Event";  return new  JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] { Event},"");
    }

    public override string LongName
    {
        get { return "Force 2 Negative, 13 positive Close Above 3 MAs or Both Crossed Postive";}
    }
    public override string Description
    {
        get { return "An JalveVel event is generated whenever either:\na) The 2 period Force Index is negative, 13 period Force index positive, Close Price above 22, 50 and 200 SMA\nb) The 2 period and 13 period Force Index values have both crossed positive";}
    }
}

/// <summary>
/// Same dip test as the three-average scan, reduced to a single trend filter that uses a 22-bar
/// exponential average rather than a simple one.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class Force2N13PCAMA1 :  JalveVel.Edge.Scripting.FormulaBase
{
    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        DataProvider  = DP;
        JalveVel.Edge.Scripting.FormulaData F2 = FML("ForceIndex(2)[FI]" ); F2.Name = "F2";
        JalveVel.Edge.Scripting.FormulaData F13 = FML("ForceIndex(13)[FI]" ); F13.Name = "F13";
        JalveVel.Edge.Scripting.FormulaData FastCond = F2 < 0; FastCond.Name = "FastCond";
        JalveVel.Edge.Scripting.FormulaData SlowCond = F13 > 0; SlowCond.Name = "SlowCond";
        // EMA weights recent closes more heavily than SMA, so this filter reacts sooner to a trend
        // change than the SMA filters in the other scans.
        JalveVel.Edge.Scripting.FormulaData Above22 = C > EMA(C, 22); Above22.Name = "Above22";
        JalveVel.Edge.Scripting.FormulaData Event=  FastCond & SlowCond & Above22; Event.Name = "Event";  return new  JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] { Event},"");
    }

    public override string LongName
    {
        get { return "Force 2 Negative, 13 positive, close above 22 MA";}
    }
    public override string Description
    {
        // Returns an empty description.
        get { return "";}
    }
}

/// <summary>
/// Signals the 2-period force index turning positive while the 13-period index is already above
/// zero.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class Force2CP13P :  JalveVel.Edge.Scripting.FormulaBase
{
    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
{
    DataProvider  = DP;
    JalveVel.Edge.Scripting.FormulaData F2 = FML("ForceIndex(2)[FI]" ); F2.Name = "F2";
    JalveVel.Edge.Scripting.FormulaData F13 = FML("ForceIndex(13)[FI]" ); F13.Name = "F13";
    // The three tests are ANDed per bar. With F2 going from -1 to 4 and F13 at 10 the event fires;
    // with F13 at exactly 0 it does not, because the test is strictly greater.
    JalveVel.Edge.Scripting.FormulaData Event = F13 > 0 & REF(F2, 1 ) < 0 & F2 > 0; Event.Name = "Event";  return new  JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] { Event},"");
}

    public override string LongName
    {
        get { return "Force Index 2 Cross Positive, Force Index 13 Positive";}
    }
    public override string Description
    {
        get { return "An event is generated whenever the 13 period Force Index is positvie and the 2 period Force Index crosses from negative to positive";}
    }
}

/// <summary>
/// Buy scan built from the B and BW outputs of one WelvalioPctB formula, ANDing five conditions on
/// the same bar.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class WelvalioPctBBuy  :  JalveVel.Edge.Scripting.FormulaBase
{
	public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
        DataProvider  = DP;
        // Condition 1
        JalveVel.Edge.Scripting.FormulaData B = FML("WelvalioPctB()[B]" ); B.Name = "B";
        JalveVel.Edge.Scripting.FormulaData BW = FML("WelvalioPctB()[BW]"); BW.Name = "BW";
        // The close must be strictly above its 9-bar simple average.
        JalveVel.Edge.Scripting.FormulaData Cond1 = C > SMA(C, 9); Cond1.Name = "Cond1";
        //Condition2
        JalveVel.Edge.Scripting.FormulaData CulBBCount = COUNT ( CROSS(B, BW), 5 );
        JalveVel.Edge.Scripting.FormulaData Cond2 = CulBBCount > 0; Cond2.Name = "Cond2";
        // Condition3
        JalveVel.Edge.Scripting.FormulaData Cond31 = B > 0.01;
        JalveVel.Edge.Scripting.FormulaData Cond32 = B < 0.6;
        JalveVel.Edge.Scripting.FormulaData Cond3 = Cond31 & Cond32; Cond3.Name = "Cond3";
        // Condition4
        JalveVel.Edge.Scripting.FormulaData BChaneg = B - REF(B, 1);
        JalveVel.Edge.Scripting.FormulaData Cond4 = BChaneg > 0.08; Cond4.Name = "Cond4";
        // Condition5
        JalveVel.Edge.Scripting.FormulaData Cond5 = FML(DP, "HV(10,252)") <= 0.67; Cond5.Name = "Cond5";
        //Final Event
        JalveVel.Edge.Scripting.FormulaData Event = Cond1 & Cond2 & Cond3 & Cond4 & Cond5; Event.Name = "Event";

        // Only Event is returned; the named intermediate conditions are not part of the package.
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] 
        {Event
        }, "");

	}

    public override string LongName
    {
        get { return "Sam %B Buy";}
    }
    public override string Description
    {
        get { return "Part of Sam Ortega's %B system." +
        "This script implements the buy side signals. It can be dropped into a chart sub area and can also be dropped into the 'Entries and Exits' design area to produce signals for all symbols that are in the current snapshot.";}
    }
}

/// <summary>
/// Sell scan on the same B and BW series plus the 13-period force index. Either one long chain of
/// tests or either of two standalone tests can fire the event.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class WelvalioPctBSell : JalveVel.Edge.Scripting.FormulaBase
{
    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        DataProvider  = DP;
        // Condition 1
        JalveVel.Edge.Scripting.FormulaData B = FML("WelvalioPctB()[B]"); B.Name = "B";
        JalveVel.Edge.Scripting.FormulaData BW = FML("WelvalioPctB()[BW]"); BW.Name = "BW";
        JalveVel.Edge.Scripting.FormulaData FI = FML("ForceIndex(13)[FI]" ); FI.Name = "FI";
        // One-bar change in B used by Cond1. A drop from 0.50 to 0.35 gives -0.15, which meets the
        // -0.12 limit.
        JalveVel.Edge.Scripting.FormulaData B1 = B - REF(B, 1);
        JalveVel.Edge.Scripting.FormulaData Cond1 = B1 <= -0.12; Cond1.Name = "Cond1";
        //Condition2
        JalveVel.Edge.Scripting.FormulaData Cond2 = B <= 1.2; Cond2.Name = "Cond2";
        // Condition3
        JalveVel.Edge.Scripting.FormulaData Cond3 = FI <= 0; Cond3.Name = "Cond3";
        // Condition4
        JalveVel.Edge.Scripting.FormulaData Cond4 = C < O; Cond4.Name = "Cond4";
        // Condition5
        JalveVel.Edge.Scripting.FormulaData Cond5 = C < SMA(C, 9); Cond5.Name = "Cond5";
        // Condition6
        JalveVel.Edge.Scripting.FormulaData CrossCount = COUNT(CROSS(B, BW), 40);
        JalveVel.Edge.Scripting.FormulaData Cond6 = CrossCount == 0; Cond6.Name = "Cond6";
        // Condition7
        JalveVel.Edge.Scripting.FormulaData Cond7 = B < 0; Cond7.Name = "Cond7";
        // Condition8
        JalveVel.Edge.Scripting.FormulaData BC = B - REF(B, 1);
        // C# binds & tighter than |, so the Event line reads as (Cond1 & ... & Cond6) | Cond7 |
        // Cond8. B below zero, or a one-bar drop of 0.5, fires on its own even when the other six
        // conditions fail.
        JalveVel.Edge.Scripting.FormulaData Cond8 = BC <= -0.5; Cond8.Name = "Cond8";
        //Final Event
        JalveVel.Edge.Scripting.FormulaData Event = Cond1 & Cond2 & Cond3 & Cond4 & Cond5 & Cond6 | Cond7 | Cond8; Event.Name = "Event";

        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] 
        {Event
        }, "");
    }

    public override string LongName
    {
        get { return "Sam %B Sell"; }
    }
    public override string Description
    {
        get { return "Part of Sam Ortega's %B system." +
        "This script implements the sell side signals. It can be dropped into a chart sub area and can also be dropped into the 'Entries and Exits' design area to produce signals for all symbols that are in the current snapshot."; }
    }
}

/// <summary>
/// Buy scan that scores six indicator conditions and fires when at least four of them hold on a
/// bar.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class WC_Buy : JalveVel.Edge.Scripting.FormulaBase
{
	public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider. IDataProvider DP)
	{
        DataProvider = DP;
        // Condition 1
        JalveVel.Edge.Scripting.FormulaData BongoWGreen = FML(DP, "Bongo()[BongoUp]#WEEK1") > 0; BongoWGreen.Name = "BongoWGreen";
        JalveVel.Edge.Scripting.FormulaData BongoDGreen = FML(DP, "Bongo()[BongoUp]") > 0; BongoDGreen.Name = "BongoDGreen";
        JalveVel.Edge.Scripting.FormulaData F13Green = FML(DP, "ForceIndex(13)[FI]") > 0; F13Green.Name = "F13Green";
        JalveVel.Edge.Scripting.FormulaData F2Green = FML(DP, "ForceIndex(2)[FI]") > 0; F2Green.Name = "F2Green";
        // PctB is kept as a series because both PctBGreen and BWGreen compare against it.
        JalveVel.Edge.Scripting.FormulaData  PctB= FML(DP, "PercentB(20,2)[B]"); PctB.Name="PctB";
        JalveVel.Edge.Scripting.FormulaData PctBGreen = PctB > 0.7; PctBGreen.Name = "PctBGreen";
        JalveVel.Edge.Scripting.FormulaData BW = FML(DP, "BandWidth(20,2)[BandWidth]"); BW.Name = "BW";
        // BWGreen compares PctB with the bandwidth value instead of a fixed level. For example,
        // PctB 0.8 against bandwidth 0.1 passes.
        JalveVel.Edge.Scripting.FormulaData BWGreen = PctB > BW; BWGreen.Name = "BWGreen";
        // The six conditions are added as numbers, so if each true condition counts one, the sum
        // is how many hold. For example, both Bongo tests, F13Green and PctBGreen true, with
        // F2Green and BWGreen false, gives 4.
        JalveVel.Edge.Scripting.FormulaData CondSum = BongoWGreen + BongoDGreen + F13Green + F2Green + PctBGreen + BWGreen; CondSum.Name = "CondSum";
        // Four or more fires the event: a sum of 4 passes, 3 does not.
        JalveVel.Edge.Scripting.FormulaData Event = CondSum >= 4; Event.Name = "event";
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] 
        {Event
        }, "");
	}

    public override string LongName
    {
        get { return "Sam's WC chart scan - buy";}
    }
    public override string Description
    {
        get { return "Based on Sam Ortega's 'WC' chart, this scan generates an event whenever 4 or more of the indicators are 'green'.";}
    }
}

/// <summary>
/// Sell counterpart of the WC buy scan, using the same six-condition scoring and firing when fewer
/// than four hold.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class WC_Sell :  JalveVel.Edge.Scripting.FormulaBase
{
    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        DataProvider = DP;
        // Condition 1
        JalveVel.Edge.Scripting.FormulaData BongoWGreen= FML(DP, "Bongo[BongoUp]#WEEK1") > 0; BongoWGreen.Name = "BongoWGreen";
        JalveVel.Edge.Scripting.FormulaData BongoDGreen= FML(DP, "Bongo[BongoUp]") > 0; BongoDGreen.Name = "BongoDGreen";
        JalveVel.Edge.Scripting.FormulaData F13Green= FML(DP, "ForceIndex(13)[FI]") > 0; F13Green.Name = "F13Green";
        JalveVel.Edge.Scripting.FormulaData F2Green= FML(DP, "ForceIndex(2)[FI]") > 0; F2Green.Name = "F2Green";
        JalveVel.Edge.Scripting.FormulaData  PctB= FML(DP, "PercentB(20,2)[B]"); PctB.Name="PctB";
        JalveVel.Edge.Scripting.FormulaData PctBGreen= PctB > 0.7; PctBGreen.Name = "PctBGreen";
        JalveVel.Edge.Scripting.FormulaData BW = FML(DP, "BandWidth(20,2)[BandWidth]"); BW.Name="BW";
        JalveVel.Edge.Scripting.FormulaData BWGreen= PctB > BW; BWGreen.Name = "BWGreen";
        JalveVel.Edge.Scripting.FormulaData CondSum= BongoWGreen + BongoDGreen + F13Green + F2Green + PctBGreen + BWGreen; CondSum.Name = "CondSum";
        // Strictly less than 4: a sum of 3 fires, 4 does not.
        JalveVel.Edge.Scripting.FormulaData Event = CondSum < 4; Event.Name = "event";
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] { Event },"");
    }

    public override string LongName
    {
        get { return "Sam's WC chart scan - sell";}
    }
    public override string Description
    {
        get { return "Based on Sam Ortega's 'WC' chart, this scan generates an event whenever fewer than 4 of the indicators are 'green'.";}
    }
}     

/// <summary>
/// Emits per-bar flags for new highs, new lows, advancing and declining closes, plus an event
/// series of constant value.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class Breadth : JalveVel.Edge.Scripting.FormulaBase
{
    /// <summary>
    /// Lookback in bars for the highest and lowest closes, registered as a parameter in the
    /// constructor.
    /// </summary>
    public double N;

    public Breadth()
    {
	    // Registers N as a double, with default "252" and bounds "1" and "10000" as the string
	    // arguments give.
	    AddParam("N",  "252" , "1", "10000","",JalveVel.Edge.Scripting.FormulaParamType.Double);
    }

    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        DataProvider = DP;
        // HHV and LLV take the highest and lowest close over the last N bars, including the
        // current bar.
        JalveVel.Edge.Scripting.FormulaData Max = HHV(C, N); Max.Name = "Max";
        JalveVel.Edge.Scripting.FormulaData Min = LLV(C, N); Min.Name = "Min";
        // The previous bar's extreme is used because the current window already contains today's
        // close, so C > Max could never hold. With a prior 252-bar high of 50 and a close of 51,
        // NH is true.
        JalveVel.Edge.Scripting.FormulaData NH = C > REF(Max, 1); NH.Name = "NH";
        JalveVel.Edge.Scripting.FormulaData NL = C < REF(Min, 1); NL.Name = "NL";
        // Previous close, shared by ADV and DEC; an unchanged close sets neither flag.
        JalveVel.Edge.Scripting.FormulaData LC = REF(C, 1); LC.Name = "LC";
        JalveVel.Edge.Scripting.FormulaData ADV = C > LC; ADV.Name = "ADV";
        JalveVel.Edge.Scripting.FormulaData DEC = C < LC; DEC.Name = "DEC";
        // SERIES(1) yields a constant series, so the event value is 1 on every bar.
        JalveVel.Edge.Scripting.FormulaData Event = SERIES(1); Event.Name = "event";
        // The four flags are packaged ahead of Event, in the order NH, NL, ADV, DEC.
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] 
        { 
            NH,NL,ADV,DEC
            ,Event
        }, "");
    }    
    public override string LongName
    {
	    get { return "Breadth";}
    }
    public override string Description
    {
	    get { return "Indicates New High, New Low, Advancing and Declining. Used in breadth calculations of EdgeXcel reports.";}
    }
}

/// <summary>
/// Ichimoku scan that fires when leading span A crosses span B, while the close and the
/// Tenkan/Kijun relation confirm on the same bar.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class ICHIMOKU_A : JalveVel.Edge.Scripting.FormulaBase
{
    /// <summary>
    /// Registered in the constructor as doubles, defaulting to 9 and 26 with bounds 1 and 1000.
    /// </summary>
    public double TENKANPERIOD;
    public double KIJUNPERIOD;

    public ICHIMOKU_A()
    {    
	    AddParam("TENKANPERIOD",  "9" , "1", "1000","",JalveVel.Edge.Scripting.FormulaParamType.Double);
	    AddParam("KIJUNPERIOD",  "26" , "1", "1000","",JalveVel.Edge.Scripting.FormulaParamType.Double);
    }

    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        DataProvider = DP;
        // Midpoint of the period's highest high and lowest low; highs topping at 110 and lows at
        // 100 give 105.
        JalveVel.Edge.Scripting.FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan";
        JalveVel.Edge.Scripting.FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun";
        // REF with KIJUNPERIOD shifts the Tenkan/Kijun average by 26 bars by default, so each
        // bar's SenkouA is the value computed 26 bars earlier.
        JalveVel.Edge.Scripting.FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA";
        // Span B uses a window of twice KIJUNPERIOD, 52 bars by default, and then the same shift.
        JalveVel.Edge.Scripting.FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB";
        // Cond1 comes from CROSS, so Event can fire only on a crossing bar, and only where Cond2
        // and Cond3 also hold.
        JalveVel.Edge.Scripting.FormulaData Cond1 = CROSS(SenkouA, SenkouB); Cond1.Name = "Cond1";
        JalveVel.Edge.Scripting.FormulaData Cond2 = C > SenkouA; Cond2.Name = "Cond2";
        JalveVel.Edge.Scripting.FormulaData Cond3 = Tenkan > Kijun; Cond3.Name = "Cond3";
        JalveVel.Edge.Scripting.FormulaData Event =  Cond1 & Cond2 & Cond3; Event.Name = "Event";
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] 
        { 
            Event
        }, "");
    }
    public override string LongName
    {
        get { return "Senkou A cross Above SenkouB";}
    }
    public override string Description
    {
	    get { return "Generates and JalveVel event whenever the Ichimoku indicator has the following conditions:\nSenkouA crosses above Senkou B\nAND Close > SenkouA\nAND Tenkan > Kijun";}
    }
}

/// <summary>
/// Returns the ISUP series unchanged as the event.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class UP :  JalveVel.Edge.Scripting.FormulaBase
{
	public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
        DataProvider = DP;
        
        JalveVel.Edge.Scripting.FormulaData Event =  ISUP  ; Event.Name = "Event";
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] 
        {Event
        }, "");
	}
    public override string LongName
    {
        get { return "Up Close";}
    }
    public override string Description
    {
        get { return "Event is generated whenever the close price is greater than the open price";}
    }
}

/// <summary>
/// Returns the ISDOWN series unchanged as the event.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class DOWN :  JalveVel.Edge.Scripting.FormulaBase
{
	public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
        DataProvider = DP;        
        JalveVel.Edge.Scripting.FormulaData Event =  ISDOWN   ; Event.Name = "Event";
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] 
        {Event
        }, "");
	}
    public override string LongName
    {
        get { return "Down Close";}
    }
    public override string Description
    {
        get { return "Event is generated whenever the close price is lower than the open price";}
    }
}

/// <summary>
/// Moving-average crossover scan with both periods exposed as parameters.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class MAU :  JalveVel.Edge.Scripting.FormulaBase
{
    /// <summary>
    /// Read by Run as the two MA periods; the constructor registers them as FastPeriod and
    /// SlowPeriod, with defaults 22 and 50.
    /// </summary>
    public double FASTPERIOD;
    public double SLOWPERIOD;

    public MAU()
    {
	    AddParam("FastPeriod",  "22" , "1", "1000","",JalveVel.Edge.Scripting.FormulaParamType.Double);
	    AddParam("SlowPeriod",  "50" , "1", "1000","",JalveVel.Edge.Scripting.FormulaParamType.Double);
    }

    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        DataProvider = DP;
        // CROSS receives the fast average first and the slow second; MA is used here rather than
        // the explicit SMA or EMA of other scans.
        JalveVel.Edge.Scripting.FormulaData Event =  CROSS( MA(C, FASTPERIOD), MA(C, SLOWPERIOD))  ; Event.Name = "Event";
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] 
        {
            Event
        }, "");
    }
    public override string LongName
    {
	    get { return "Moving Average Cross Up";}
    }
    public override string Description
    {
	    get { return "An event is generated whenever the fast moving average crosses up through the slow moving average.";}
    }
}

/// <summary>
/// Crossover scan using the same two parameters as the cross-up scan.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class MAD:  JalveVel.Edge.Scripting.FormulaBase
{
    public double FASTPERIOD;
    public double SLOWPERIOD;

    public MAD()
    {
	    AddParam("FastPeriod",  "22" , "1", "1000","",JalveVel.Edge.Scripting.FormulaParamType.Double);
	    AddParam("SlowPeriod",  "50" , "1", "1000","",JalveVel.Edge.Scripting.FormulaParamType.Double);
    }

    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        DataProvider = DP;
        // Same call as the cross-up scan with the arguments swapped, so the slow average is passed
        // first.
        JalveVel.Edge.Scripting.FormulaData Event =  CROSS( MA(C, SLOWPERIOD), MA(C, FASTPERIOD))  ; Event.Name = "Event";
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] 
        { 
            Event
        }, "");
    }    
    public override string LongName
    {
	    get { return "Moving Average Cross Down";}
    }
    public override string Description
    {
	    get { return "An event is generated whenever the fast moving average crosses down through the slow moving average.";}
    }
}     

/// <summary>
/// MACD crossover scan with configurable fast, slow and signal periods.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class MACDU1:  JalveVel.Edge.Scripting.FormulaBase
{
    /// <summary>
    /// Fast and slow EMA periods and signal smoothing M, defaulting to 12, 26 and 9 with bounds 1
    /// and 100.
    /// </summary>
    public double FASTPERIOD;
    public double SLOWPERIOD;
    public double M;

    public MACDU1()
    {
	    AddParam("FastPeriod",  "12" , "1", "100","",JalveVel.Edge.Scripting.FormulaParamType.Double);
	    AddParam("SlowPeriod",  "26" , "1", "100","",JalveVel.Edge.Scripting.FormulaParamType.Double);
	    AddParam("M",  "9" , "1", "100","",JalveVel.Edge.Scripting.FormulaParamType.Double);
    }

    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        DataProvider = DP;
        // Fast EMA minus slow EMA of the close, named MACD. With EMA12 at 101.5 and EMA26 at 100.0
        // it is 1.5.
        JalveVel.Edge.Scripting.FormulaData DIF = EMA(CLOSE,FASTPERIOD) - EMA(CLOSE,SLOWPERIOD); DIF.Name = "MACD";
        // Signal line: an M-bar EMA of DIF, named SIG.
        JalveVel.Edge.Scripting.FormulaData DEM = EMA(DIF,M); DEM.Name = "SIG";        
        // CROSS is given the MACD line first and the signal line second.
        JalveVel.Edge.Scripting.FormulaData Event = CROSS(DIF,DEM); Event.Name = "Event";        
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] 
            { Event
        }, "");
    }    
    public override string LongName
    {
	    get { return "Bullish MACD Cross 1 bar min";}
    }
    public override string Description
    {
	    get { return "JalveVel Event is generated whenever the MACD line crosses the signal line from below."+
        " The MACD line must have been below the signal line for at least one bar prior.";}
    }
}      

/// <summary>
/// Counterpart of the bullish MACD scan with the same three parameters and defaults.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("Indicator Scans")]
public class MACDD1:  JalveVel.Edge.Scripting.FormulaBase
{
    public double FASTPERIOD;
    public double SLOWPERIOD;
    public double M;

    public MACDD1()
    {    
	    AddParam("FastPeriod",  "12" , "1", "100","",JalveVel.Edge.Scripting.FormulaParamType.Double);
	    AddParam("SlowPeriod",  "26" , "1", "100","",JalveVel.Edge.Scripting.FormulaParamType.Double);
	    AddParam("M",  "9" , "1", "100","",JalveVel.Edge.Scripting.FormulaParamType.Double);
    }

    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        DataProvider = DP;        
        JalveVel.Edge.Scripting.FormulaData DIF= EMA(CLOSE,FASTPERIOD) - EMA(CLOSE,SLOWPERIOD); DIF.Name = "MACD";
        JalveVel.Edge.Scripting.FormulaData DEM= EMA(DIF,M); DEM.Name = "SIG";        
        // Same series as the bullish scan, with the CROSS arguments reversed so the signal line
        // comes first.
        JalveVel.Edge.Scripting.FormulaData Event=CROSS(DEM,DIF); Event.Name = "Event";        
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData [] 
        { Event
        }, "");
    }    
    public override string LongName
    {
	    get { return "Bearish MACD Cross 1 bar min";}
    }
    public override string Description
    {
	    get { return "JalveVel Event is generated whenever the MACD line crosses the signal line from above."+
        " The MACD line must have been above the signal line for at least one bar prior.";}
    }
}     
}
