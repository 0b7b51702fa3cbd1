/*
 * Derives a long/short signal from two smoothed Aroon oscillator series, and enters only when
 * price stays clear of a volatility band for two bars. Run assigns DP to DataProvider before
 * computing anything. Each later series is then built from earlier ones, so the statements depend
 * on their order. Only the signals and three shaded regions are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dual_Aroon_Osc_System_w_DevStop_5 : FormulaBase
    {
        public HK_Dual_Aroon_Osc_System_w_DevStop_5()
            : base()
        { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Three passes of a 2-bar MA smooth the 10-period oscillator. A2 does the same for the
            // 20-period one, and comparing the two sets the direction.
            FormulaData A1 = MA(MA(MA(FML(DP, "AroonOsc(10)[Oscillator]"),2),2),2); A1.Name= "A1" ;
            FormulaData A2 = MA(MA(MA(FML(DP, "AroonOsc(20)[Oscillator]"),2),2),2); A2.Name= "A2" ;
            FormulaData Up = (A1>A2)&(A1>0); Up.Name= "Up" ;
            FormulaData Down = (A1<A2)&(A1<0); Down.Name= "Down" ;
            // LE is 1 when the last Up bar is more recent than the last Down bar. For example, Up
            // 3 bars ago and Down 7 bars ago gives 3<7, so LE=1 and SE=0.
            FormulaData LE = BARSSINCE(Up)<BARSSINCE(Down); LE.Name= "LE" ;
            FormulaData SE = BARSSINCE(Down)<BARSSINCE(Up); SE.Name= "SE" ;
            // AVTR and SD are the 20-bar mean and standard deviation of the two-bar range
            // HHV(H,2)-LLV(L,2).
            FormulaData AVTR = MA((HHV(H,2)-LLV(L,2)),20); AVTR.Name= "AVTR" ;
            FormulaData SD = STD((HHV(H,2)-LLV(L,2)),20); SD.Name= "SD" ;
            // In a long state each band is the 20-bar highest of H minus AVTR and a multiple of
            // SD, a level under price. Otherwise it is the 20-bar lowest of L plus that offset.
            // The multiples run from 4 SD here down to -1 SD in Val1.
            FormulaData Val6 = IF((LE>0),HHV(H-AVTR-4*SD,20),LLV(L+AVTR+4*SD,20));Val6.Name="Val6";   Val6.SetAttrs("pointdot");
            FormulaData Val5 = IF((LE>0),HHV(H-AVTR-3*SD,20),LLV(L+AVTR+3*SD,20));Val5.Name="Val5";   Val5.SetAttrs("pointdot");
            FormulaData Val4 = IF((LE>0),HHV(H-AVTR-2*SD,20),LLV(L+AVTR+2*SD,20));Val4.Name="Val4";   Val4.SetAttrs("pointdot");
            FormulaData Val3 = IF((LE>0),HHV(H-AVTR-SD,20),LLV(L+AVTR+SD,20));Val3.Name="Val3";   Val3.SetAttrs("pointdot");
            FormulaData Val2 = IF((LE>0),HHV(H-AVTR,20),LLV(L+AVTR,20));Val2.Name="Val2";   Val2.SetAttrs("pointdot");
            FormulaData Val1 = IF((LE>0),HHV(H-AVTR+SD,20),LLV(L+AVTR-SD,20));Val1.Name="Val1";   Val1.SetAttrs("pointdot");
            // The 2-bar SUM of the comparison equals 2 only when the low was above Val5 on this
            // bar and the previous one. Short mirrors this with highs below the upper band.
            FormulaData Long = IF((LE==1)&(SUM((L>Val5),2)==2),1,0); Long.Name= "Long" ;
            FormulaData Short = IF((SE==1)&(SUM((H<Val5),2)==2),1,0); Short.Name= "Short" ;
            // Each fill shades from 0 to the signal value. NormalFill covers bars where neither
            // signal is 1.
            FormulaData LongFill = FILLRGN((Long>0),0,Long); LongFill.SetAttrs("Brush#50008000");
            FormulaData ShortFill = FILLRGN((Short>0),0,Short); ShortFill.SetAttrs("Brush#50800000");
            FormulaData NormalFill = FILLRGN((Long==0)&(Short==0),0,1); NormalFill.SetAttrs("Brush#501E90FF");
           return new FormulaPackage (new FormulaData[] { Long, Short, LongFill, ShortFill, NormalFill }  , "");
        }

        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
    }
}
