/*
 * Draws ATR envelope bands around a smoothed price line on a chart. The centre is a 60-bar average
 * of typical price (high, low and close over three), taken from the previous bar. Bands above and
 * below sit at fixed multiples of a 60-bar average of the 10-bar ATR, and the strips between
 * neighbouring lines are shaded as filled regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK {
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PL_Dots_ATR_Bands : JalveVel.Edge.Scripting.FormulaBase {
        public HK_PL_Dots_ATR_Bands() {
        }
public
 override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
DataProvider = DP;
// REF with 1 shifts the average back one bar, so each bar's centre is the value computed at the
// prior bar.
FormulaData Base = REF(MA(((H+L+C)/3),60),1);
	Base.Name = "Base";
double multi = 1;
// With multi at 1 the ATR is unscaled; raising it widens every band in proportion.
FormulaData A = multi * ATR(10);
	A.Name = "A";
FormulaData TR_=MA(A,60);
	TR_.Name = "TR";
// Example: Base 100 and TR 2 give UB4 = 100 + 6.85 × 2 = 113.7; LB4 mirrors this at 86.3.
FormulaData UB4 = Base + (double)6.85*TR_;
	UB4.Name = "UB4";
	UB4.SetAttrs("colorViolet");
SETTEXTVISIBLE(false);
FormulaData UB3 = Base + (double)4.25*TR_;
	UB3.Name = "UB3";
	UB3.SetAttrs("ColorOrange");
SETTEXTVISIBLE(false);
FormulaData UB2 = Base + (double)2.618*TR_;
	UB2.Name = "UB2";
	UB2.SetAttrs("ColorViolet");
SETTEXTVISIBLE(false);
FormulaData UB1 = Base + (double)1.618*TR_;
	UB1.Name = "UB1";
	UB1.SetAttrs("ColorOrange");
SETTEXTVISIBLE(false);
FormulaData Cen = Base.Clone();
	Cen.Name = "Cen";
	Cen.SetAttrs("Width2,ColorBlue");
SETTEXTVISIBLE(false);
FormulaData LB1 = Base - (double)1.618*TR_;
	LB1.Name = "LB1";
	LB1.SetAttrs("ColorOrange");
SETTEXTVISIBLE(false);
FormulaData LB2 = Base - (double)2.618*TR_;
	LB2.Name = "LB2";
	LB2.SetAttrs("ColorViolet");
SETTEXTVISIBLE(false);
FormulaData LB3 = Base - (double)4.25*TR_;
	LB3.Name = "LB3";
	LB3.SetAttrs("ColorOrange");
SETTEXTVISIBLE(false);
FormulaData LB4 = Base - (double)6.85*TR_;
	LB4.Name = "LB4";
	LB4.SetAttrs("ColorViolet");
SETTEXTVISIBLE(false);
// Fills move outward from the centre one strip at a time, and the down fills reuse the up fills'
// brushes so the two sides match.
FormulaData PlotUp1 = FILLRGN(Cen,Cen,UB1);
	PlotUp1.Name = "PlotUp1";
	PlotUp1.SetAttrs("ExtendLR,Brush#1598FB98");
FormulaData PlotUp2 = FILLRGN(UB1,UB1,UB2);
	PlotUp2.Name = "PlotUp2";
	PlotUp2.SetAttrs("ExtendLR,Brush#20FA8072");
FormulaData PlotUp3 = FILLRGN(UB2,UB2,UB3);
	PlotUp3.Name = "PlotUp3";
	PlotUp3.SetAttrs("ExtendLR,Brush#15EEE8AA");
FormulaData PlotUp4 = FILLRGN(UB3,UB3,UB4);
	PlotUp4.Name = "PlotUp4";
	PlotUp4.SetAttrs("ExtendLR,Brush#2587CEFA");
FormulaData PlotDn1 = FILLRGN(Cen,Cen,LB1);
	PlotDn1.Name = "PlotDn1";
	PlotDn1.SetAttrs("ExtendLR,Brush#1598FB98");
FormulaData PlotDn2 = FILLRGN(LB1,LB1,LB2);
	PlotDn2.Name = "PlotDn2";
	PlotDn2.SetAttrs("ExtendLR,Brush#20FA8072");
FormulaData PlotDn3 = FILLRGN(LB2,LB2,LB3);
	PlotDn3.Name = "PlotDn3";
	PlotDn3.SetAttrs("ExtendLR,Brush#15EEE8AA");
FormulaData PlotDn4 = FILLRGN(LB3,LB3,LB4);
	PlotDn4.Name = "PlotDn4";
	PlotDn4.SetAttrs("ExtendLR,Brush#2587CEFA");
// The nine lines come first, then the eight fills.
return new FormulaPackage(new FormulaData[] {UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,PlotUp1,PlotUp2,PlotUp3,PlotUp4,PlotDn1,PlotDn2,PlotDn3,PlotDn4},"");
 }
	public override string LongName { get { return "Bands"; } }
	public override string Description { get { return ""; } }
    }
}
