namespace VALLATRO.My
{
    public partial class TestIndicator
    {
        // The value of the "N" parameter registered in the constructor; the engine copies it in
        // by name.
        public double N;
    }
}
