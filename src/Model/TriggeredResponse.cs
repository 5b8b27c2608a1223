namespace OceanView.Model
{
    /// <summary>
    /// Json serialization could not deserialize WatchdogTriggeredEvent because it was abstract 
    /// hence doing this ugly hack to produce a concrete type
    /// </summary>
    public class TriggeredResponse<TTrigger, TResponse>
    {
        
        /// <summary>
        /// A parameterless constructor is needed so the type can be deserialized.
        /// </summary>
        public TriggeredResponse()
        {}

        public TriggeredResponse(TTrigger t, TResponse a)
        {
            Trigger = t;
            Response = a;
        }

        public TTrigger Trigger { get; set; }

        public TResponse Response { get; set; }
    }
}
