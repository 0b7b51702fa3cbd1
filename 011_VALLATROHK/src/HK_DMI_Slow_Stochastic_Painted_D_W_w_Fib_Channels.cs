/*
 * Builds a DMI-based stochastic oscillator at two lookbacks and shades it for display. PDM minus
 * MDM over LB bars gives A. A is rescaled against its own LB-bar range into K, then smoothed twice
 * by MA into D and DS. The same chain over WLB bars gives WD and WDS. Fills shade the bars where
 * each smoothed pair cross or sit beyond 80 or 20, and Fibonacci-style bands are cut from the
 * PER-bar range of D taken one bar back. Run does all the work and hands back the plotted series
 * in one FormulaPackage.
 */
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Timers;
using System.Xml.XPath;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_DMI_Slow_Stochastic_Painted_D_W_w_Fib_Channels:FormulaBase
    {
        /// <summary>
        /// In Run, LB is the lookback of the short chain (both the DMI and the K scaling) and WLB
        /// that of the long chain. N1 and N2 are the two MA lengths, applied in both chains, and
        /// PER is the window of the Fibonacci bands on D.
        /// </summary>
        public double LB;
        public double N1;
        public double N2;
        public double PER;
        public double WLB;
        public HK_DMI_Slow_Stochastic_Painted_D_W_w_Fib_Channels():base()
        {
            this.AddParam("LB","10","0","100","",FormulaParamType.Int);
            this.AddParam("N1","3","0","100","",FormulaParamType.Int);
            this.AddParam("N2","3","0","100","",FormulaParamType.Int);
            this.AddParam("per","50","0","500","",FormulaParamType.Int);
            this.AddParam("WLB","50","0","500","",FormulaParamType.Int);
        }
        public override FormulaPackage Run(IDataProvider DP) 
        { 
            DataProvider = DP;
            FormulaData A1; A1=PDM(HIGH ,LOW ,LB); A1.Name="A1"; A1.SetAttrs("Width2,ColorBlue");
            FormulaData A2; A2=MDM(HIGH ,LOW  ,LB) ; A2.Name="A2"; A2.SetAttrs("Width2,ColorRed");
            FormulaData A; A=A1-A2 ;A.Name="A";
            // K places A between the lowest and highest A of the last LB bars on a 0 to 100 scale.
            // For example, A of 5 with LLV -5 and HHV 15 gives (5+5)/20*100 = 50. A window where A
            // never changes makes the denominator zero.
            FormulaData K; K=(A-LLV(A,LB) )/(HHV(A,LB)-LLV(A,LB))*100; K.Name="K"; K.SetAttrs("Width2,ColorBlue");
            FormulaData D; D=MA(K,N1) ;D.Name="D";D.SetAttrs("Width2,ColorGreen");
            // DS smooths D a second time with N2, so it trails D. The crossings of D and DS decide
            // which of the blue and red fills below is drawn.
            FormulaData DS; DS= MA(D,N2); DS.Name="DS"; DS.SetAttrs("Width2,ColorBlack");
            // The long chain repeats A, K, D and DS over WLB bars instead of LB, keeping the same
            // N1 and N2.
            FormulaData WA1; WA1 =PDM(HIGH ,LOW  ,WLB) ; WA1.Name="WA1"; WA1.SetAttrs("Width2,ColorBlue");
            FormulaData WA2; WA2 =MDM(HIGH ,LOW  ,WLB) ; WA2.Name="WA2"; WA2.SetAttrs("Width2,ColorRed");
            FormulaData WA; WA =WA1-WA2 ;WA.Name="WA";
            FormulaData WK; WK =(WA-LLV(WA,WLB) )/(HHV(WA,WLB) -LLV(WA,WLB) )*100 ; WK.Name="WK"; WK.SetAttrs("Width2,ColorBlue");
            FormulaData WD; WD =MA(WK,N1) ; WD.Name="WD"; WD.SetAttrs("Width2,ColorBlue");
            FormulaData WDS; WDS =MA(WD,N2) ; WDS.Name="WDS"; WDS.SetAttrs("Width2,ColorRed");
            FormulaData EightyLine; EightyLine =80; EightyLine.Name="EightyLine"; EightyLine.SetAttrs("Width2,ColorRed");
            FormulaData FiftyLine; FiftyLine =50; FiftyLine.Name="FiftyLine"; FiftyLine.SetAttrs("ColorBlack");
            FormulaData twentyLine; twentyLine =20; twentyLine.Name="twentyLine"; twentyLine.SetAttrs("Width2,ColorGreen");
            this.SETHLINE(new double[] {20,50,80} );
            // This fill is drawn where D is above DS, and the next one where D is below DS. On
            // bars where the two are equal, neither is drawn.
            FormulaData bgatac; bgatac =FILLRGN(D>DS,D,DS); bgatac.SetAttrs("Brush#400000FF");
            FormulaData rlbtbc; rlbtbc =FILLRGN(D<DS,D,DS); rlbtbc.SetAttrs("Brush#40FF0000");
            // Drawn only when both D and DS are above 80, because their minimum exceeds it. The
            // fill spans from that minimum down to 80. The next line mirrors this, using their
            // maximum below 20.
            FormulaData ordg; ordg =FILLRGN(MIN(new FormulaData[]{D,DS})>80,MIN(new FormulaData[]{D,DS}),80); ordg.SetAttrs("Brush#55FFA500");
            FormulaData rorr; rorr =FILLRGN(MAX(new FormulaData[]{D,DS})<20,MAX(new FormulaData[]{D,DS}),20); rorr.SetAttrs("Brush#7500FF00");
            // The same four fills are repeated for WD and WDS. The two cross fills use more opaque
            // brushes than the short-chain pair.
            FormulaData WbgatcWc; WbgatcWc =FILLRGN(WD>WDS,WD,WDS); WbgatcWc.SetAttrs("Brush#850000FF");
            FormulaData WrlbtcWc; WrlbtcWc =FILLRGN(WD<WDS,WD,WDS); WrlbtcWc.SetAttrs("Brush#85FF0000");
            FormulaData WorgWc; WorgWc =FILLRGN(MIN(new FormulaData[]{WD,WDS})>80,MIN(new FormulaData[]{WD,WDS}),80); WorgWc.SetAttrs("Brush#55FFA500");
            FormulaData WrorWc; WrorWc =FILLRGN(MAX(new FormulaData[]{WD,WDS})<20,MAX(new FormulaData[]{WD,WDS}),20); WrorWc.SetAttrs("Brush#7500FF00");
            // hl and ll are the highest and lowest D over PER bars, read one bar back through REF,
            // so the current D is not part of its own channel.
            FormulaData hl; hl =HHV(REF(D,1),PER) ; hl.Name="hl"; hl.SetAttrs("Width2,ColorBlue");
            FormulaData ll; ll =LLV(REF(D,1),PER) ; ll.Name="ll"; ll.SetAttrs("Width2,ColorBlue");
            FormulaData dist; dist =hl-ll ; dist.Name="dist";
            // Each level is measured down from hl. With hl 90 and ll 10, dist is 80, giving hf
            // 71.12, cfh 59.44, Mid 50, cfl 40.56 and lf 28.88. So lf sits as far above ll as hf
            // sits below hl.
            FormulaData hf; hf =hl-dist*0.236 ; hf.Name="hf";
            FormulaData cfh; cfh =hl-dist*0.382 ; cfh.Name="cfh";
            FormulaData Mid; Mid =hl-dist*0.5 ; Mid.Name="Mid"; Mid.SetAttrs("Crossdot,ColorBlack");
            FormulaData cfl; cfl =hl-dist*0.618 ; cfl.Name="cfl";
            FormulaData lf; lf =hl-dist*0.764 ; lf.Name="lf";
            // A constant condition of 1 shades each band on every bar: hl to hf, cfh to cfl around
            // Mid, and ll to lf. The two outer bands share one brush.
            FormulaData lrxl; lrxl =FILLRGN(1,hl,hf); lrxl.SetAttrs("ExtendLR,Brush#30FFA500");
            FormulaData mpg2; mpg2 =FILLRGN(1,cfh,cfl); mpg2.SetAttrs("ExtendLR,Brush#60B0C4DE");
            FormulaData lrrr2; lrrr2 =FILLRGN(1,ll,lf) ; lrrr2.SetAttrs("ExtendLR,Brush#30FFA500");
            // Only these series are returned. A, K, WA, WK, dist, hf, cfh, cfl and lf are
            // intermediates and reach the chart only through the fills built from them.
            FormulaPackage pkg = new FormulaPackage(new FormulaData[]
                        {A1,A2,D,DS,WA1,WA2,WD,WDS,EightyLine,FiftyLine,twentyLine,bgatac,rlbtbc,ordg,rorr,WbgatcWc,WrlbtcWc,WorgWc,WrorWc
                                ,hl,ll,Mid,lrxl,mpg2,lrrr2});

            return(pkg);
            
        } //end run()


        public override string LongName
        {
            get { return("Osc"); }
        }
        public override string Description
        {
            get { return(""); }
        }
    }//end class
}//end namespace
