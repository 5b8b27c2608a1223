namespace OceanView.Model
{
    /// <summary>
    /// State of a connection, as the watchdogs see it.
    /// </summary>
    public enum ConnectionStates
    {
        Ok = 0,
        PossibleLoss,
        PossibleLossStrike1,
        PossibleLossStrike2,
        Lost
    }
}
