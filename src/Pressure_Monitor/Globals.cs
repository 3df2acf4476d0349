/*
 * Holds two shared static counters, Led_Rx_Cnt and Led_Tx_Cnt, both starting at zero.
 */
namespace Pressure_Monitor
{
    internal static class Globals
    {
        public static int Led_Rx_Cnt;
        public static int Led_Tx_Cnt;
    }
}
