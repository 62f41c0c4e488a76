/*
 * Compresses text or byte arrays into byte arrays with C1Zip streams over a MemoryStream, and
 * expands them again. CompressData(string) pairs with ExpandData, and CompressData(byte[]) pairs
 * with ExpandDataArray, which expects the length prefix its partner writes.
 */
using System.IO;
using C1.C1Zip;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema 
{
  /// <summary>
  /// Summary description for mibeDexCompress.
  /// </summary>
  internal sealed class mibeDexCompress 
  {
    private mibeDexCompress() 
    {
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    static internal byte[] CompressData(string sData)
    {

      MemoryStream oMemoryStream = new MemoryStream();
      C1ZStreamWriter oCompressStream = new C1ZStreamWriter(oMemoryStream);
      StreamWriter oStreamWriter = new StreamWriter(oCompressStream);

      oStreamWriter.Write(sData);
      // Closing the writer also closes the compression stream, so its final block reaches the
      // memory stream before the bytes are read.
      oStreamWriter.Close();
      return oMemoryStream.ToArray();
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    static internal byte[] CompressData(byte[] data)
    {
      MemoryStream oMemoryStream = new MemoryStream();
      C1ZStreamWriter oCompressStream = new C1ZStreamWriter(oMemoryStream);
      BinaryWriter writer = new BinaryWriter(oCompressStream);

      // The length goes in first, inside the compressed stream, so ExpandDataArray knows how many
      // bytes to read back. A 3-byte array becomes the int 3 followed by those 3 bytes, before
      // compression.
      writer.Write(data.Length);
      writer.Write(data);
      writer.Close();
      return oMemoryStream.ToArray();
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    static internal string ExpandData(byte[] Data)
    {
      MemoryStream oMemoryStream = new MemoryStream(Data);
      C1ZStreamReader oDecompressStream = new C1ZStreamReader(oMemoryStream);
      StreamReader oStreamReader = new StreamReader(oDecompressStream);

      // This StreamReader and the StreamWriter in CompressData both use UTF-8 by default, so text
      // round-trips unchanged.
      return oStreamReader.ReadToEnd();
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    static internal byte[] ExpandDataArray(byte[] data)
    {
      MemoryStream oMemoryStream = new MemoryStream(data);
      C1ZStreamReader oDecompressStream = new C1ZStreamReader(oMemoryStream);
      BinaryReader reader = new BinaryReader(oDecompressStream);

      // Reads the 4-byte prefix, then exactly that many bytes.
      int length = reader.ReadInt32();
      return reader.ReadBytes(length);
    }
  }
}
