/*
 * Computes the Bongo indicator in its own sub-pane. On each bar, three RSI periods and a 9-bar
 * moving average of the close decide whether an up or a down condition holds. EXTENDSIGNAL then
 * turns those one-bar conditions into held states. The held series are returned under the names
 * BongoUp and BongoDn, and BongoWeeklyDaily reads them by those names through FML, so renaming
 * them breaks that indicator.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Woodward and Brown")]
    [PanePlacement(Overlay = false)]
    public class Bongo : FormulaBase
    {	    
	    public Bongo() : base()
	    {
	    }
	
	    public override FormulaPackage Run(IDataProvider DP)
	    {
	        DataProvider = DP;
	        PANE("SUB");
	        FormulaData RSI8 = RSI(C,8); RSI8.Name = "RSI8";
	        FormulaData RSI14 = RSI(C,14); RSI14.Name = "RSI14";
	        FormulaData RSI19 = RSI(C,19); RSI19.Name = "RSI19";
	        FormulaData MA9 = MA(C,9); MA9.Name = "MA9";
	        // Up is 1 only when the RSIs are strictly stacked 8 over 14 over 19 and the close is
	        // strictly above MA9. A tie in any comparison gives 0, so a bar can have both Up and
	        // Dn at 0.
	        FormulaData Up = IF((RSI8>RSI14 & RSI14>RSI19 & C>MA9),1, 0); Up.Name = "Up";
	        FormulaData Dn = IF((RSI8<RSI14 & RSI14<RSI19 & C<MA9),1, 0); Dn.Name = "Dn";
	        // BongoUp passes Up first and Dn second, and BongoDn swaps them. That argument order
	        // is what makes the two series mirror each other.
	        FormulaData BongoUp = EXTENDSIGNAL(Up,Dn); BongoUp.Name = "BongoUp"; BongoUp.SetAttrs(@"stickline");
	        FormulaData BongoDn = EXTENDSIGNAL(Dn,Up); BongoDn.Name = "BongoDn"; BongoDn.SetAttrs(@"stickline");
	        SETTEXTVISIBLE(BongoUp ,false);
	        SETTEXTVISIBLE(BongoDn ,false);
	        FormulaData PlotUp = FILLRGN(BongoUp,0,1); PlotUp.Name = "PlotUp"; PlotUp.SetAttrs(@"ExtendLR,Brush#FF00FF00");
	        FormulaData PlotDn = FILLRGN(BongoDn,0,1); PlotDn.Name = "PlotDn"; PlotDn.SetAttrs(@"ExtendLR,Brush#FFFF0000");
	        return new FormulaPackage(new FormulaData[]
                    {
                        BongoUp,
                        BongoDn,
                        PlotUp,
                        PlotDn
                    },"");
	    }
	
	    public override String LongName {get{ return "Bongo Indicator"; }}
	    public override String Description {get{ return @"The Bongo indicator was designed by a group of traders at an PELRATRA seminar.
The Bongo turns green when the Wilder's RSI 8, 14, and 19 are streaming (8 over 14 over 19) and the close price is above the 9 period moving average. The bongo stays green until a down signal is detected (RSI's streaming 8 below 14 below 19) and the close price is below the 9 period MA at which point it turns red and stays that way until another up signal is detected.";}}
    }
}
