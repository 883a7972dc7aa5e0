namespace SolbeRio.Log
{
    /// <summary>
    /// This class writes log messages through the log4net root logger.
    /// </summary>
    public class SolbeRioDriverLog
    {
        /// <summary>
        /// Every method here writes through this one static logger named "root", so where the
        /// output goes depends on how log4net is configured for that name.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger("root");

        /// <summary>
        /// log the fatal messages
        /// </summary>
        public static void Fatal(object message)
        {
            // The "System:" prefix is joined by string concatenation, so a null message is logged
            // as just the prefix.
            log.Fatal("System:" + message);
        }

        /// <summary>
        /// log the error messages
        /// </summary>
        public static void Error(object message)
        {
            log.Error("System:" + message);
        }

        /// <summary>
        /// log the warning message
        /// </summary>
        public static void Warn(object message)
        {
            log.Warn("System:" + message);
        }
        /// <summary>
        /// log the debug infomation
        /// </summary>
        public static void Debug(object message)
        {
            log.Debug("System:" + message);
        }
        /// <summary>
        /// log the info infomation
        /// </summary>
        public static void Info(object message)
        {
            log.Info("System:" + message);
        }       


        /// <summary>
        /// convert the byte array to the hex string
        /// </summary>
        private static string HexToString(byte[] buffer)
        {
            System.Text.StringBuilder Output = new System.Text.StringBuilder();
            for (int i = 0; i < buffer.Length; i++)
            {
                byte B = buffer[i];
                // "X2" gives two uppercase hex digits with a leading zero, so { 0x0A, 0xFF }
                // becomes "0A FF " with a trailing space. An empty buffer returns an empty string.
                Output.Append(B.ToString("X2") + " ");
            }

            return Output.ToString();
        }

    }
}
