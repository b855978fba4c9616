/*
 * Named integer codes for CAN bit-rate choices: 0 for a user-set rate, and 1 to 6 for fixed rates
 * from 1000K down to 100K.
 */
namespace Serial2CANViewer
{
    internal static class CCAN_Def
    {
        public const int CAN_BAUDRATE_USER = 0;
        public const int CAN_BAUDRATE_1000K = 1;
        public const int CAN_BAUDRATE_500K = 2;
        public const int CAN_BAUDRATE_250K = 3;
        public const int CAN_BAUDRATE_200K = 4;
        public const int CAN_BAUDRATE_125K = 5;
        public const int CAN_BAUDRATE_100K = 6;
    }
}
