/*
 * Shades bars long or short by combining a 65-bar close trend filter with where a smoothed
 * one-year return sits within its 252-bar range. It uses the same return and range-position series
 * as the ordering-rank formulas, with TD in place of the ordering score.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_2_w_65CC : FormulaBase
    {


        public HK_PS_Annual_Strength_Weakness_2_w_65CC()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // TD is -1 when all 5 of the last closes are below their 65-bar average, 1 when all 5
            // are above, and 0 otherwise; the below test is checked first. For example, 4 of 5
            // closes above gives 0.
            FormulaData TD = IF(SUM(C<MA(C,65),5)>4,-1,IF(SUM(C>MA(C,65),5)>4,1,0));TD.Name="TD";TD.SetAttrs("colorstick");
            FormulaData returnSum = RORPCT(C,63)+RORPCT(REF(C,63),63)+RORPCT(REF(C,126),63)+RORPCT(REF(C,189),63);returnSum.Name="var1";
            FormulaData rangePosition = SUM(returnSum - LLV(returnSum, 252), 5) / SUM(HHV(returnSum, 252) - LLV(returnSum, 252), 5);rangePosition.Name ="var2";
            FormulaData aboveHalf = rangePosition > 0.5;aboveHalf.Name =  "a";
            FormulaData belowHalf = rangePosition < 0.5; belowHalf.Name =  "b";
            FormulaData LONG = BARSSINCE(aboveHalf) < BARSSINCE(belowHalf) & TD>0;LONG.Name="Long";LONG.SetAttrs("ColorGreen");
            FormulaData SHORT = BARSSINCE(aboveHalf) > BARSSINCE(belowHalf) & TD<0;SHORT.Name="Short";SHORT.SetAttrs("ColorRed");
            FormulaData LONGS = FILLRGN(LONG>0,0,LONG);LONGS.SetAttrs("Brush#50008000");
            FormulaData SHORTS = FILLRGN(SHORT>0,0,SHORT);SHORTS.SetAttrs("Brush#50800000");
            
            return new FormulaPackage(new FormulaData[] { LONG, SHORT,LONGS, SHORTS }, string.Empty);                        
        }

        public override string LongName
        {
            get
            {
                return "System";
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
