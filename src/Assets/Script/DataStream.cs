// Reader of a level file's bytes: 32-bit ints and floats in the given byte order, strings with a 16-bit length.
using System;
using System.Text;

/// <summary>
/// 关卡数据读取流: 整数与浮点按字节序读取, 字符串为2字节长度加UTF-8
/// </summary>
public class DataStream
{
    private byte[] _data;
    private int _pos;
    private bool _bigEndian;

    public DataStream(byte[] p_data, bool p_bigEndian)
    {
        _data = p_data;
        _bigEndian = p_bigEndian;
    }

    private byte[] Read(int p_count)
    {
        byte[] l_bytes = new byte[p_count];
        Array.Copy(_data, _pos, l_bytes, 0, p_count);
        _pos += p_count;
        if (_bigEndian == BitConverter.IsLittleEndian)
        {
            Array.Reverse(l_bytes);
        }
        return l_bytes;
    }

    public int ReadSInt32()
    {
        return BitConverter.ToInt32(Read(4), 0);
    }

    public float ReadFloat()
    {
        return BitConverter.ToSingle(Read(4), 0);
    }

    public string ReadString16()
    {
        int l_len = BitConverter.ToUInt16(Read(2), 0);
        string l_str = Encoding.UTF8.GetString(_data, _pos, l_len);
        _pos += l_len;
        return l_str;
    }

    public void Close()
    {
        _data = null;
    }
}
