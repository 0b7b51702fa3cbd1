/*
 * Runs a slow stochastic over an OBV series fetched by FML, once over the LB-bar range and once
 * over the longer WLB range, each smoothed over N1 and then N2 bars. Fills compare each smoothed
 * pair and mark bars where both lines are above 80 or both are below 20, with fixed lines at 20,
 * 50 and 80. It also takes the PER-bar high and low of the short D line and shades bands at fixed
 * fractions of that range.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_OBV_Slow_Stochastic_Painted_D_W_w_Fib_Channels : FormulaBase
    {
		public double BASE ;
		public double LB ;
		public double N1 ;
		public double N2 ;
		public double PER ;
		public double WLB ;

        public HK_OBV_Slow_Stochastic_Painted_D_W_w_Fib_Channels()
        {
            AddParam("Base", "21", "0", "200", "", FormulaParamType.Integer);
            AddParam("LB", "10", "0", "100", "", FormulaParamType.Integer);
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
            AddParam("N2", "3", "0", "100", "", FormulaParamType.Integer);
            AddParam("Per", "50", "0", "500", "", FormulaParamType.Integer);
            AddParam("WLB", "50", "0", "500", "", FormulaParamType.Integer);
        }
 
        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }
 
        public override string Description
        {
            get
            {
                return "";
            }
        }
 
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

			FormulaData A=FML(DP, "OBV(Base)[OBV]") ;  A.Name="A" ;
			// K places A within its LB-bar low-to-high range on a 0 to 100 scale; A = 50 with a
			// low of 40 and a high of 60 gives K = 50. WK repeats this over WLB bars.
			FormulaData K=(A-LLV(A, LB))/(HHV(A, LB)-LLV(A, LB))*100 ;  K.Name="K" ;  K.SetAttrs("Width2,ColorBlue") ;
			FormulaData D=MA(K, N1) ;  D.Name="D" ;  D.SetAttrs("Width2,ColorGreen") ;
			FormulaData DS=MA(D, N2) ;  DS.Name="DS" ;  DS.SetAttrs("Width2,ColorBlack") ;
			FormulaData WK=(A-LLV(A, WLB))/(HHV(A, WLB)-LLV(A, WLB))*100 ;  WK.Name="WK" ;  WK.SetAttrs("Width2,ColorBlue") ;
			FormulaData WD=MA(WK, N1) ;  WD.Name="WD" ;  WD.SetAttrs("Width2,ColorBlue") ;
			FormulaData WDS=MA(WD, N2) ;  WDS.Name="WDS" ;  WDS.SetAttrs("Width2,ColorRed") ;
			FormulaData EightyLine=80 ;  EightyLine.Name="EightyLine" ;  EightyLine.SetAttrs("Width2,ColorRed") ;
			FormulaData FiftyLine=50 ;  FiftyLine.Name="FiftyLine" ;  FiftyLine.SetAttrs("ColorBlack") ;
			FormulaData twentyLine=20 ;  twentyLine.Name="twentyLine" ;  twentyLine.SetAttrs("Width2,ColorGreen") ;
			SETHLINE(20, 50, 80) ;
			FormulaData PaintBlue=FILLRGN(D>DS, D, DS) ;  PaintBlue.SetAttrs("Brush#400000FF") ;
			FormulaData PaintRed=FILLRGN(D<DS, D, DS) ;  PaintRed.SetAttrs("Brush#40FF0000") ;
			// MIN(D, DS) above 80 means both lines are above 80, and MAX(D, DS) below 20 means
			// both are below 20.
			FormulaData Orange=FILLRGN(MIN(D, DS)>80, MIN(D, DS), 80) ;  Orange.SetAttrs("Brush#55FFA500") ;
			FormulaData Green=FILLRGN(MAX(D, DS)<20, MAX(D, DS), 20) ;  Green.SetAttrs("Brush#7500FF00") ;
			FormulaData WPaintBlue=FILLRGN(WD>WDS, WD, WDS) ;  WPaintBlue.SetAttrs("Brush#850000FF") ;
			FormulaData WPaintRed=FILLRGN(WD<WDS, WD, WDS) ;  WPaintRed.SetAttrs("Brush#85FF0000") ;
			FormulaData WOrange=FILLRGN(MIN(WD, WDS)>80, MIN(WD, WDS), 80) ;  WOrange.SetAttrs("Brush#55FFA500") ;
			FormulaData WGreen=FILLRGN(MAX(WD, WDS)<20, MAX(WD, WDS), 20) ;  WGreen.SetAttrs("Brush#7500FF00") ;
			// REF(D, 1) shifts D back one bar, so hl and ll cover the PER bars before the current
			// one and exclude the current bar's own D value.
			FormulaData hl=HHV(REF(D, 1), PER) ;  hl.Name="hl" ;  hl.SetAttrs("Width2,ColorBlue") ;
			FormulaData ll=LLV(REF(D, 1), PER) ;  ll.Name="ll" ;  ll.SetAttrs("Width2,ColorBlue") ;
			FormulaData dist=hl-ll ;  dist.Name="dist" ;
			// Levels are measured down from hl as fractions of the range. With hl = 80 and ll =
			// 20, dist is 60, giving hf 65.84, cfh 57.08, Mid 50, cfl 42.92 and lf 34.16.
			FormulaData hf=hl-dist*0.236 ;  hf.Name="hf" ;
			FormulaData cfh=hl-dist*0.382 ;  cfh.Name="cfh" ;
			FormulaData Mid=hl-dist*0.5 ;  Mid.Name="Mid" ;  Mid.SetAttrs("Crossdot,ColorBlack") ;
			FormulaData cfl=hl-dist*0.618 ;  cfl.Name="cfl" ;
			FormulaData lf=hl-dist*0.764 ;  lf.Name="lf" ;
			// A constant condition of 1 fills on every bar. The top band runs from hl to hf, the
			// middle from cfh to cfl, and the bottom from ll to lf, which is the same 0.236 share
			// of the range measured up from ll.
			FormulaData brush_lightyellow=FILLRGN(1, hl, hf) ;  brush_lightyellow.SetAttrs("ExtendLR,Brush#30FFA500") ;
			FormulaData cnc_shallowskyblue=FILLRGN(1, cfh, cfl) ;  cnc_shallowskyblue.SetAttrs("ExtendLR,Brush#60B0C4DE") ;
			FormulaData brush_LightYellow2=FILLRGN(1, ll, lf) ;  brush_LightYellow2.SetAttrs("ExtendLR,Brush#30FFA500") ;

            return new FormulaPackage(new FormulaData[]{D, DS, WD, WDS, EightyLine, FiftyLine, twentyLine, PaintBlue, PaintRed, Orange, Green, WPaintBlue, WPaintRed, WOrange, WGreen, hl, ll, Mid, brush_lightyellow, cnc_shallowskyblue, brush_LightYellow2}, "");
        }
    }
}
