/*
 * Builds a stochastic of RSI at two speeds and paints both as an oscillator panel. RSI is taken on
 * the midpoint of open and close, rescaled to 0-100 within its own recent range, then smoothed
 * into D and DS. The W series repeat these steps with the WRSN and WLB lengths but reuse N1 and
 * N2. Filled regions between the lines and against the 20/80 guide lines carry the colouring, and
 * those fills are returned alongside the lines.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_StockRSI_Slow_D_Painted_D_W : FormulaBase
    {
        public double LB;
        public double N1;
        public double N2;
        public double RSN;
        public double WLB;
        public double WRSN;

        public HK_StockRSI_Slow_D_Painted_D_W()
        {
            AddParam("LB", "10", "0", "100", "");
            AddParam("N1", "3", "0", "100", "");
            AddParam("N2", "3", "0", "100", "");
            AddParam("RSN", "10", "0", "100", "");
            AddParam("WLB", "50", "0", "500", "");
            AddParam("WRSN", "50", "0", "500", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = RSI((O + C) / 2, RSN); A.Name = "A";
            FormulaData K = (A - LLV(A, LB)) / (HHV(A, LB) - LLV(A, LB)) * 100; K.Name = "K";
            FormulaData D = MA(K, N1); D.Name = "D"; D.SetAttrs("Width2,ColorGreen");
            FormulaData DS = MA(D, N2); DS.Name = "DS"; DS.SetAttrs("Width2,ColorBlack");
            // UZ and LZ form an adaptive envelope around DS over a window three times RSN. With
            // RSN 10, both read the last 30 DS values and sit 1.3185 standard deviations either
            // side of their mean.
            FormulaData UZ = MA(DS, RSN * 3) + 1.3185 * STD(DS, RSN * 3); UZ.Name = "UZ"; UZ.SetAttrs("width2,colorBlack");
            FormulaData LZ = MA(DS, RSN * 3) - 1.3185 * STD(DS, RSN * 3); LZ.Name = "LZ"; LZ.SetAttrs("width2,colorBlack");
            FormulaData WA = RSI((O + C) / 2, WRSN); WA.Name = "WA";
            FormulaData WK = (WA - LLV(WA, WLB)) / (HHV(WA, WLB) - LLV(WA, WLB)) * 100; WK.Name = "WK";
            FormulaData WD = MA(WK, N1); WD.Name = "WD"; WD.SetAttrs("Width2,ColorBlue");
            FormulaData WDS = MA(WD, N2); WDS.Name = "WDS"; WDS.SetAttrs("Width2,ColorRed");
            // The per-bar max and min of each line pair let the 80/20 fills require both lines to
            // be beyond the level. For example, with D 85 and DS 78, mnD is 78, so G2D stays
            // empty.
            FormulaData mxD = MAX(new FormulaData[] { D, DS }); mxD.Name = "mxD";
            FormulaData mxW = MAX(new FormulaData[] { WD, WDS }); mxW.Name = "mxW";
            FormulaData mnD = MIN(new FormulaData[] { D, DS }); mnD.Name = "mnD";
            FormulaData mnW = MIN(new FormulaData[] { WD, WDS }); mnW.Name = "mnW";
            SETHLINE(20, 50, 80);
            // D above DS fills with one brush and D below DS with the other; bars where they are
            // equal fill with neither.
            FormulaData G1D = FILLRGN((D > DS), D, DS); G1D.SetAttrs("Brush#2000FFFF");
            FormulaData R1D = FILLRGN((D < DS), D, DS); R1D.SetAttrs("Brush#20FF4500");
            FormulaData G2D = FILLRGN((mnD > 80), mnD, 80); G2D.SetAttrs("Brush#50FF0000");
            FormulaData R2D = FILLRGN((mxD < 20), mxD, 20); R2D.SetAttrs("Brush#5000FF00");

            FormulaData G1W = FILLRGN((WD > WDS), WD, WDS); G1W.SetAttrs("Brush#8000FFFF");
            FormulaData R1W = FILLRGN((WD < WDS), WD, WDS); R1W.SetAttrs("Brush#80FF4500");
            FormulaData G2W = FILLRGN((mnW > 80), mnW, 80); G2W.SetAttrs("Brush#50FF0000");
            FormulaData R2W = FILLRGN((mxW < 20), mxW, 20); R2W.SetAttrs("Brush#5000FF00");

            SETTEXTVISIBLE(D, false);
            SETTEXTVISIBLE(DS, false);
            SETTEXTVISIBLE(WD, false);
            SETTEXTVISIBLE(WDS, false);
            SETTEXTVISIBLE(UZ, false);
            SETTEXTVISIBLE(LZ, false);

            return new FormulaPackage(new FormulaData[] {  D, DS,UZ,LZ, WD, WDS, G1D, R1D, G2D, R2D, G1W, R1W, G2W, R2W }, "");
        }

        public override string LongName
        {
            get { return "OSC"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }





}
