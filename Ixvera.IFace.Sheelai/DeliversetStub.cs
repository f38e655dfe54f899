using System;
using System.Runtime.Serialization.Formatters.Binary;

using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

using Ixvera.IFace.Sheelai;

namespace Ixvera.IFace.Sheelai {
/// <summary> Stub for Deliverset </summary>
internal class DeliversetStub : IStub {

	public Int32 Id { get; private set; }
	public Object Instance { get { return mInstance; } }

	private IDeliverset mInstance;
	private ConnectionHandler mConnection;
	/// <summary>
	/// Starts at 1 for the reference that created the stub; remote REMOVE_REF messages subtract
	/// from it.
	/// </summary>
	private int mReferenceCount = 1; // Start at 1, so stub always has (at least) 1 reference.


	/// <summary> Constructor </summary>
	internal DeliversetStub( IDeliverset instance, int id, ConnectionHandler ch) {
		mInstance = instance;
		mConnection = ch;
		Id = id;
	}

	/// <inheritDoc>
	public bool LogCall(int methodId) {
		// Always true: every method id is logged.
		return true; // Call will be logged and traced independently
	}


	/// <inheritDoc>
	public ByteStream Receive(ByteStream data, ConnectionHandler ch) {
		ByteStream response = null;
		// The stub id has already been read by the caller; the module id comes next, followed by
		// the function id.
		byte moduleId = ByteMarshaller.Decode(data.Reader, ch);
		int methodId = IntMarshaller.Decode(data.Reader, ch);
		switch((FunctionID)methodId) {
			case FunctionID.DELIVERSET__ADD_REF:
				// Proxies only accumulate references locally and never send ADD_REF, so receiving
				// one is treated as fatal.
				Dus.Fatal("ADD_REF should not occur!");
				break;
			case FunctionID.DELIVERSET__REMOVE_REF:
				int amount = IntMarshaller.Decode(data.Reader, ch);
				// The decrease goes through the connection handler, which receives the stub and
				// interface type.
				DecreaseReferenceCountLocked(amount);
				// An empty response still acknowledges the call, so the proxy waiting on Send is
				// released.
				response = ch.Allocate(0); // return void function with nothing
				ch.Free(data);
				break;
			case FunctionID.DELIVERSET_ADD_PDL_PAGE: {
				// decode input
				PdlPageSettings settings = PdlPageSettingsMarshaller.Decode(data.Reader, ch);
				Int32 id = IntMarshaller.Decode(data.Reader, ch);
				// The request buffer is freed once all arguments are decoded and before the
				// instance is called.
				ch.Free(data);
				// call the instance
				this.mInstance.AddPdlPage(settings, id);
				// calculate the buffer size needed for the reponse
				int responseSize = 0; // void, so nothing

				response = ch.Allocate(responseSize);
				break;
			}
			case FunctionID.DELIVERSET_CLOSE_DELIVERSET: {
				// decode input
				bool lastSetOfJob = BoolMarshaller.Decode(data.Reader, ch);
				ch.Free(data);
				// call the instance
				this.mInstance.CloseDeliverset(lastSetOfJob);
				// calculate the buffer size needed for the reponse
				int responseSize = 0; // void, so nothing

				response = ch.Allocate(responseSize);
				break;
			}
			case FunctionID.DELIVERSET_GET_NEXT_SHEET: {
				ch.Free(data);
				// call the instance
				SheetResult returnValue = this.mInstance.GetNextSheet();
				// calculate the buffer size needed for the reponse
				int responseSize = 0;
				// Sizing must match what SheetResultMarshaller.Encode writes, or the allocated
				// buffer will be wrong.
				responseSize += SheetResultMarshaller.SizeOf(returnValue); // return value

				response = ch.Allocate(responseSize);
				// encode the output
				SheetResultMarshaller.Encode(response.Writer, returnValue, ch);
				break;
			}
			case FunctionID.DELIVERSET_GET_NEXT_SPREAD: {
				ch.Free(data);
				// call the instance
				SpreadResult returnValue = this.mInstance.GetNextSpread();
				// calculate the buffer size needed for the reponse
				int responseSize = 0;
				responseSize += SpreadResultMarshaller.SizeOf(returnValue); // return value

				response = ch.Allocate(responseSize);
				// encode the output
				SpreadResultMarshaller.Encode(response.Writer, returnValue, ch);
				break;
			}
			default:
				// Any function id not listed here is treated as fatal rather than ignored.
				Dus.Fatal("Unsupported method: " + methodId);
				break;
		}
		return response;
	}

	public void IncreaseReferenceCount() {
		++mReferenceCount;
	}

	public int DecreaseReferenceCount(int amount) {
		mReferenceCount -= amount;
		// Going below zero means more references were released than were ever counted.
		Dus.Assert(mReferenceCount >= 0, "Negative reference count");
		return mReferenceCount;
	}

	private void DecreaseReferenceCountLocked(int amount) {
		mConnection.DecreaseStubReferenceCount(this, amount, typeof(IDeliverset));
	}
}

} // Namespace
