/*
 * Draws Bollinger upper and lower bands on price and splits the space between them into ten equal
 * bands. Two integer parameters are passed by name into the BB formula string. Nine interior
 * levels are interpolated between the bands. Shaded regions fill each slice, and the fill colours
 * repeat symmetrically about the midline.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pct_B_Buckets : JalveVel.Edge.Scripting.FormulaBase
    {
        public double BBD;
        public double BBL;

        public HK_Pct_B_Buckets() : base()
        {
            // Registers BBD and BBL as integer parameters; the formula strings below refer to them
            // by these names.
            base.AddParam("BBD", "2", "0", "5", "", FormulaParamType.Integer);
            base.AddParam("BBL", "20", "0", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;

            var BBH = this.FML(DP, "BB(BBL,BBD)[UPPER]"); BBH.Name = "BBH"; BBH.SetAttrs("Width2,ColorBlue");
            // This local BBL hides the parameter field BBL for the rest of Run, so from here on
            // BBL means the lower band.
            var BBL = this.FML(DP, "BB(BBL,BBD)[LOWER]"); BBL.Name = "BBL"; BBL.SetAttrs("Width2,ColorBlue");
            // Each level is the lower band plus a fixed fraction of the band width. For example,
            // with an upper band of 110 and a lower band of 90, BB9 is 108 and BB5 is 100.
            var BB9 = (BBH - BBL) * 0.9 + BBL; BB9.Name = "BB9";
            var BB8 = (BBH - BBL) * 0.8 + BBL; BB8.Name = "BB8";
            var BB7 = (BBH - BBL) * 0.7 + BBL; BB7.Name = "BB7";
            var BB6 = (BBH - BBL) * 0.6 + BBL; BB6.Name = "BB6";
            var BB5 = (BBH - BBL) * 0.5 + BBL; BB5.Name = "BB5"; BB5.SetAttrs("CrossDot,ColorBlue");
            var BB4 = (BBH - BBL) * 0.4 + BBL; BB4.Name = "BB4";
            var BB3 = (BBH - BBL) * 0.3 + BBL; BB3.Name = "BB3";
            var BB2 = (BBH - BBL) * 0.2 + BBL; BB2.Name = "BB2";
            var BB1 = (BBH - BBL) * 0.1 + BBL; BB1.Name = "BB1";

            // Passing 1 as the condition fills every bar. The brush strings pair R1/R5/R6/R10,
            // R2/R9, R3/R8 and R4/R7, which mirrors the colours about BB5.
            var R1= this.FILLRGN(1,BBH,BB9); R1.SetAttrs("ExtendLR,Brush#3000FFFF");
            var R2= this.FILLRGN(1,BB9,BB8); R2.SetAttrs("ExtendLR,Brush#35FFFF00");
            var R3= this.FILLRGN(1,BB8,BB7); R3.SetAttrs("ExtendLR,Brush#15FF0000");
            var R4= this.FILLRGN(1,BB7,BB6); R4.SetAttrs("ExtendLR,Brush#6598FB98");
            var R5= this.FILLRGN(1,BB6,BB5); R5.SetAttrs("ExtendLR,Brush#3000FFFF");
            var R6= this.FILLRGN(1,BB5,BB4); R6.SetAttrs("ExtendLR,Brush#3000FFFF");
            var R7= this.FILLRGN(1,BB4,BB3); R7.SetAttrs("ExtendLR,Brush#6598FB98");
            var R8= this.FILLRGN(1,BB3,BB2); R8.SetAttrs("ExtendLR,Brush#15FF0000");
            var R9= this.FILLRGN(1,BB2,BB1); R9.SetAttrs("ExtendLR,Brush#35FFFF00");
            var R10= this.FILLRGN(1,BB1,BBL); R10.SetAttrs("ExtendLR,Brush#3000FFFF");


        // Of the interior levels, only BB5 is returned as a line; the other levels appear only as
        // the edges of the fills.
        return new FormulaPackage(new FormulaData[] {BBH,BBL,  BB5, R1,R2,R3,R4,R5,R6,R7,R8,R9,R10 }, "");
        
       }

        public override string LongName
        {
            get
            {
                return "Plot on Price";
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
