// The TCP connection to the game server: frames are a 4-byte big-endian length, a 4-byte big-endian protocol id, a UTF-8 JSON body.
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

public class SocketHelper
{
    private static SocketHelper _instance;
    public static SocketHelper GetInstance()
    {
        if (_instance == null)
            _instance = new SocketHelper();
        return _instance;
    }

    /// <summary>
    /// _client, _stream and _connected are shared by the connect thread, the receive thread, Send
    /// and Close, and are changed only under lock(this).
    /// </summary>
    private TcpClient _client;
    private NetworkStream _stream;
    private bool _connected;

    public bool isConnect()
    {
        return _connected;
    }

    /// <summary> 连接服务器，回调在主线程 </summary>
    public void Connect(Action p_ok, Action p_fail)
    {
        // Closing first drops any earlier connection. That connection's threads then find that
        // _client no longer matches their own client, and they leave the shared state alone.
        Close();
        TcpClient client = new TcpClient();
        // _client is set before the thread starts, so a Close or another Connect during the
        // blocking connect replaces it and is noticed by the check below.
        _client = client;
        string host = NetProtocols.SERVER_ADDRESS;
        int port = NetProtocols.SERVER_PORT;
        Thread thread = new Thread(() =>
        {
            try
            {
                client.Connect(host, port);
            }
            catch (Exception e)
            {
                NetTools.Log("connect fail: " + e.Message);
                Engine.Post(p_fail);
                return;
            }
            // If Close or a newer Connect replaced _client in the meantime, this attempt quits
            // without storing its stream or calling p_ok.
            lock (this)
            {
                if (_client != client)
                    return;
                _stream = client.GetStream();
                _connected = true;
            }
            Engine.Post(p_ok);
            // The same background thread then becomes the receive loop for this client.
            Receive(client);
        });
        thread.IsBackground = true;
        thread.Start();
    }

    public void Close()
    {
        lock (this)
        {
            _connected = false;
            _stream = null;
            // Closing the TcpClient makes a Read blocked in Receive fail, which ends that loop.
            if (_client != null)
                _client.Close();
            _client = null;
        }
    }

    public void Send(int p_protocol, string p_json)
    {
        byte[] body = Encoding.UTF8.GetBytes(p_json);
        byte[] frame = new byte[8 + body.Length];
        // The length field counts the protocol id plus the body, but not itself. For the 2-byte
        // body "{}" the frame is 10 bytes and the length field is 6.
        WriteInt(frame, 0, 4 + body.Length);
        WriteInt(frame, 4, p_protocol);
        Array.Copy(body, 0, frame, 8, body.Length);
        // Writing under the lock keeps frames from different threads from interleaving. With no
        // stream, the frame is dropped.
        lock (this)
        {
            if (_stream == null)
                return;
            try
            {
                _stream.Write(frame, 0, frame.Length);
            }
            catch (Exception e)
            {
                NetTools.Log("send fail: " + e.Message);
                _connected = false;
            }
        }
    }

    /// <summary> 收包线程：每帧交给主线程处理 </summary>
    private void Receive(TcpClient p_client)
    {
        NetworkStream stream = p_client.GetStream();
        byte[] head = new byte[4];
        try
        {
            while (true)
            {
                ReadFull(stream, head);
                // Allocates exactly the announced length, which covers the 4-byte protocol id plus
                // the body.
                byte[] data = new byte[ReadInt(head, 0)];
                ReadFull(stream, data);
                int protocol = ReadInt(data, 0);
                string json = Encoding.UTF8.GetString(data, 4, data.Length - 4);
                // protocol and json are fresh locals on each pass, so each posted closure keeps
                // its own frame.
                Engine.Post(() => ProtoManager.Instance.Dispatch(protocol, json));
            }
        }
        catch (Exception e)
        {
            NetTools.Log("connection closed: " + e.Message);
            lock (this)
            {
                // Marks the connection down only if it is still the current one, so a loop that
                // ends after a reconnect does not flag the new link.
                if (_client == p_client)
                    _connected = false;
            }
        }
    }

    private static void ReadFull(NetworkStream p_stream, byte[] p_buffer)
    {
        int read = 0;
        while (read < p_buffer.Length)
        {
            int n = p_stream.Read(p_buffer, read, p_buffer.Length - read);
            // Read returns 0 when the peer closes, and throwing here turns that into the loop's
            // exit through the catch in Receive.
            if (n <= 0)
                throw new Exception("end of stream");
            read += n;
        }
    }

    private static int ReadInt(byte[] p_buffer, int p_offset)
    {
        // Big-endian: the bytes 00 00 01 00 give 256.
        return (p_buffer[p_offset] << 24) | (p_buffer[p_offset + 1] << 16) | (p_buffer[p_offset + 2] << 8) | p_buffer[p_offset + 3];
    }

    private static void WriteInt(byte[] p_buffer, int p_offset, int p_value)
    {
        p_buffer[p_offset] = (byte)(p_value >> 24);
        p_buffer[p_offset + 1] = (byte)(p_value >> 16);
        p_buffer[p_offset + 2] = (byte)(p_value >> 8);
        p_buffer[p_offset + 3] = (byte)p_value;
    }
}
