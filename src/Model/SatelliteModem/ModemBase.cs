namespace OceanView.Model.SatelliteModem
{
    /// <summary>
    /// This delegate is used to return message to the calling context
    /// </summary>
    public delegate void ReceivedDataDelegate(object sender, ReceivedDataDelegateArgs message);
    public delegate void ModemError(object sender, ModemErrorArgs error);
    public delegate void ReturnMessageReceived(object sender, IModemReturnMessage message);
    public delegate void StatusChangedDelegate(object sender, StatusChangedDelegateArgs status);

    public interface IConnectionParams { }


    /// <summary>
    /// Basic modem class. This is an abstraction for modems.
    /// </summary>
    public abstract class ModemBase 
    {

        public string Status { get; protected set; }

        /// <summary>
        /// If a transmission is not successful, it is retried
        /// </summary>
        public bool RetryTransmits { get; set; }

        /// <summary>
        /// Method signed to connect the modem
        /// </summary>
        /// <param name="p">Connection parameters</param>
        public abstract void Connect(IConnectionParams p);

        /// <summary>
        /// Method to disconnect the modem
        /// </summary>
        public abstract void Disconnect();

        /// <summary>
        /// Raised on whatever thread calls it; UI handlers must marshal themselves.
        /// </summary>
        public virtual void OnStatusChanged(StatusChangedDelegateArgs args)
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, args);
            }
        }

        public virtual void OnReceivedData(ReceivedDataDelegateArgs args)
        {
            if (ReceivedData != null)

            {
                ReceivedData(this, args);
            }
        }

        protected virtual void OnReturnMessageReceived (IModemReturnMessage args)
        {
            // The handler is copied first so that an unsubscribe on another thread between the
            // check and the call cannot cause a null call.
            ReturnMessageReceived handler = MessageReceived;
            if (handler != null) handler(this, args);
        }
        protected virtual void OnModemError(ModemErrorArgs args)
        {
            var handler = ModemError;
            if (handler != null) handler(this, args);
        }

        public abstract void SbdTransmit(string message);

        public event StatusChangedDelegate StatusChanged;
        public event ReceivedDataDelegate ReceivedData;
        public event ModemError ModemError;
        public event ReturnMessageReceived MessageReceived;
    }

}
