/*
 * Passes an ISpreadListener as a 4-byte id, with roles the reverse of the session marshallers. The
 * client side hosts the real listener behind a SpreadListenerStub, and the server side holds a
 * SpreadListenerProxy that calls back to it.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
namespace Ixvera.IFace.Sheelai
{
  /// <summary>
  /// This class marshals an object of type ISpreadListener
  /// </summary>
  public static class SpreadListenerMarshaller
  {
    public static int SizeOf(ISpreadListener value)
    {
      return 4; // Id
    }

    public static void Encode(BinaryWriter toSend, ISpreadListener spreadListener, ConnectionHandler ch)
    {
      if (ch.IsServer)
      {
        // The server can only send a listener it first received, so the value must be a
        // SpreadListenerProxy or the cast throws.
        SpreadListenerProxy proxy = (SpreadListenerProxy)spreadListener;
        toSend.Write(proxy.StubId);
      }
      else
      {
        SpreadListenerStub stub = (SpreadListenerStub)ch.GetOrCreateStub(spreadListener, typeof(ISpreadListener), (int id) => new SpreadListenerStub(spreadListener, id, ch));
        toSend.Write(stub.Id);
      }
    }

    public static ISpreadListener Decode(BinaryReader data, ConnectionHandler ch)
    {
      ISpreadListener result = null;
      int proxyId = data.ReadInt32();
      if(ch.IsServer)
      {
        result = (ISpreadListener)ch.GetOrCreateProxy(proxyId, () => new SpreadListenerProxy(proxyId, ch));
      }
      else
      {
        result  = (ISpreadListener)ch.GetStub(proxyId).Instance;
      }
      return result;
    }
  }
}
