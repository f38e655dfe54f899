using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
namespace Ixvera.IFace.Sheelai
{
  /// <summary>
  /// This class marshals an object of type IDeliverset
  /// </summary>
  public static class DeliversetMarshaller
  {
    public static int SizeOf(IDeliverset value)
    {
      // Always a 4-byte Int32 stub id.
      return 4; // Id
    }

    public static void Encode(BinaryWriter toSend, IDeliverset deliverset, ConnectionHandler ch)
    {
      // The given input for the deliverset might not always be
      // a proxy. It might for example be an imposer
      // instead. In that case, we need to create a stub
      // for this class, if we haven't already, and then
      // return the id of this stub.
      if(ch.IsServer)
      {
        // An existing stub for this instance is reused, so a deliverset keeps one id while
        // registered.
        DeliversetStub stub = (DeliversetStub)ch.GetOrCreateStub(deliverset, typeof(IDeliverset), (int id) => new DeliversetStub(deliverset, id, ch));
        toSend.Write(stub.Id);
      }
      else
      {
        // The cast throws if a client passes a deliverset not received from the server.
        DeliversetProxy proxy = (DeliversetProxy)deliverset;
        toSend.Write(proxy.StubId);
      }
    }

    public static IDeliverset Decode(BinaryReader data, ConnectionHandler ch)
    {
      IDeliverset result = null;
      int proxyId = data.ReadInt32();
      // On the client every id refers to a server stub and becomes a proxy, reused if already
      // known.
      if(!ch.IsServer)
      {
        result = (IDeliverset)ch.GetOrCreateProxy(proxyId, () => new DeliversetProxy(proxyId, ch));
      }
      else
      {
        // On the server the id must name a stub it registered earlier.
        result  = (IDeliverset)ch.GetStub(proxyId).Instance;
      }
      return result;
    }
  }
}
