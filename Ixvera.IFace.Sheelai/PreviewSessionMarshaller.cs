using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
namespace Ixvera.IFace.Sheelai
{
  /// <summary>
  /// This class marshals an object of type IPreviewSession
  /// </summary>
  public static class PreviewSessionMarshaller
  {
    public static int SizeOf(IPreviewSession value)
    {
      // Always a 4-byte Int32 stub id.
      return 4; // Id
    }

    public static void Encode(BinaryWriter toSend, IPreviewSession previewSession, ConnectionHandler ch)
    {
      // The given input for the previewSession might not always be
      // a proxy. It might for example be an imposer
      // instead. In that case, we need to create a stub
      // for this class, if we haven't already, and then
      // return the id of this stub.
      if(ch.IsServer)
      {
        // An existing stub for the same instance is reused, keeping one id per session.
        PreviewSessionStub stub = (PreviewSessionStub)ch.GetOrCreateStub(previewSession, typeof(IPreviewSession), (int id) => new PreviewSessionStub(previewSession, id, ch));
        toSend.Write(stub.Id);
      }
      else
      {
        // The cast throws if the client passes a session not obtained from the server.
        PreviewSessionProxy proxy = (PreviewSessionProxy)previewSession;
        toSend.Write(proxy.StubId);
      }
    }

    public static IPreviewSession Decode(BinaryReader data, ConnectionHandler ch)
    {
      IPreviewSession result = null;
      int proxyId = data.ReadInt32();
      // On the client the id is wrapped in a proxy, reused when one already exists for that id.
      if(!ch.IsServer)
      {
        result = (IPreviewSession)ch.GetOrCreateProxy(proxyId, () => new PreviewSessionProxy(proxyId, ch));
      }
      else
      {
        // On the server the id must name a stub it registered before.
        result  = (IPreviewSession)ch.GetStub(proxyId).Instance;
      }
      return result;
    }
  }
}
