namespace JalveVel.Edge
{
    /// <summary>
    /// The bar timeframes a script may run on, for example ">=D". Mirrors the runtime call TIMEFRAMES(...).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TimeframesAttribute : Attribute
    {
        public string Expression { get; set; }
    }
}
