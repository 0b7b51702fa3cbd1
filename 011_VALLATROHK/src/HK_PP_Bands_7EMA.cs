/*
 * Draws an exponential average of typical price with two pairs of bands around it, offset by the
 * recent average bar range. The inner bands sit one average range from the centre line and the
 * outer bands two. Shaded strips fill the space between each inner and outer band.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PP_Bands_7EMA : FormulaBase
    {
        /// <summary>
        /// HK_PP_Bands_7EMA
        /// </summary>
        public HK_PP_Bands_7EMA()
            : base()
        {
            AddParam("PPN", "7", "0", "100");
        }
        
        /// <summary>
        /// 参数1
        /// </summary>
        public double PPN;
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
    //;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;
    //;;;; Bands 7 EMA PIVOT POINT;
    //;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;
    FormulaData PP = (H+L+C)/3;PP.Name = "PP";
    // y is the PPN-period EMA of typical price, and every band is offset from it.
    FormulaData y = EMA(PP,PPN);y.Name = "PPEMA"; y.SetAttrs("width2,ColorViolet");

    // HP1 minus LP1 reduces to HIGH minus LOW. For example, H=12, L=8, C=10 give PP=10, HP1=12 and
    // LP1=8, a width of 4.
    FormulaData HP1 = PP+(PP-LOW);HP1.Name = "HP1";
    FormulaData LP1 = PP-(HIGH-PP);LP1.Name = "LP1";
    // With the same bar, HP2=14 and LP2=6, so the width is 8, twice the bar range.
    FormulaData HP2 = PP+2*(PP-LOW);HP2.Name = "HP2";
    FormulaData LP2 = PP-2*(HIGH-PP);LP2.Name = "LP2";

    // Adds the current width to the six previous widths and divides by 7. The result is a
    // seven-bar simple average of HIGH minus LOW, fixed at seven bars regardless of PPN.
    FormulaData PPD7_1 = (HP1 - LP1 + (REF(HP1,1)-REF(LP1,1))+(REF(HP1,2)-REF(LP1,2))+(REF(HP1,3)-REF(LP1,3))+(REF(HP1,4)-REF(LP1,4))+(REF(HP1,5)-REF(LP1,5))+(REF(HP1,6)-REF(LP1,6)))/7;PPD7_1.Name = "PPD71";
    // PPD7_2 is always twice PPD7_1, so re2 and s2 lie twice as far from y as r1 and s1.
    FormulaData PPD7_2 = (HP2 - LP2 + (REF(HP2,1)-REF(LP2,1))+(REF(HP2,2)-REF(LP2,2))+(REF(HP2,3)-REF(LP2,3))+(REF(HP2,4)-REF(LP2,4))+(REF(HP2,5)-REF(LP2,5))+(REF(HP2,6)-REF(LP2,6)))/7;PPD7_2.Name = "PPD72";

    FormulaData r1 = y+PPD7_1; r1.Name = "r1";r1.SetAttrs("Width2,ColorRed");;
    FormulaData s1 = y-PPD7_1; s1.Name = "s1";s1.SetAttrs("Width2,ColorGreen");;
    FormulaData re2 = y+PPD7_2; re2.Name = "re2";re2.SetAttrs("Width2,ColorRed");
    FormulaData s2= y-PPD7_2; s2.Name = "s2";s2.SetAttrs("Width2,ColorGreen");

    // The condition 1 fills between s1 and s2 on every bar; StripRed does the same above the
    // centre line.
    FormulaData StripGreen = FILLRGN(1, s1, s2); StripGreen.SetAttrs("ExtendLR,Brush#1500FF00");
    FormulaData StripRed   = FILLRGN(1, r1, re2);StripRed.SetAttrs("ExtendLR,Brush#15FF0000");
    return new FormulaPackage(new FormulaData[]{y,r1,s1,re2,s2,StripGreen,StripRed}, "");
        }
        
        /// <summary>
        /// Bands
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
