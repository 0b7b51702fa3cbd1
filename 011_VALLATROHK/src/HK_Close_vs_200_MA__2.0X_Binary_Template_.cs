/*
 * Measures how far the close sits from its 200-bar simple average, in percent, and scores that
 * distance against twenty of its own moving averages. Each comparison becomes a 0/1 flag. The
 * flags are summed into a score from 0 to 20, which gets its own 5-bar average. Other series mark
 * the bars where the distance crosses each average or where the score crosses its average. Every
 * intermediate series goes into the returned package along with the final score.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Close_vs_200_MA_20X_Binary_Template : FormulaBase
    {
       
        public HK_Close_vs_200_MA_20X_Binary_Template()
        {
            
            
        }
        
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

              //HK.Close_vs_200_moving_average(2.0X) (Template)
              

              FormulaData A = SMA(CLOSE, 200); A.Name = "A";
              // A close of 220 against an average of 200 gives B = 10, meaning 10% above; negative
              // values mean the close is below the average.
              FormulaData B = ((CLOSE - A) / A) * 100; B.Name = "B";B.SetAttrs("Width2,ColorGreen");
              
              // The twenty smoothing lengths step by 3, from 3 up to 60 bars, so B1 is the fastest
              // average of B and B20 the slowest. The longer the length, the more that line lags
              // B.
              FormulaData B1 = SMA (B,3);B1.Name = "B1";
              FormulaData B2 = SMA (B,6);B2.Name = "B2";
              FormulaData B3 = SMA (B,9);B3.Name = "B3";
              FormulaData B4 = SMA (B,12);B4.Name = "B4";
              FormulaData B5 = SMA (B,15);B5.Name = "B5";
              FormulaData B6 = SMA (B,18);B6.Name = "B6";
              FormulaData B7 = SMA (B,21);B7.Name = "B7";
              FormulaData B8 = SMA (B,24);B8.Name = "B8";
              FormulaData B9 = SMA (B,27);B9.Name = "B9";
              FormulaData B10 = SMA (B,30);B10.Name = "B10";
              FormulaData B11 = SMA (B,33);B11.Name = "B11";
              FormulaData B12 = SMA (B,36);B12.Name = "B12";
              FormulaData B13 = SMA (B,39);B13.Name = "B13";
              FormulaData B14 = SMA (B,42);B14.Name = "B14";
              FormulaData B15 = SMA (B,45);B15.Name = "B15";
              FormulaData B16 = SMA (B,48);B16.Name = "B16";
              FormulaData B17 = SMA (B,51);B17.Name = "B17";
              FormulaData B18 = SMA (B,54);B18.Name = "B18";
              FormulaData B19 = SMA (B,57);B19.Name = "B19";
              FormulaData B20 = SMA (B,60);B20.Name = "B20";
              // The comparison is strict: a bar where B equals its average scores 0, not 1.
              FormulaData A1 = IF( B > B1, 1, 0); A1.Name = "A1";
              FormulaData A2 = IF( B > B2, 1, 0); A2.Name = "A2";
              FormulaData A3 = IF( B > B3, 1, 0); A3.Name = "A3";
              FormulaData A4 = IF( B > B4, 1, 0); A4.Name = "A4";
              FormulaData A5 = IF( B > B5, 1, 0); A5.Name = "A5";
              FormulaData A6 = IF( B > B6, 1, 0); A6.Name = "A6";
              FormulaData A7 = IF( B > B7, 1, 0); A7.Name = "A7";
              FormulaData A8 = IF( B > B8, 1, 0); A8.Name = "A8";
              FormulaData A9 = IF( B > B9, 1, 0); A9.Name = "A9";
              FormulaData A10 = IF( B > B10, 1, 0); A10.Name = "A10";
              FormulaData A11 = IF( B > B11, 1, 0); A11.Name = "A11";
              FormulaData A12 = IF( B > B12, 1, 0); A12.Name = "A12";
              FormulaData A13 = IF( B > B13, 1, 0); A13.Name = "A13";
              FormulaData A14 = IF( B > B14, 1, 0); A14.Name = "A14";
              FormulaData A15 = IF( B > B15, 1, 0); A15.Name = "A15";
              FormulaData A16 = IF( B > B16, 1, 0); A16.Name = "A16";
              FormulaData A17 = IF( B > B17, 1, 0); A17.Name = "A17";
              FormulaData A18 = IF( B > B18, 1, 0); A18.Name = "A18";
              FormulaData A19 = IF( B > B19, 1, 0); A19.Name = "A19";
              FormulaData A20 = IF( B > B20, 1, 0); A20.Name = "A20";
              

              // Total counts how many of the twenty averages B is above, from 0 to 20. For
              // example, B above the twelve slowest averages but below the eight fastest gives 12.
              FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";Total.SetAttrs("Width3,ColorBlack");
              // TotalA is the 5-bar average of the score and is the line that TotalX measures
              // crossings against.
              FormulaData TotalA = MA (Total,5); TotalA.Name = "TotalA";TotalA.SetAttrs("Width3,ColorRed");
              
	            // Each crossing series is 1 on a bar where B crosses up through the average, -1
	            // where it crosses down, and 0 otherwise. The upward test is checked first, so the
	            // nested IF yields one value per bar.
	            FormulaData B1X = IF ( CROSSABOVE(B, B1), 1, IF( CROSSBELOW(B, B1), -1, 0));B1X.Name = "B1X";
	            FormulaData B2X = IF ( CROSSABOVE(B, B2), 1, IF( CROSSBELOW(B, B2), -1, 0));B2X.Name = "B2X";
	            FormulaData B3X = IF ( CROSSABOVE(B, B3), 1, IF( CROSSBELOW(B, B3), -1, 0));B3X.Name = "B3X";
	            FormulaData B4X = IF ( CROSSABOVE(B, B4), 1, IF( CROSSBELOW(B, B4), -1, 0));B4X.Name = "B4X";
	            FormulaData B5X = IF ( CROSSABOVE(B, B5), 1, IF( CROSSBELOW(B, B5), -1, 0));B5X.Name = "B5X";
	            FormulaData B6X = IF ( CROSSABOVE(B, B6), 1, IF( CROSSBELOW(B, B6), -1, 0));B6X.Name = "B6X";
	            FormulaData B7X = IF ( CROSSABOVE(B, B7), 1, IF( CROSSBELOW(B, B7), -1, 0));B7X.Name = "B7X";
	            FormulaData B8X = IF ( CROSSABOVE(B, B8), 1, IF( CROSSBELOW(B, B8), -1, 0));B8X.Name = "B8X";
	            FormulaData B9X = IF ( CROSSABOVE(B, B9), 1, IF( CROSSBELOW(B, B9), -1, 0));B9X.Name = "B9X";
	            FormulaData B10X = IF ( CROSSABOVE(B, B10), 1, IF( CROSSBELOW(B, B10), -1, 0));B10X.Name = "B10X";
              FormulaData B11X = IF ( CROSSABOVE(B, B11), 1, IF( CROSSBELOW(B, B11), -1, 0));B11X.Name = "B11X";
	            FormulaData B12X = IF ( CROSSABOVE(B, B12), 1, IF( CROSSBELOW(B, B12), -1, 0));B12X.Name = "B12X";
	            FormulaData B13X = IF ( CROSSABOVE(B, B13), 1, IF( CROSSBELOW(B, B13), -1, 0));B13X.Name = "B13X";
	            FormulaData B14X = IF ( CROSSABOVE(B, B14), 1, IF( CROSSBELOW(B, B14), -1, 0));B14X.Name = "B14X";
	            FormulaData B15X = IF ( CROSSABOVE(B, B15), 1, IF( CROSSBELOW(B, B15), -1, 0));B15X.Name = "B15X";
	            FormulaData B16X = IF ( CROSSABOVE(B, B16), 1, IF( CROSSBELOW(B, B16), -1, 0));B16X.Name = "B16X";
	            FormulaData B17X = IF ( CROSSABOVE(B, B17), 1, IF( CROSSBELOW(B, B17), -1, 0));B17X.Name = "B17X";
	            FormulaData B18X = IF ( CROSSABOVE(B, B18), 1, IF( CROSSBELOW(B, B18), -1, 0));B18X.Name = "B18X";
	            FormulaData B19X = IF ( CROSSABOVE(B, B19), 1, IF( CROSSBELOW(B, B19), -1, 0));B19X.Name = "B19X";
	            FormulaData B20X = IF ( CROSSABOVE(B, B20), 1, IF( CROSSBELOW(B, B20), -1, 0));B20X.Name = "B20X";

              // Uses the same three-way coding as the B crossings, applied to the score against
              // its 5-bar average.
              FormulaData TotalX = IF ( CROSSABOVE(Total, TotalA), 1, IF( CROSSBELOW(Total, TotalA), -1, 0));TotalX.Name = "TotalX";

              

              // The package holds 64 series: B, its twenty averages, the twenty flags, Total and
              // TotalA, the twenty crossing series, and TotalX.
              return new FormulaPackage(new FormulaData[] 
    		  {B,B1,B2,B3,B4,B5,B6,B7,B8,B9,B10,B11,B12,B13,B14,B15,B16,B17,B18,B19,B20,
    		  A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,
    		  Total,TotalA,B1X,B2X,B3X,B4X,B5X,B6X,B7X,B8X,B9X,B10X,B11X,B12X,B13X,B14X,B15X,B16X,B17X,B18X,B19X,B20X,TotalX},"");
        }
        
        public override string LongName { get { return "Template"; } }
        public override string Description { get { return ""; } }
    }
}
