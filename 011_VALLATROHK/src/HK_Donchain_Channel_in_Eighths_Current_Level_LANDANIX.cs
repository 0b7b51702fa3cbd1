/*
 * Computes the same eighths score of the close within the prior PER-bar high/low channel, with its
 * SN-bar EMA signal. It returns only one series: the event where the score crosses above the
 * signal. HH, LL, the seven levels and the signal are given names and attributes, but none of them
 * is returned.
 */
using System.ComponentModel;
using System.Security.Cryptography;
using System.Timers;
using System.Xml.XPath;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Donchain_Channel_in_Eighths_Current_Level_LANDANIX:FormulaBase
    {       
        public double PER;
        public double SN;
        public HK_Donchain_Channel_in_Eighths_Current_Level_LANDANIX():base()
        {
            this.AddParam("Per","21","0","300","",FormulaParamType.Int);
            this.AddParam("SN","3","2","200","",FormulaParamType.Int);
        }
        public override FormulaPackage Run(IDataProvider DP) 
        { 
            DataProvider = DP;
            // REF one bar back keeps the current bar out of its own channel. That is what makes
            // scores 0 and 9 reachable.
            FormulaData HH; HH=HHV(REF(HIGH ,1)  ,PER); HH.Name="hh"; HH.SetAttrs("Width2,ColorBlue");
            FormulaData LL; LL =LLV(REF(LOW ,1)  ,PER); LL.Name="ll"; LL.SetAttrs("Width2,ColorBlue");
            FormulaData Height; Height=HH-LL; Height.Name="Height"; 
            FormulaData A1; A1=LL+Height*0.125; A1.Name="A1"; A1.SetAttrs("Width2,ColorGold");
            FormulaData A2; A2=LL+Height*0.25; A2.Name="A2"; A2.SetAttrs("Width2,ColorRed");
            FormulaData A3; A3=LL+Height*0.375; A3.Name="A3"; A3.SetAttrs("Width2,ColorGreen");
            FormulaData A4; A4=LL+Height*0.50; A4.Name="A4"; A4.SetAttrs("Width2,ColorBlue");
            FormulaData A5; A5=LL+Height*0.625; A5.Name="A5"; A5.SetAttrs("Width2,ColorGreen");
            FormulaData A6; A6=LL+Height*0.75; A6.Name="A6"; A6.SetAttrs("Width2,ColorRed");
            FormulaData A7; A7=LL+Height*0.875; A7.Name="A7"; A7.SetAttrs("Width2,ColorGold");
            // Scores run 1 to 8 for each eighth counted up from LL, 9 at or above HH, and 0 below
            // LL. For example, LL 100 and HH 180 give bands 10 wide, so a close of 163 lies
            // between A6 (160) and A7 (170) and scores 7. If HH equals LL, a close at that value
            // scores 9.
            FormulaData CurrLevel; CurrLevel=IF(C>=LL&C<A1  ,1 ,IF(C>=A1&C<A2  ,2 ,IF(C>=A2&C<A3  ,3 ,IF(C>=A3&C<A4  ,4
                    ,IF(C>=A4&C<A5  ,5 ,IF(C>=A5&C<A6  ,6 ,IF(C>=A6&C<A7  ,7 ,IF(C>=A7&C<HH  ,8 ,IF(C>=HH  ,9 ,0)))))))));
            CurrLevel.Name="CurrentLevel"; CurrLevel.SetAttrs("Width2,ColorBlue"); 
            FormulaData signal; signal=EMA(CurrLevel,SN); signal.Name="Signal"; signal.SetAttrs("Width2,ColorRed");
            // A jump in score from 4 to 6 while the EMA is still near 4 is one such cross. The
            // score must move past the trailing signal for the event to fire.
            FormulaData evt; evt = CROSSABOVE(CurrLevel,signal); 
            evt.Name="Event"; evt.SetAttrs("width2,ColorGreen");
            // The package holds only the event. Every other series here serves only to compute it.
            FormulaPackage pkg = new FormulaPackage(new FormulaData[]{evt});
            return(pkg);
            
        } //end run()


        public override string LongName
        {
            get { return("Event"); }
        }
        public override string Description
        {
            get { return(""); }
        }
    }//end class
}//end namespace
