// Stand-in for Easy Save 2: values saved in real files under Application.persistentDataPath;
// "C1.txt?tag=Power" is the value tagged Power in the file C1.txt (kept as JSON, tag by tag).
// ES2Type, ES2Writer and ES2Reader as a custom type such as ES2_AudioClip uses them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
    static void Split(string identifier, out string file, out string tag)
    {
        // Everything after "?tag=" becomes the tag, so further parameters that Easy Save 2 reads
        // from an identifier, such as &encrypt=true, stay part of the tag in this stub.
        int q = identifier.IndexOf("?tag=", StringComparison.Ordinal);
        file = Path.Combine(Application.persistentDataPath, q < 0 ? identifier : identifier.Substring(0, q));
        tag = q < 0 ? "" : identifier.Substring(q + 5);
    }

    static Dictionary<string, JsonElement> Read(string file)
    {
        if (!File.Exists(file)) return new Dictionary<string, JsonElement>();
        return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file));
    }

    public static void Save<T>(T data, string identifier)
    {
        Split(identifier, out string file, out string tag);
        Dictionary<string, JsonElement> values = Read(file);
        values[tag] = JsonSerializer.SerializeToElement(data);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, JsonSerializer.Serialize(values));
    }

    public static T Load<T>(string identifier)
    {
        Split(identifier, out string file, out string tag);
        if (!File.Exists(file)) throw new FileNotFoundException("No file exists with the path " + file);
        if (!Read(file).TryGetValue(tag, out JsonElement value)) throw new KeyNotFoundException("No tag '" + tag + "' exists in " + file);
        return value.Deserialize<T>();
    }

    public static bool Exists(string identifier)
    {
        Split(identifier, out string file, out string tag);
        return File.Exists(file) && (tag == "" || Read(file).ContainsKey(tag));
    }

    public static void DeleteDefaultFolder()
    {
        if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
    }
}

public class ES2TypeManager
{
    public enum DataType { Float, Int, String, AudioClip }

    internal static ES2Type Get(Type type)
    {
        // Only float has a type in this stub, and any other type throws NotSupportedException,
        // whereas Easy Save 2 has types for int, string and many Unity types.
        return type == typeof(float) ? new ES2_float() : throw new NotSupportedException("ES2 has no type for " + type.Name);
    }
}

public abstract class ES2Type
{
    public readonly Type type;
    public ES2TypeManager.DataType key;

    protected ES2Type(Type type) { this.type = type; }

    public abstract void Write(object data, ES2Writer writer);
    public abstract object Read(ES2Reader reader);
}

public sealed class ES2_float : ES2Type
{
    public ES2_float() : base(typeof(float)) { key = ES2TypeManager.DataType.Float; }

    public override void Write(object data, ES2Writer writer) { writer.writer.Write((float)data); }
    public override object Read(ES2Reader reader) { return reader.reader.ReadSingle(); }
}

public class ES2Writer
{
    public readonly BinaryWriter writer;

    public ES2Writer(Stream stream) { writer = new BinaryWriter(stream); }

    public void Write<T>(T[] param)
    {
        ES2Type type = ES2TypeManager.Get(typeof(T));
        writer.Write(param.Length);
        foreach (T item in param) type.Write(item, this);
    }
}

public class ES2Reader
{
    public readonly BinaryReader reader;

    public ES2Reader(Stream stream) { reader = new BinaryReader(stream); }

    public T[] ReadArray<T>(ES2Type type)
    {
        T[] items = new T[reader.ReadInt32()];
        for (int i = 0; i < items.Length; i++) items[i] = (T)type.Read(this);
        return items;
    }
}
