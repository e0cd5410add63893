// PLC stand-in: plays the Siemens S7 device for runs and tests on this machine; it is no PLC.
// It listens on 127.0.0.1 port 102, serves each connection on its own thread and answers the
// frames of ../shared/s7-frames.md (connection request, setup communication, read var and write
// var with one item) from its own memory of inputs (I), outputs (Q) and data blocks (DBn.).
// Its arguments set that memory, e.g. `I0=5 DB17.200=1,2,3,4`; it prints a line for each read
// and write it serves.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

public class Plc : IDisposable
{
    /// <summary>Memory by name: "I", "Q" and "DB17." and so on, each a byte array.</summary>
    public readonly Dictionary<string, byte[]> Memory = new Dictionary<string, byte[]>
    {
        { "I", new byte[128] },
        { "Q", new byte[128] },
    };

    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 102);

    static void Main(string[] args)
    {
        new Plc(args);
        Console.WriteLine("PLC stand-in listening on 127.0.0.1:102");
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>Sets memory from arguments such as I0=5 or DB17.200=1,2,3,4 and starts listening.</summary>
    public Plc(params string[] args)
    {
        foreach (string arg in args)
        {
            Match m = Regex.Match(arg, @"^(.*?)(\d+)=([\d,]+)$");
            string name = m.Groups[1].Value;
            int start = int.Parse(m.Groups[2].Value);
            byte[] values = m.Groups[3].Value.Split(',').Select(byte.Parse).ToArray();
            byte[] block;
            Memory.TryGetValue(name, out block);
            if (block == null || block.Length < start + values.Length)
                Array.Resize(ref block, start + values.Length);
            values.CopyTo(block, start);
            Memory[name] = block;
        }
        listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public void Dispose()
    {
        listener.Stop();
    }

    void Accept()
    {
        try
        {
            while (true)
            {
                Socket socket = listener.AcceptSocket();
                new Thread(() => Serve(socket)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
    }

    void Serve(Socket socket)
    {
        using (socket)
        {
            try
            {
                byte[] packet;
                while ((packet = Receive(socket)) != null)
                {
                    byte[] reply = packet[5] == 0xE0 ? Confirm(packet) : Answer(packet);
                    if (reply == null)
                        return;
                    socket.Send(reply);
                }
            }
            catch (SocketException)
            {
            }
        }
    }

    // One whole TPKT packet, or null when the client has closed the connection.
    static byte[] Receive(Socket socket)
    {
        byte[] packet = new byte[4];
        for (int got = 0; got < packet.Length; )
        {
            int n = socket.Receive(packet, got, packet.Length - got, SocketFlags.None);
            if (n == 0)
                return null;
            got += n;
            if (got == 4)
                Array.Resize(ref packet, packet[2] << 8 | packet[3]);
        }
        return packet;
    }

    // The COTP connection confirm: the request's shape with D0 in place of E0.
    static byte[] Confirm(byte[] request)
    {
        byte[] reply = (byte[])request.Clone();
        reply[5] = 0xD0;
        return reply;
    }

    // The ack-data that answers an S7 job, or null for a job it does not know.
    byte[] Answer(byte[] request)
    {
        int parameterLength = request[13] << 8 | request[14];
        byte[] parameter = new byte[parameterLength];
        Array.Copy(request, 17, parameter, 0, parameterLength);
        byte[] data;
        switch (parameter[0])
        {
            case 0xF0:
                int size = Math.Min(parameter[6] << 8 | parameter[7], 480);
                parameter[6] = (byte)(size >> 8);
                parameter[7] = (byte)size;
                data = new byte[0];
                break;
            case 0x04:
            case 0x05:
                data = Access(parameter, request, 17 + parameterLength);
                parameter = new byte[] { parameter[0], 1 };
                break;
            default:
                return null;
        }
        byte[] reply = new byte[19 + parameter.Length + data.Length];
        new byte[] { 3, 0, (byte)(reply.Length >> 8), (byte)reply.Length, 2, 0xF0, 0x80, 0x32, 3, 0, 0, request[11], request[12],
            (byte)(parameter.Length >> 8), (byte)parameter.Length, (byte)(data.Length >> 8), (byte)data.Length, 0, 0 }.CopyTo(reply, 0);
        parameter.CopyTo(reply, 19);
        data.CopyTo(reply, 19 + parameter.Length);
        return reply;
    }

    // Serves the read var (04) or write var (05) item in parameter; a write's bytes follow its
    // 4-byte data header at dataStart in request. Returns the reply's data.
    byte[] Access(byte[] parameter, byte[] request, int dataStart)
    {
        int length = parameter[6] << 8 | parameter[7];
        int db = parameter[8] << 8 | parameter[9];
        int area = parameter[10];
        int start = (parameter[11] << 16 | parameter[12] << 8 | parameter[13]) >> 3;
        string name = area == 0x81 ? "I" : area == 0x82 ? "Q" : area == 0x84 ? "DB" + db + "." : "";
        bool write = parameter[0] == 5;
        byte[] block;
        byte returnCode;
        byte[] bytes = new byte[0];
        lock (Memory)
        {
            if (!Memory.TryGetValue(name, out block))
                returnCode = 0x0A;
            else if (start + length > block.Length)
                returnCode = 0x05;
            else
            {
                returnCode = 0xFF;
                if (write)
                    Array.Copy(request, dataStart + 4, block, start, length);
                bytes = new byte[length];
                Array.Copy(block, start, bytes, 0, length);
            }
        }
        Console.WriteLine("{0} {1}{2} {3} bytes: {4}", write ? "write" : "read", name, start, length,
            returnCode == 0xFF ? string.Join(",", bytes) : "return code " + returnCode.ToString("X2"));
        if (write)
            return new byte[] { returnCode };
        if (returnCode != 0xFF)
            return new byte[] { returnCode, 0, 0, 0 };
        byte[] data = new byte[4 + length];
        data[0] = 0xFF;
        data[1] = 4;
        data[2] = (byte)(length * 8 >> 8);
        data[3] = (byte)(length * 8);
        bytes.CopyTo(data, 4);
        return data;
    }
}
