using System.IO;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
namespace Ixvera.IFace.Sheelai
{
  /// <summary>
  /// This class marshals an object of type IJob
  /// </summary>
  public static class JobMarshaller
  {
    public static int SizeOf(IJob value)
    {
      // The id is always written as a 4-byte Int32.
      return 4; // Id
    }

    public static void Encode(BinaryWriter toSend, IJob job, ConnectionHandler ch)
    {
      // The given input for the job might not always be
      // a proxy. It might for example be an imposer
      // instead. In that case, we need to create a stub
      // for this class, if we haven't already, and then
      // return the id of this stub.
      if(ch.IsServer)
      {
        // Reuses the stub already registered for this instance so the same job keeps the same id.
        JobStub stub = (JobStub)ch.GetOrCreateStub(job, typeof(IJob), (int id) => new JobStub(job, id, ch));
        toSend.Write(stub.Id);
      }
      else
      {
        // The cast throws if a client passes a job that was not received from the server.
        JobProxy proxy = (JobProxy)job;
        toSend.Write(proxy.StubId);
      }
    }

    public static IJob Decode(BinaryReader data, ConnectionHandler ch)
    {
      IJob result = null;
      int proxyId = data.ReadInt32();
      // On the client every job id refers to a server stub and is wrapped in a proxy, reused if
      // one exists.
      if(!ch.IsServer)
      {
        result = (IJob)ch.GetOrCreateProxy(proxyId, () => new JobProxy(proxyId, ch));
      }
      else
      {
        // On the server the id must name a stub it created earlier.
        result  = (IJob)ch.GetStub(proxyId).Instance;
      }
      return result;
    }
  }
}
