/*
 * Forwards calls on an IDeliverset across an IPC connection to the DeliversetStub with the same
 * stub id. Each method sizes a buffer, writes a header of stub id, module id and function id
 * followed by the marshalled arguments, and sends it through the ConnectionHandler. It then
 * decodes any return value from the reply and frees the reply. The proxy also keeps a reference
 * count, which ReleaseReferences hands to the stub in one DELIVERSET__REMOVE_REF message, called
 * either directly or from the finalizer, before it unregisters itself from the handler.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

using Ixvera.IFace.Sheelai;

namespace Ixvera.IFace.Sheelai {
/// <summary> Proxy for Deliverset </summary>
internal class DeliversetProxy : IDeliverset, IProxy {
	internal int StubId { get; private set; }
	private bool mDisposed = false;
	private ConnectionHandler mConnectionHandler;
	private byte mModuleId;
	private int mReferenceCount = 1; // Start at 1, so proxy always has (at least) 1 reference. 

	/// <summary> Constructor </summary>
	internal DeliversetProxy( int stubId, ConnectionHandler connectionHandler) {
		StubId = stubId;
		mConnectionHandler = connectionHandler;
		// The module id is looked up once here and stamped into every message header; the stub
		// reads it back before the function id.
		mModuleId = mConnectionHandler.GetModuleId("sheelai");
	}

	~DeliversetProxy() {
		// Exceptions are swallowed because one escaping a finalizer would end the process; the
		// flag check skips the release when ReleaseReferences already ran.
		try {
			if (!mDisposed) {
				ReleaseReferences();
			}
		} catch (Exception) {
		}
	}

	public void ReleaseReferences() {
		// Set first, so a later finalizer run does not send a second REMOVE_REF, even if the send
		// below throws.
		mDisposed = true;
		
		if ( mConnectionHandler.IsConnected) {
			// 13 is the same 9-byte header plus the reference count. When the connection is down
			// nothing is sent, but the proxy is still removed from the handler below.
			ByteStream msg = mConnectionHandler.Allocate(13);
			IntMarshaller.Encode(msg.Writer, StubId, mConnectionHandler);
			ByteMarshaller.Encode(msg.Writer, mModuleId, mConnectionHandler);
			IntMarshaller.Encode(msg.Writer, (int)FunctionID.DELIVERSET__REMOVE_REF, mConnectionHandler);
			// The whole count is sent so the stub subtracts it in one step through
			// DecreaseStubReferenceCount.
			IntMarshaller.Encode(msg.Writer, mReferenceCount, mConnectionHandler);
			ByteStream response = mConnectionHandler.Send(msg, true);
			mConnectionHandler.Free(response);
		}
		mConnectionHandler.RemoveProxy(StubId);
	}

	public void IncreaseReferenceCount() {
		lock (this) {
			++mReferenceCount;
		}
	}

	public ConnectionHandler GetConnectionHandler() {
		return mConnectionHandler;
	}

	/// <summary> Add an existing (PDLD) page </summary>
	public void AddPdlPage(PdlPageSettings settings, Int32 id) {
	    // 9 is the header written below: stub id, module id and function id. Argument sizes come
	    // from their marshallers so the buffer matches what Encode writes.
	    int size = 9  // header
		 + PdlPageSettingsMarshaller.SizeOf(settings) + IntMarshaller.SizeOf(id);

		ByteStream msg = mConnectionHandler.Allocate(size);
		// fill the header
		IntMarshaller.Encode(msg.Writer, StubId, mConnectionHandler);
		ByteMarshaller.Encode(msg.Writer, mModuleId, mConnectionHandler);
		IntMarshaller.Encode(msg.Writer, (int)FunctionID.DELIVERSET_ADD_PDL_PAGE, mConnectionHandler);
		// fill the arguments
		PdlPageSettingsMarshaller.Encode(msg.Writer, settings, mConnectionHandler);
		IntMarshaller.Encode(msg.Writer, id, mConnectionHandler);

		ByteStream response = mConnectionHandler.Send(msg, true);
		mConnectionHandler.Free(response);

		// Keeps the proxy reachable until the reply is handled, so the finalizer cannot release
		// the stub while this call is in flight.
		GC.KeepAlive(this);
	}
	
	/// <summary> Wraps up the creation of this Deliverset. </summary>
	public void CloseDeliverset(bool lastSetOfJob) {
	    int size = 9  // header
		 + BoolMarshaller.SizeOf(lastSetOfJob);

		ByteStream msg = mConnectionHandler.Allocate(size);
		// fill the header
		IntMarshaller.Encode(msg.Writer, StubId, mConnectionHandler);
		ByteMarshaller.Encode(msg.Writer, mModuleId, mConnectionHandler);
		IntMarshaller.Encode(msg.Writer, (int)FunctionID.DELIVERSET_CLOSE_DELIVERSET, mConnectionHandler);
		// fill the arguments
		BoolMarshaller.Encode(msg.Writer, lastSetOfJob, mConnectionHandler);

		ByteStream response = mConnectionHandler.Send(msg, true);
		mConnectionHandler.Free(response);

		GC.KeepAlive(this);
	}
	
	/// <summary> Request the next sheet for this deliverset </summary>
	public SheetResult GetNextSheet() {
	    int size = 9  // header
		;

		ByteStream msg = mConnectionHandler.Allocate(size);
		// fill the header
		IntMarshaller.Encode(msg.Writer, StubId, mConnectionHandler);
		ByteMarshaller.Encode(msg.Writer, mModuleId, mConnectionHandler);
		IntMarshaller.Encode(msg.Writer, (int)FunctionID.DELIVERSET_GET_NEXT_SHEET, mConnectionHandler);
		ByteStream response = mConnectionHandler.Send(msg, true);
		
		// A null reply means the connection dropped, and there is then no body to decode the
		// result from.
		Dus.Assert(response != null, "The connection was lost unexpectedly during method call but 'Deliverset.GetNextSheet' has a return value or out params!");
		SheetResult returnValue = SheetResultMarshaller.Decode(response.Reader, mConnectionHandler);
		mConnectionHandler.Free(response);

		GC.KeepAlive(this);
		return returnValue;
	}

	public SpreadResult GetNextSpread() {
	    int size = 9  // header
		;

		ByteStream msg = mConnectionHandler.Allocate(size);
		// fill the header
		IntMarshaller.Encode(msg.Writer, StubId, mConnectionHandler);
		ByteMarshaller.Encode(msg.Writer, mModuleId, mConnectionHandler);
		IntMarshaller.Encode(msg.Writer, (int)FunctionID.DELIVERSET_GET_NEXT_SPREAD, mConnectionHandler);
		ByteStream response = mConnectionHandler.Send(msg, true);
		
		Dus.Assert(response != null, "The connection was lost unexpectedly during method call but 'Deliverset.GetNextSpread' has a return value or out params!");
		SpreadResult returnValue = SpreadResultMarshaller.Decode(response.Reader, mConnectionHandler);
		mConnectionHandler.Free(response);

		GC.KeepAlive(this);
		return returnValue;
	}
}

} // Namespace
