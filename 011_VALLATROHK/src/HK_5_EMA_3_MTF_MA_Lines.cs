/*
 * Draws fifteen exponential moving averages of the open-close midpoint (O+C)/2 in three colored
 * groups of five. DP1–DP5 are green on periods N1–N5, WD1–WD5 are red on N6–N10, and MP1–MP5 are
 * blue on N11–N15. The constructor registers one parameter per public field, and Run reads those
 * fields as EMA periods. Every line is computed from Price on its own, and none feeds another.
 */
using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
    
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_5_EMA_3_MTF_MA_Lines : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Period fields, declared and registered in string-sorted order (N1, N10–N15, N2–N9)
        /// rather than in the order Run uses them.
        /// </summary>
        public double N1;

        public double N10;

        public double N11;

        public double N12;

        public double N13;

        public double N14;

        public double N15;

        public double N2;

        public double N3;

        public double N4;

        public double N5;

        public double N6;

        public double N7;

        public double N8;

        public double N9;
       
        /// <summary>
        /// Each AddParam passes three numeric strings, the last always 300. The first strings step
        /// by 3 for N1–N5 (3 to 15), by 15 for N6–N10 (15 to 75) and by 60 for N11–N15 (60 to 300),
        /// so the second and third groups are 5 and 20 times the first.
        /// </summary>
        public HK_5_EMA_3_MTF_MA_Lines()
        {
            
            // The second strings rise by 2 for N1–N5 (2 to 10), by 3 for N6–N10 (12 to 24), and
            // unevenly for N11–N15 (30, 40, 60, 80, 100); in every call the second is below the
            // first.
            AddParam("N1","3","2","300","",JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("N10","75","24","300","",JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("N11","60","30","300","",JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("N12","120","40","300","",JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("N13","180","60","300","",JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("N14","240","80","300","",JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("N15","300","100","300","",JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("N2","6","4","300","",JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("N3","9","6","300","",JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("N4","12","8","300","",JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("N5","15","10","300","",JalveVel.Edge.Scripting.FormulaParamType.Double);
            // N6 repeats N5's first value of 15, so with those values DP5 and WD1 trace the same
            // line, once green and once red.
            AddParam("N6","15","12","300","",JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("N7","30","15","300","",JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("N8","45","18","300","",JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("N9","60","21","300","",JalveVel.Edge.Scripting.FormulaParamType.Double);

        }

        /// <summary>
        /// Price is the only input to all fifteen EMA calls; for example, O=10 and C=12 gives 11.
        /// Lines differ only in period and color.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
              
              // Price: (O+C)/2;  
              FormulaData Price= (O+C)/2 ; Price.Name = "Price";
              
              // DP1: EMA(Price,N1),width2,colorGreen;  
              FormulaData DP1= EMA(Price,N1) ; DP1.Name = "DP1"; DP1.SetAttrs("Width2,ColorGreen");
              
              // DP2: EMA(Price,N2),width2,colorGreen;  
              FormulaData DP2= EMA(Price,N2) ; DP2.Name = "DP2"; DP2.SetAttrs("Width2,ColorGreen");
              
              // DP3: EMA(Price,N3),width2,colorGreen;  
              FormulaData DP3= EMA(Price,N3) ; DP3.Name = "DP3"; DP3.SetAttrs("Width2,ColorGreen");
              
              // DP4: EMA(Price,N4),width2,colorGreen;  
              FormulaData DP4= EMA(Price,N4) ; DP4.Name = "DP4"; DP4.SetAttrs("Width2,ColorGreen");
              
              // DP5: EMA(Price,N5),width2,colorGreen;  
              FormulaData DP5= EMA(Price,N5) ; DP5.Name = "DP5"; DP5.SetAttrs("Width2,ColorGreen");
              
              // WD1: EMA(Price,N6),width2,colorRed;  
              FormulaData WD1= EMA(Price,N6) ; WD1.Name = "WD1"; WD1.SetAttrs("Width2,ColorRed");
              
              // WD2: EMA(Price,N7),width2,colorRed;  
              FormulaData WD2= EMA(Price,N7) ; WD2.Name = "WD2"; WD2.SetAttrs("Width2,ColorRed");
              
              // WD3: EMA(Price,N8),width2,colorRed;  
              FormulaData WD3= EMA(Price,N8) ; WD3.Name = "WD3"; WD3.SetAttrs("Width2,ColorRed");
              
              // WD4: EMA(Price,N9),width2,colorRed;  
              FormulaData WD4= EMA(Price,N9) ; WD4.Name = "WD4"; WD4.SetAttrs("Width2,ColorRed");
              
              // WD5: EMA(Price,N10),width2,colorRed;  
              FormulaData WD5= EMA(Price,N10) ; WD5.Name = "WD5"; WD5.SetAttrs("Width2,ColorRed");
              
              // MP1: EMA(Price,N11),width2,ColorBlue;  
              FormulaData MP1= EMA(Price,N11) ; MP1.Name = "MP1"; MP1.SetAttrs("Width2,ColorBlue");
              
              // MP2: EMA(Price,N12),width2,ColorBlue;  
              FormulaData MP2= EMA(Price,N12) ; MP2.Name = "MP2"; MP2.SetAttrs("Width2,ColorBlue");
              
              // MP3: EMA(Price,N13),width2,ColorBlue;  
              FormulaData MP3= EMA(Price,N13) ; MP3.Name = "MP3"; MP3.SetAttrs("Width2,ColorBlue");
              
              // MP4: EMA(Price,N14),width2,ColorBlue;  
              FormulaData MP4= EMA(Price,N14) ; MP4.Name = "MP4"; MP4.SetAttrs("Width2,ColorBlue");
              
              // MP5: EMA(Price,N15),width2,ColorBlue;
              FormulaData MP5= EMA(Price,N15) ; MP5.Name = "MP5"; MP5.SetAttrs("Width2,ColorBlue");
              

            // The array lists the green group, then the red, then the blue, each in N order.
            return new JalveVel.Edge.Scripting.FormulaPackage(new[] { DP1,DP2,DP3,DP4,DP5,WD1,WD2,WD3,WD4,WD5,MP1,MP2,MP3,MP4,MP5 }, "");
        }

        
        
        public override string LongName => "MA's";

        public override string Description => "";
    }
}
