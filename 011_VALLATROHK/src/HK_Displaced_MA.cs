/*
 * Draws three moving averages of the close, each taken on closes shifted back a few bars, and
 * shades the ribbons between them. MA1 averages 3 bars of closes from 3 bars back. MA2 and MA3
 * average 7 and 25 bars of closes from 5 bars back. Fills colour MA1 against MA2 and MA2 against
 * MA3 according to which is higher, and Run returns the lines and fills together.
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
    public class HK_Displaced_MA:FormulaBase
    {
        
        public override FormulaPackage Run(IDataProvider DP) 
        { 
            
            DataProvider = DP;

            FormulaData MA1 ;MA1 =MA(REF(C,3),3); MA1.Name="MA1"; 
			MA1.SetAttrs("Width2,ColorGreen");
            FormulaData MA2 ;MA2 =MA(REF(C,5),7); MA2.Name="MA2"; 
			MA2.SetAttrs("Width2,ColorRed");
            FormulaData MA3 ;MA3 =MA(REF(C,5),25); MA3.Name="MA3"; 
			MA3.SetAttrs("Width2,ColorBlue");
			
            // Each pair of averages gets two fills with opposite conditions. On a bar where the
            // two averages are equal, neither fill is drawn.
            FormulaData RibUp1 ;RibUp1 =FILLRGN((MA1>MA2),MA1,MA2); 
			RibUp1.Name="RibUp1"; 
			RibUp1.SetAttrs("ExtendLR,Brush#3000FF00");
            FormulaData RibDn1 ;RibDn1 =FILLRGN(MA2>MA1,MA2,MA1); 
			RibDn1.Name="RibDn1"; 
			RibDn1.SetAttrs("ExtendLR,Brush#50008000");
            FormulaData RibUp2 ;RibUp2 =FILLRGN(MA2>MA3,MA2,MA3); 
			RibUp2.Name="RibUp2"; 
			RibUp2.SetAttrs("ExtendLR,Brush#30FA8072");
            FormulaData RibDn2 ;RibDn2 =FILLRGN(MA2<MA3,MA3,MA2); 
			RibDn2.Name="RibDn2"; 
			RibDn2.SetAttrs("ExtendLR,Brush#50FF0000");
			
			
			FormulaPackage pkg = new FormulaPackage(
				new FormulaData[]{MA1,MA2,MA3,(RibUp1),(RibDn1),(RibUp2),(RibDn2)});
			return(pkg);
        } //end run()


        public override string LongName
        {
            get { return("MA's"); }
        }
        public override string Description
        {
            get { return(""); }
        }
    }//end class
}//end namespace
