using UnityEngine;

using System.IO;

class ByteArray
{
	
	MemoryStream stream;
	BinaryWriter writer;
	
	public ByteArray()
	{
		stream = new MemoryStream();
		writer = new BinaryWriter(stream);
	}

	public void writeByte(byte value)
	{
		writer.Write(value);
	}
	
	public byte[] GetAllBytes()
	{
		byte[] b = new byte[stream.Length];
		//Have to set position back to zero to allow reading
		stream.Position = 0;
		stream.Read(b, 0, b.Length);
		return b;
	}
}
