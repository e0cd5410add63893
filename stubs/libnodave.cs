// Replacement for libnodave's .NET class, which no package registry serves. It holds only what
// Form1 calls and speaks S7 over ISO-on-TCP (RFC 1006) itself, in the frames that
// ../shared/s7-frames.md lays out, so that it talks to a real PLC as well as to stubs/plc.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

public class libnodave
{
    public const int daveProtoISOTCP = 122;
    public const int daveSpeed187k = 2;
    public const int daveInputs = 0x81;
    public const int daveOutputs = 0x82;
    public const int daveDB = 0x84;

    public struct daveOSserialType
    {
        public int rfd;
        public int wfd;
    }

    static readonly Dictionary<int, Socket> sockets = new Dictionary<int, Socket>();

    /// <summary>Opens a TCP connection; returns its handle (> 0), or 0 when it can't.</summary>
    public static int openSocket(int port, string host)
    {
        try
        {
            Socket socket = new TcpClient(host, port).Client;
            lock (sockets)
            {
                sockets.Add(sockets.Count + 1, socket);
                return sockets.Count;
            }
        }
        catch (SocketException)
        {
            return 0;
        }
    }

    /// <summary>Closes the TCP connection that openSocket returned as fd.</summary>
    public static void closeSocket(int fd)
    {
        lock (sockets)
            sockets[fd].Close();
    }

    public class daveInterface
    {
        internal readonly Socket socket;

        public daveInterface(daveOSserialType fds, string name, int localMPI, int protocol, int speed)
        {
            lock (sockets)
                sockets.TryGetValue(fds.rfd, out socket);
        }

        /// <summary>How long, in milliseconds, a reply is awaited.</summary>
        public void setTimeout(int ms)
        {
            socket.ReceiveTimeout = ms;
        }

        /// <summary>ISO-on-TCP has no adapter to set up.</summary>
        public int initAdapter()
        {
            return 0;
        }
    }

    public class daveConnection
    {
        readonly Socket socket;
        readonly int rack;
        readonly int slot;
        int reference;

        public daveConnection(daveInterface di, int mpi, int rack, int slot)
        {
            socket = di.socket;
            this.rack = rack;
            this.slot = slot;
        }

        /// <summary>COTP connection request, then S7 setup communication; 0 when both are answered.</summary>
        public int connectPLC()
        {
            byte[] confirm = exchange(new byte[] { 0x11, 0xE0, 0, 0, 0, 1, 0, 0xC0, 1, 0x0A, 0xC1, 2, 1, 0, 0xC2, 2, 1, (byte)(rack * 32 + slot) });
            if (confirm == null || confirm[1] != 0xD0)
                return -1;
            return job(new byte[] { 0xF0, 0, 0, 1, 0, 1, 480 >> 8, 480 & 0xFF }, new byte[0]) == null ? -1 : 0;
        }

        /// <summary>Reads len bytes from start into buffer: 0 on success, else the PLC's return code or -1.</summary>
        public int readBytes(int area, int DBnumber, int start, int len, byte[] buffer)
        {
            byte[] data = job(item(4, area, DBnumber, start, len), new byte[0]);
            if (data == null)
                return -1;
            if (data[0] != 0xFF)
                return data[0];
            Array.Copy(data, 4, buffer, 0, len);
            return 0;
        }

        /// <summary>Writes len bytes of buffer to start: 0 on success, else the PLC's return code or -1.</summary>
        public int writeBytes(int area, int DBnumber, int start, int len, byte[] buffer)
        {
            byte[] data = new byte[4 + len];
            data[1] = 4;
            data[2] = (byte)(len * 8 >> 8);
            data[3] = (byte)(len * 8);
            Array.Copy(buffer, 0, data, 4, len);
            byte[] reply = job(item(5, area, DBnumber, start, len), data);
            if (reply == null)
                return -1;
            return reply[0] == 0xFF ? 0 : reply[0];
        }

        // The parameter of a read var (4) or write var (5) with one item.
        static byte[] item(int function, int area, int DBnumber, int start, int len)
        {
            int bit = start * 8;
            return new byte[] { (byte)function, 1, 0x12, 0x0A, 0x10, 2, (byte)(len >> 8), (byte)len,
                (byte)(DBnumber >> 8), (byte)DBnumber, (byte)area, (byte)(bit >> 16), (byte)(bit >> 8), (byte)bit };
        }

        // Sends one S7 job and returns the reply's data, or null when no fitting reply without error comes.
        byte[] job(byte[] parameter, byte[] data)
        {
            reference = (reference + 1) & 0xFFFF;
            byte[] request = new byte[13 + parameter.Length + data.Length];
            new byte[] { 2, 0xF0, 0x80, 0x32, 1, 0, 0, (byte)(reference >> 8), (byte)reference,
                (byte)(parameter.Length >> 8), (byte)parameter.Length, (byte)(data.Length >> 8), (byte)data.Length }.CopyTo(request, 0);
            parameter.CopyTo(request, 13);
            data.CopyTo(request, 13 + parameter.Length);
            byte[] reply = exchange(request);
            if (reply == null || reply.Length < 16 || reply[3] != 0x32 || reply[4] != 3
                || (reply[7] << 8 | reply[8]) != reference || reply[13] != 0 || reply[14] != 0 || reply[15] != parameter[0])
                return null;
            int dataStart = 15 + (reply[9] << 8 | reply[10]);
            byte[] result = new byte[reply.Length - dataStart];
            Array.Copy(reply, dataStart, result, 0, result.Length);
            return result;
        }

        // Sends a TPKT packet around payload and returns the payload of the packet that answers it, or null.
        byte[] exchange(byte[] payload)
        {
            try
            {
                byte[] packet = new byte[4 + payload.Length];
                packet[0] = 3;
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                payload.CopyTo(packet, 4);
                socket.Send(packet);
                byte[] header = receive(4);
                return header == null ? null : receive((header[2] << 8 | header[3]) - 4);
            }
            catch (SocketException)
            {
                return null;
            }
        }

        byte[] receive(int count)
        {
            byte[] bytes = new byte[count];
            for (int got = 0; got < count; )
            {
                int n = socket.Receive(bytes, got, count - got, SocketFlags.None);
                if (n == 0)
                    return null;
                got += n;
            }
            return bytes;
        }
    }
}
