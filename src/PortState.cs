namespace ComPort
{
    //Состояния порта, необходимо знать, для корректного приёма данных от микроконтроллера
    public enum PortState
    {
        /// <summary>
        /// Negative values are end states reached without a completed transfer.
        /// </summary>
        Ping = 0, Wait = 1, Complete = 2, OutMemory = -1, Ret = -2
    }
}
