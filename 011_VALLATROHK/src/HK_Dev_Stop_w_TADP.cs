/*
 * Scores each bar's trend regime from a 50-bar and a 200-bar moving average of the close, then
 * builds six stepped stop bands from the two-bar range. When the score is positive the bands sit
 * below price; otherwise they sit above it. The regime flags feed only the score, which chooses
 * the band side and which of two fill sets is shaded, and the returned package holds just the
 * bands and fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Dev_Stop_w_TADP : FormulaBase
    {
        public override string LongName
        {
            get
            {
                return "DevStop";
            }
        }


        public override string Description
        {
            get
            {
                return "";
            }
        }


        public HK_Dev_Stop_w_TADP()
        {
        }

        /// <summary>
        /// Assigns the provider before any series is built, since CLOSE, H and L below are taken
        /// through the base class.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";


            // The six flags cover each strict ordering of close, ML1 and ML2 that can occur. With
            // ML1 below ML2 the close is above both, between them, or below both, and likewise
            // with ML1 above ML2. At most one flag is nonzero on a bar, so Total lies in -3..3,
            // and any tie leaves every flag at 0.
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");

            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");


            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");


            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");

            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            FormulaData Total = RecP + DispP + AcumP + WarnP + BullP + BearP;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");


            // AVTR is the 20-bar average and SD the 20-bar standard deviation of the two-bar
            // range, which is the highest high of this and the previous bar minus their lowest
            // low.
            FormulaData AVTR = MA((HHV(H, 2) - LLV(L, 2)), 20);
            AVTR.Name = "AVTR";
            FormulaData SD = STD((HHV(H, 2) - LLV(L, 2)), 20);
            SD.Name = "SD";


            // A positive Total takes the 20-bar highest of H minus AVTR minus k·SD; any other
            // Total, 0 included, takes the 20-bar lowest of L plus AVTR plus k·SD. For example,
            // with H=100, AVTR=2 and SD=0.5 on the bar that sets the extreme, Val6..Val1 are 96,
            // 96.5, 97, 97.5, 98 and 98.5.
            FormulaData Val6 = IF((Total > 0), HHV((H - AVTR) - (4 * SD), 20), LLV((L + AVTR) + (4 * SD), 20)); Val6.Name = "Val6"; Val6.SetAttrs("crossdot");
            FormulaData Val5 = IF((Total > 0), HHV((H - AVTR) - (3 * SD), 20), LLV((L + AVTR) + (3 * SD), 20)); Val5.Name = "Val5"; Val5.SetAttrs("crossdot");
            FormulaData Val4 = IF((Total > 0), HHV((H - AVTR) - (2 * SD), 20), LLV((L + AVTR) + (2 * SD), 20)); Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
            FormulaData Val3 = IF((Total > 0), HHV((H - AVTR) - (SD), 20), LLV((L + AVTR) + (SD), 20)); Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
            FormulaData Val2 = IF((Total > 0), HHV((H - AVTR), 20), LLV((L + AVTR), 20)); Val2.Name = "Val2"; Val2.SetAttrs("crossdot");
            FormulaData Val1 = IF((Total > 0), HHV((H - AVTR) + (SD), 20), LLV((L + AVTR) - (SD), 20)); Val1.Name = "Val1"; Val1.SetAttrs("crossdot");

            // Shades between adjacent bands only where Total is above 0, so a Total of 0 gets no
            // fill from either set.
            FormulaData FillR = FILLRGN((Total > 0), Val1, Val2); FillR.SetAttrs("ExtendLR,Brush#2500FFFF");
            FormulaData FillO = FILLRGN((Total > 0), Val2, Val3); FillO.SetAttrs("ExtendLR,Brush#40C0C0C0");
            FormulaData FillY = FILLRGN((Total > 0), Val3, Val4); FillY.SetAttrs("ExtendLR,Brush#30FFFF00");
            FormulaData FillG = FILLRGN((Total > 0), Val4, Val5); FillG.SetAttrs("ExtendLR,Brush#40ADFF2F");
            FormulaData FillL = FILLRGN((Total > 0), Val5, Val6); FillL.SetAttrs("ExtendLR,Brush#25FF0000");

            // The same band pairs, shaded where Total is below 0 with their own brush strings.
            FormulaData FillR2 = FILLRGN((Total < 0), Val1, Val2); FillR2.SetAttrs("ExtendLR,Brush#4500FFFF");
            FormulaData FillO2 = FILLRGN((Total < 0), Val2, Val3); FillO2.SetAttrs("ExtendLR,Brush#60C0C0C0");
            FormulaData FillY2 = FILLRGN((Total < 0), Val3, Val4); FillY2.SetAttrs("ExtendLR,Brush#50FFFF00");
            FormulaData FillG2 = FILLRGN((Total < 0), Val4, Val5); FillG2.SetAttrs("ExtendLR,Brush#60ADFF2F");
            FormulaData FillL2 = FILLRGN((Total < 0), Val5, Val6); FillL2.SetAttrs("ExtendLR,Brush#45FF0000");



            FormulaPackage Results;
            Results = new FormulaPackage(new FormulaData[] { Val6, Val5, Val4, Val3, Val2, Val1, FillR, FillO, FillY, FillG, FillL, FillR2, FillO2, FillY2, FillG2, FillL2    }, "");
            return Results;

        }
    }
}
