/*
 * Assembles u-blox binary frames in TxBuffer and checksums them. BuildMessage writes the six-byte
 * header, the caller then puts the payload from index 6 onward, and SetChecksum appends two
 * checksum bytes after that payload. ComputeChecksum runs the same two-byte running sum over a
 * received frame. FormatNmeaChecksum XORs the characters of a text sentence.
 */
using _UbloxConfGnss;

internal sealed class UbxPacketBuilder{
  public int SequenceNumber;
  public byte[] WorkBuffer = new byte[500];
  public CFG_GNSS GnssConfig = new CFG_GNSS();
  public byte[] TxBuffer = new byte[200];
  public UbxPacketBuilder.UbxResponse Response = new UbxPacketBuilder.UbxResponse();

  public void BuildMessage(Clase msgClass, UbxMessageId msgId, short length){
    TxBuffer[0] = 181;
    TxBuffer[1] = 98;
    TxBuffer[2] = (byte)msgClass;
    TxBuffer[3] = (byte)msgId;
    TxBuffer[4] = (byte)length;
    TxBuffer[5] = (byte)(length >> 8);
  }

  /// <summary>
  /// Uses only the low length byte: with length 3 it sums indices 2 through 8 (class, id, both
  /// length bytes, payload) and writes the two sums at 9 and 10.
  /// </summary>
  public void SetChecksum(){
    int length = TxBuffer[4];
    int count = TxBuffer[4] + 4;
    byte ckA = 0;
    byte ckB = 0;
    for (int i = 0; i < count; i++) {
      ckA += TxBuffer[2 + i];
      ckB += ckA;
    }
    TxBuffer[6 + length] = ckA;
    TxBuffer[7 + length] = ckB;
  }

  public short ComputeChecksum(byte[] frame){
    int end = frame[4] + 6;
    byte ckA = 0;
    byte ckB = 0;
    for (int i = 2; i < end; i++) {
      ckA += frame[i];
      ckB += ckA;
    }
    // The second sum goes in the high byte and the first sum in the low byte.
    short checksum = (short)(ckB << 8 | ckA);
    return checksum;
  }

  public string FormatNmeaChecksum(string sentence){
    byte checksum = 0;
    // Starts after the first character and stops at '*'. The sentence must contain a '*'.
    for (int i = 1; sentence[i] != '*'; i++) {
      checksum = (byte)(checksum ^ sentence[i]);
    }
    string result = string.Format(ResourceStrings.GetString(2093686558), (object)checksum);
    return result;
  }

  public sealed class UbxResponse{
    public string Description;
    public int Length;
    public byte MsgClass;
    public byte MsgId;
    public short PayloadChecksum;
    public byte[] Data = new byte[264];
  }
}

namespace _UbloxConfGnss{
  public class CFG_GNSS{
    public byte msgVer;
    public byte numTrkChHw;
    public byte numTrkChUse;
    public byte numConfigBlocks;
    public BlockGnss[] BlockGnss1 = new BlockGnss[8];
  }
}
