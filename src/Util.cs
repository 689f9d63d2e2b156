using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;

public static class Util
{
	public static string GetColorText(string text, string color)
	{
		return "<color=" + color + ">" + text + "</color>";
	}

	public static float get2dDistance(Vector2 a, Vector2 b)
	{
		return Vector2.Distance(a, b);
	}

	/// <summary>
	/// The stream holds the type's name on its first line and the object as XML after it, so
	/// DeserializeFromStream needs no type.
	/// </summary>
	public static MemoryStream SerializeToStream<T>(T obj)
	{
		MemoryStream stream = new MemoryStream();
		byte[] header = Encoding.UTF8.GetBytes(obj.GetType().FullName + "\n");
		stream.Write(header, 0, header.Length);
		new XmlSerializer(obj.GetType()).Serialize(stream, obj);
		stream.Position = 0;
		return stream;
	}

	public static object DeserializeFromStream(MemoryStream stream)
	{
		StringBuilder name = new StringBuilder();
		int b;
		while ((b = stream.ReadByte()) > 0 && b != '\n')
			name.Append((char)b);

		Type type = Type.GetType(name.ToString(), true);
		return new XmlSerializer(type).Deserialize(stream);
	}
}
