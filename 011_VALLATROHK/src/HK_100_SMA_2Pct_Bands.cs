/*
 * Draws a 100-bar SMA of the close with sixteen fixed-percentage envelopes around it. Eight red
 * lines step up by 2% of the SMA to +16%, and eight blue lines step down by 2% to -16%. Example:
 * an SMA of 200 puts AP2 at 204, AP16 at 232, AM2 at 196 and AM16 at 168. The constructor
 * registers no parameters, so the period and the steps cannot be changed from the chart. Run sets
 * DataProvider first and returns all seventeen series, with A first, then the upper lines in
 * ascending order, then the lower lines.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_100_SMA_2Pct_Bands : JalveVel.Edge.Scripting.FormulaBase
    {

        /// <summary>
        /// With no AddParam calls, the indicator has no adjustable settings.
        /// </summary>
        public HK_100_SMA_2Pct_Bands()
        {
        }

        public override string LongName
        {
            get { return "Bands"; }
        }


        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come before CLOSE and SMA are read, since they draw bars from this provider.
            this.DataProvider = DP;

            // Every band is a multiple of this one series, so changing the period moves all
            // seventeen lines together.
            FormulaData A = SMA(CLOSE, 100);
            A.Name = "A";
            A.SetAttrs("width4,ColorBlack");

            // Each upper line is A times (1 + k/100) for k = 2, 4, …, 16.
            FormulaData AP2 = A * 1.02;
            AP2.Name = "AP2";
            AP2.SetAttrs("width2,ColorRed");
            FormulaData AP4 = A * 1.04;
            AP4.Name = "AP4";
            AP4.SetAttrs("width2,ColorRed");
            FormulaData AP6 = A * 1.06;
            AP6.Name = "AP6";
            AP6.SetAttrs("width2,ColorRed");
            FormulaData AP8 = A * 1.08;
            AP8.Name = "AP8";
            AP8.SetAttrs("width2,ColorRed");
            FormulaData AP10 = A * 1.10;
            AP10.Name = "AP10";
            AP10.SetAttrs("width2,ColorRed");
            FormulaData AP12 = A * 1.12;
            AP12.Name = "AP12";
            AP12.SetAttrs("width2,ColorRed");
            FormulaData AP14 = A * 1.14;
            AP14.Name = "AP14";
            AP14.SetAttrs("width2,ColorRed");
            FormulaData AP16 = A * 1.16;
            AP16.Name = "AP16";
            AP16.SetAttrs("width2,ColorRed");

            // Each lower line is A times (1 − k/100), so the same percentage distance is used on
            // both sides.
            FormulaData AM2 = A * 0.98;
            AM2.Name = "AM2";
            AM2.SetAttrs("width2,ColorBlue");
            FormulaData AM4 = A * 0.96;
            AM4.Name = "AM4";
            AM4.SetAttrs("width2,ColorBlue");
            FormulaData AM6 = A * 0.94;
            AM6.Name = "AM6";
            AM6.SetAttrs("width2,ColorBlue");
            FormulaData AM8 = A * 0.92;
            AM8.Name = "AM8";
            AM8.SetAttrs("width2,ColorBlue");
            FormulaData AM10 = A * 0.90;
            AM10.Name = "AM10";
            AM10.SetAttrs("width2,ColorBlue");
            FormulaData AM12 = A * 0.88;
            AM12.Name = "AM12";
            AM12.SetAttrs("width2,ColorBlue");
            FormulaData AM14 = A * 0.86;
            AM14.Name = "AM14";
            AM14.SetAttrs("width2,ColorBlue");
            FormulaData AM16 = A * 0.84;
            AM16.Name = "AM16";
            AM16.SetAttrs("width2,ColorBlue");

            SETTEXTVISIBLE(A, false);

            SETTEXTVISIBLE(AP2, false);
            SETTEXTVISIBLE(AP4, false);
            SETTEXTVISIBLE(AP6, false);
            SETTEXTVISIBLE(AP8, false);
            SETTEXTVISIBLE(AP10, false);
            SETTEXTVISIBLE(AP12, false);
            SETTEXTVISIBLE(AP14, false);
            SETTEXTVISIBLE(AP16, false);

            SETTEXTVISIBLE(AM2, false);
            SETTEXTVISIBLE(AM4, false);
            SETTEXTVISIBLE(AM6, false);
            SETTEXTVISIBLE(AM8, false);
            SETTEXTVISIBLE(AM10, false);
            SETTEXTVISIBLE(AM12, false);
            SETTEXTVISIBLE(AM14, false);
            SETTEXTVISIBLE(AM16, false);


            // The order here sets the order of the series in the package.
            return new FormulaPackage(
                     new FormulaData[]{
                         A, AP2, 
                         AP4, AP6,
                         AP8, AP10, AP12, AP14, AP16, 
                         AM2, AM4, AM6, AM8, AM10,
                         AM12, AM14, AM16,

                         
                         
                     },
                     "");
        }
    }
}
