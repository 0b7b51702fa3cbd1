/*
 * Splits the channel between the highest high and lowest low of the previous PER bars into
 * eighths. The close is scored by the band it lands in: 1 just above the low up to 9 at or above
 * the high, and 0 below the low. An EMA of that score over SN bars is the signal. The fills colour
 * score against signal and shade bars where both sit above, or both below, the centre value 4. Run
 * returns the score, signal, centre line and four fills.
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
    public class HK_Donchain_Channel_in_Eighths_Current_Level:FormulaBase
    {       
        public double PER;
        public double SN;
        public HK_Donchain_Channel_in_Eighths_Current_Level():base()
        {
            this.AddParam("Per","21","0","300","",FormulaParamType.Int);
            this.AddParam("SN","3","2","200","",FormulaParamType.Int);
        }
        public override FormulaPackage Run(IDataProvider DP) 
        { 
            DataProvider = DP;
            // REF(...,1) leaves the current bar out of HH and LL. That is what lets the close
            // break above HH or below LL and score 9 or 0.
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
            // For example, LL 100 and HH 180 put A1 through A7 at 110 to 170 in steps of 10. A
            // close of 145 falls between A4 and A5 and scores 5. When HH equals LL, every
            // threshold equals LL, and a close at that value scores 9.
            FormulaData CurrLevel; CurrLevel=IF(C>=LL&C<A1  ,1 ,IF(C>=A1&C<A2  ,2 ,IF(C>=A2&C<A3  ,3 ,IF(C>=A3&C<A4  ,4
                    ,IF(C>=A4&C<A5  ,5 ,IF(C>=A5&C<A6  ,6 ,IF(C>=A6&C<A7  ,7 ,IF(C>=A7&C<HH  ,8 ,IF(C>=HH  ,9 ,0)))))))));
            CurrLevel.Name="CurrentLevel"; CurrLevel.SetAttrs("Width2,ColorBlue");   
            // The EMA trails the whole-number score, so the signal takes fractional values between
            // levels.
            FormulaData signal; signal=EMA(CurrLevel,SN); signal.Name="Signal"; signal.SetAttrs("Width2,ColorRed");
            FormulaData Cline; Cline=4; Cline.Name="Cline"; Cline.SetAttrs("width2,ColorBlack");
            // These two fills use opposite conditions, so a bar where the score equals the signal
            // gets neither.
            FormulaData bgatac; bgatac=FILLRGN(CurrLevel>signal, CurrLevel,signal); bgatac.SetAttrs("Brush#500000FF");
            FormulaData rlbtbc; rlbtbc=FILLRGN(CurrLevel<signal,CurrLevel,signal); rlbtbc.SetAttrs("Brush#50FF0000");
            FormulaData MAXx; MAXx=MAX(new FormulaData[]{CurrLevel,signal}); MAXx.Name="MaxX";
            FormulaData MINx; MINx=MIN(new FormulaData[]{CurrLevel,signal}); MINx.Name="MinX";
            // MINx above 4 means both lines are above the centre, and the fill runs from MINx down
            // to 4. MAXx below 4 handles the mirror case, from MAXx up to 4.
            FormulaData lrgr; lrgr=FILLRGN(MINx>Cline,MINx,Cline); lrgr.SetAttrs("Brush#4098FB98");
            FormulaData lrrr; lrrr=FILLRGN(MAXx<Cline,MAXx,Cline); lrrr.SetAttrs("Brush#20FF0000");
            FormulaPackage pkg = new FormulaPackage(new FormulaData[]{CurrLevel,signal,Cline,bgatac,rlbtbc,lrgr,lrrr});
            return(pkg);
            
        } //end run()


        public override string LongName
        {
            get { return("Binary"); }
        }
        public override string Description
        {
            get { return(""); }
        }
    }//end class
}//end namespace
