/*
 * Classifies each bar by the share of its range taken by the lower and upper wicks. It returns a
 * single series marking the bar where that class drops to the upper-wick state.
 */
using System;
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
    public class HK_Distribution_UT:FormulaBase
    {       
        public override FormulaPackage Run(IDataProvider DP) 
        { 
            DataProvider = DP;
            FormulaData RANGE ;RANGE =(H-L);RANGE.Name="Range";
            // ACCUMDT is the part of the bar below the lower body edge, and DISTUT the part above
            // the upper edge. With H 10, L 0, O 2 and C 1 they are 0.1 and 0.8, so A becomes -1. A
            // bar with H equal to L makes RANGE zero.
            FormulaData ACCUMDT;ACCUMDT=IF((C<O),(C-L),(O-L))/RANGE;ACCUMDT.Name="ACCumDT";
            FormulaData DISTUT;DISTUT =IF((C>O),(H-C),(H-O))/RANGE;DISTUT.Name="DistUT";
            // The lower-wick test runs first, so a bar where both shares reach 0.45 scores 1.
            FormulaData A;A=IF( (ACCUMDT>=0.45) ,1, IF( (DISTUT>=0.45) ,-1 ,0 ) );A.Name="A";A.SetAttrs("Width2,ColorBlack");
            // A only takes -1, 0 or 1, so crossing below -0.5 means A has just turned to -1 from 0
            // or 1.
            FormulaData Event;Event =CROSSBELOW(A,(-0.5) ) ;Event.Name="Event"; Event.SetAttrs("Width2,ColorRed");
			FormulaPackage pkg = new FormulaPackage(
					new FormulaData[]{Event});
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
