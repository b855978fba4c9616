// Stand-in for the Serial-to-CAN converter board, not part of the viewer: a console program that opens
// the device end of a socat pty pair, answers the viewer's frames from its own state as
// src/RenroNia/Comm2CAN.cs expects, and logs each frame it receives to standard error.
// Usage: Serial2CANDevice.exe DEVICE-PATH TYPE FW HW PAYLOAD...
//   TYPE in decimal (240 and up: older protocol), FW and HW as major.minor, each PAYLOAD what follows
//   ";07" up to CR, handed out in turn.
using System;
using System.IO;
using System.Text;

namespace Serial2CANDevice
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.Error.WriteLine("usage: Serial2CANDevice.exe DEVICE-PATH TYPE FW HW PAYLOAD...");
                return 2;
            }

            byte bType = byte.Parse(args[1]);
            string[] strFW = args[2].Split('.');
            string[] strHW = args[3].Split('.');
            bool bLegacy = bType >= 240;
            int nSJW = 1, nBS1 = 13, nBS2 = 2, nPrescaler = 4, nPayload = 0;
            bool bExtended = false;
            UInt32 u32CANID = 0x7FF;

            // Mono's FileStream writes a read buffer back out with the next short write, so reading and
            // writing use a stream each.
            using (FileStream fsRx = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (FileStream fsTx = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                StringBuilder sbFrame = new StringBuilder();
                int b;
                while ((b = fsRx.ReadByte()) != -1)
                {
                    if (b != 0x0D && b != 0x04)
                    {
                        sbFrame.Append((char)b);
                        continue;
                    }

                    string strFrame = sbFrame.ToString();
                    string strReply = null;
                    sbFrame.Clear();

                    if (strFrame.StartsWith("\x05") && strFrame.Length >= 3)
                    {
                        // TestSend: payload, then the byte sum of the payload in two hex digits.
                        string strPayload = strFrame.Substring(1, strFrame.Length - 3);
                        byte bSum = 0;
                        foreach (byte bChar in Encoding.ASCII.GetBytes(strPayload))
                            bSum += bChar;
                        bool bRight = Convert.ToByte(strFrame.Substring(strFrame.Length - 2), 16) == bSum;
                        Console.Error.WriteLine("<- test frame " + strFrame.Substring(1) + ", checksum " + (bRight ? "right" : "wrong"));
                        continue;
                    }

                    Console.Error.WriteLine("<- " + strFrame);
                    if (strFrame.StartsWith(";00") && !bLegacy)
                    {
                        strReply = string.Format(";00{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}", bType, byte.Parse(strFW[0]), byte.Parse(strFW[1]), byte.Parse(strHW[0]), byte.Parse(strHW[1]));
                    }
                    else if (strFrame.StartsWith(";01"))
                    {
                        strReply = string.Format(";02{0:X1}{1:X1}{2:X1}", nSJW, nBS1, nBS2) + nPrescaler.ToString(bLegacy ? "X2" : "X4") +
                                   (bExtended ? "E" + u32CANID.ToString("X8") : "S" + u32CANID.ToString("X3"));
                    }
                    else if (strFrame.StartsWith(";03") || strFrame.StartsWith(";04"))
                    {
                        bExtended = strFrame[2] == '4';
                        u32CANID = Convert.ToUInt32(strFrame.Substring(3), 16);
                        if (bLegacy)
                            strReply = strFrame;
                    }
                    else if (strFrame.StartsWith(";05"))
                    {
                        nSJW = Convert.ToInt32(strFrame.Substring(3, 1), 16);
                        nBS1 = Convert.ToInt32(strFrame.Substring(4, 1), 16);
                        nBS2 = Convert.ToInt32(strFrame.Substring(5, 1), 16);
                        nPrescaler = Convert.ToInt32(strFrame.Substring(6), 16);
                    }
                    else if (strFrame.StartsWith(";06"))
                    {
                        strReply = ";07" + args[4 + nPayload];
                        nPayload = (nPayload + 1) % (args.Length - 4);
                    }

                    if (strReply != null)
                    {
                        Console.Error.WriteLine("-> " + strReply);
                        byte[] pReply = Encoding.ASCII.GetBytes(strReply + "\r");
                        fsTx.Write(pReply, 0, pReply.Length);
                        fsTx.Flush();
                    }
                }
            }
            return 0;
        }
    }
}
