// Stand-in for Easy Save 2: writes each value through its registered ES2Type into bytes kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace ES2Types
{
}

public class ES2
{
    /// <summary>
    /// Keeps the written bytes as a Base64 string in PlayerPrefs, with the whole identifier as the
    /// key, unlike Easy Save 2, which by default writes to a file in persistent storage named by
    /// the identifier.
    /// </summary>
    public static void Save<T>(T data, string identifier)
    {
        MemoryStream stream = new MemoryStream();
        new ES2Writer(stream).Write(data);
        PlayerPrefs.SetString(identifier, Convert.ToBase64String(stream.ToArray()));
    }

    public static T Load<T>(string identifier)
    {
        return new ES2Reader(new MemoryStream(Convert.FromBase64String(PlayerPrefs.GetString(identifier)))).Read<T>();
    }

    public static bool Exists(string identifier)
    {
        return PlayerPrefs.HasKey(identifier);
    }
}

public static class ES2TypeManager
{
    public static Dictionary<Type, ES2Type> types;
}

public class ES2Type
{
    public Type type;
    public byte key;

    public ES2Type(Type type)
    {
        this.type = type;
    }

    public virtual void Write(object data, ES2Writer writer)
    {
        throw new NotSupportedException("The Easy Save stand-in does not save " + type.Name);
    }

    public virtual object Read(ES2Reader reader)
    {
        throw new NotSupportedException("The Easy Save stand-in does not load " + type.Name);
    }
}

public class ES2Writer
{
    BinaryWriter writer;

    public ES2Writer(Stream stream)
    {
        writer = new BinaryWriter(stream);
    }

    public void Write(byte value)
    {
        writer.Write(value);
    }

    public void Write(int value)
    {
        writer.Write(value);
    }

    public void Write(float value)
    {
        writer.Write(value);
    }

    public void Write(string value)
    {
        writer.Write(value);
    }

    public void Write<T>(T data)
    {
        ES2TypeManager.types[typeof(T)].Write(data, this);
    }

    public void Write<T>(T[] data)
    {
        Write(data.Length);
        foreach (T item in data)
        {
            Write(item);
        }
    }
}

public class ES2Reader
{
    BinaryReader reader;

    public ES2Reader(Stream stream)
    {
        reader = new BinaryReader(stream);
    }

    public byte Read_byte()
    {
        return reader.ReadByte();
    }

    public int Read_int()
    {
        return reader.ReadInt32();
    }

    public float Read_float()
    {
        return reader.ReadSingle();
    }

    public string Read_string()
    {
        return reader.ReadString();
    }

    public T Read<T>()
    {
        return (T)ES2TypeManager.types[typeof(T)].Read(this);
    }

    public T[] ReadArray<T>(ES2Type type)
    {
        T[] items = new T[Read_int()];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = (T)type.Read(this);
        }
        return items;
    }
}
