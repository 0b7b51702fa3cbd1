/*
 * Scores each bar for a long and a short pullback entry and returns two true/false series, LE and
 * SE. Each side adds six terms that are either 0 or a fixed weight. A BARSSINCE test on a new
 * 40-bar high or low is worth 4. BARSSINCE tests on closes falling (long) or rising (short) three,
 * two and one bars back are worth 3, 2 and 1. A close-versus-prior-close test and a close in the
 * top fifth (long) or bottom fifth (short) of the bar's range are worth 1 each. A side fires when
 * its total reaches 10.
 */
using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
    
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_40_3_Pullback : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_40_3_Pullback()
        { }

        /// <summary>
        /// The cut of 10 out of a possible 12 needs both the 40-bar term and the three-bar term:
        /// without the 4 the most left is 8, and with the 4 but no 3 the most is 9. For example,
        /// 4+3+0+1+1+1 = 10 sets LE. For RBLR with L=10 and H=15, BRNG is 5 and the close must be
        /// at least 10+5*.8 = 14.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
              
              // BS40DH: IF(BARSSINCE(H>=REF(HHV(H,40),1))=4,4,0);  
              FormulaData BS40DH= IF(BARSSINCE(H>=REF(HHV(H,40),1))==4,4,0) ; BS40DH.Name = "BS40DH";
              
              // BS40DL: IF(BARSSINCE(L<=REF(LLV(L,40),1))=4,4,0);  
              FormulaData BS40DL= IF(BARSSINCE(L<=REF(LLV(L,40),1))==4,4,0) ; BS40DL.Name = "BS40DL";
              
              // ThreeLC: IF(BARSSINCE(REF(C,3)<REF(C,4))=3,3,0);  
              FormulaData ThreeLC= IF(BARSSINCE(REF(C,3)<REF(C,4))==3,3,0) ; ThreeLC.Name = "ThreeLC";
              
              // TwoLC: IF(BARSSINCE(REF(C,2)<REF(C,3))=2,2,0);  
              FormulaData TwoLC= IF(BARSSINCE(REF(C,2)<REF(C,3))==2,2,0) ; TwoLC.Name = "TwoLC";
              
              // OneLC: IF(BARSSINCE(REF(C,1)<REF(C,2))=1,1,0);  
              FormulaData OneLC= IF(BARSSINCE(REF(C,1)<REF(C,2))==1,1,0) ; OneLC.Name = "OneLC";
              
              // ThreeHC: IF(BARSSINCE(REF(C,3)>REF(C,4))=3,3,0);  
              FormulaData ThreeHC= IF(BARSSINCE(REF(C,3)>REF(C,4))==3,3,0) ; ThreeHC.Name = "ThreeHC";
              
              // TwoHC: IF(BARSSINCE(REF(C,2)>REF(C,3))=2,2,0);  
              FormulaData TwoHC= IF(BARSSINCE(REF(C,2)>REF(C,3))==2,2,0) ; TwoHC.Name = "TwoHC";
              
              // OneHC: IF(BARSSINCE(REF(C,1)>REF(C,2))=1,1,0);  
              FormulaData OneHC= IF(BARSSINCE(REF(C,1)>REF(C,2))==1,1,0) ; OneHC.Name = "OneHC";
              
              // BRNG: H-L;  
              FormulaData BRNG= H-L ; BRNG.Name = "BRNG";
              
              // RBLong: IF(C>REF(C,1),1,0);  
              FormulaData RBLong= IF(C>REF(C,1),1,0) ; RBLong.Name = "RBLong";
              
              // RBLR: IF(C>=L+BRNG*.8,1,0);  
              FormulaData RBLR= IF(C>=L+BRNG*.8,1,0) ; RBLR.Name = "RBLR";
              
              // RBShort: IF(C<REF(C,1),1,0);  
              FormulaData RBShort= IF(C<REF(C,1),1,0) ; RBShort.Name = "RBShort";
              
              // RBSR: IF(C<=H-BRNG*.8,1,0);  
              FormulaData RBSR= IF(C<=H-BRNG*.8,1,0) ; RBSR.Name = "RBSR";
              
              // LE:BS40DH+ThreeLC+TwoLC+OneLC+RBLong+RBLR>=10,NODRAW,Width2,ColorGreen;  
              FormulaData LE=(BS40DH+ThreeLC+TwoLC+OneLC+RBLong+RBLR>=10) ; LE.Name = "LE"; LE.SetAttrs(" Width2,ColorGreen");
              
              // SE:BS40DL+ThreeHC+TwoHC+OneHC+RBShort+RBSR>=10,NODRAW,Width2,ColorRed;  
              FormulaData SE=(BS40DL+ThreeHC+TwoHC+OneHC+RBShort+RBSR>=10) ; SE.Name = "SE"; SE.SetAttrs(" Width2,ColorRed");
              


            // Only LE and SE go into the package; the scoring series exist only as inputs to those
            // two sums.
            return new JalveVel.Edge.Scripting.FormulaPackage(new[] { LE,SE }, "");
        }

        
        
        public override string LongName => "System Binary";

        public override string Description => "";
    }
}
